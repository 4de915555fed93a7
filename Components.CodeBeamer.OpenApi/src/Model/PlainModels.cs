using System.Runtime.Serialization;

namespace Components.CodeBeamer.OpenApi.Model
{
    // Models that are only named in the Api interfaces' signatures (or whose content nothing reads): plain classes.
    [DataContract]
    public partial class AccessPermission { }

    [DataContract]
    public partial class AccessPermissionsRequest { }

    [DataContract]
    public partial class ArtifactRevisionSearchResult { }

    [DataContract]
    public partial class AssociationType { }

    [DataContract]
    public partial class Attachment { }

    [DataContract]
    public partial class AttachmentMigrationRequest { }

    [DataContract]
    public partial class AttachmentReference { }

    [DataContract]
    public partial class AttachmentSearchResult { }

    [DataContract]
    public partial class BatchGetTrackerItemReviewsRequest { }

    [DataContract]
    public partial class Comment { }

    [DataContract]
    public partial class DeployProject { }

    [DataContract]
    public partial class ExportProject { }

    [DataContract]
    public partial class LockInfo { }

    [DataContract]
    public partial class LockRequest { }

    [DataContract]
    public partial class MemberReferenceSearchResult { }

    [DataContract]
    public partial class PermissionIdsRequest { }

    [DataContract]
    public partial class Project { }

    [DataContract]
    public partial class ProjectFilteringRequest { }

    [DataContract]
    public partial class ProjectSearchResult { }

    [DataContract]
    public partial class ReferenceSearchResult { }

    [DataContract]
    public partial class ReportItemResult { }

    [DataContract]
    public partial class ReportReference { }

    [DataContract]
    public partial class ReportResult { }

    [DataContract]
    public partial class RoleWithPermissions { }

    [DataContract]
    public partial class TrackerFilteringRequest { }

    [DataContract]
    public partial class TrackerItemAttachmentRequest { }

    [DataContract]
    public partial class TrackerItemChildReference { }

    [DataContract]
    public partial class TrackerItemField { }

    [DataContract]
    public partial class TrackerItemHistory { }

    [DataContract]
    public partial class TrackerItemRelationsResult { }

    [DataContract]
    public partial class TrackerItemReview { }

    [DataContract]
    public partial class TrackerItemSearchRequest { }

    [DataContract]
    public partial class TrackerItemWithTrackerItemReviewsExport { }

    [DataContract]
    public partial class TrackerItemsRequest { }

    [DataContract]
    public partial class TrackerPermission { }

    [DataContract]
    public partial class TrackerPermissionReference { }

    [DataContract]
    public partial class TrackerReportSettings { }

    [DataContract]
    public partial class TrackerSearchResult { }

    [DataContract]
    public partial class UpdateTrackerItemTableField { }

    [DataContract]
    public partial class UserFilteringRequest { }

    [DataContract]
    public partial class UserGroup { }

    [DataContract]
    public partial class UserGroupReference { }

    [DataContract]
    public partial class UserReferenceSearchResult { }

    [DataContract]
    public partial class WikiOutlineSearchResult { }

    [DataContract]
    public partial class WikiPage { }

    [DataContract]
    public partial class WikiRenderRequest { }
}
