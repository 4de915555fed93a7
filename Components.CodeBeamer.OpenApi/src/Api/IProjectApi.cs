using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IProjectApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Creates a new tracker in a given project represented by its ID. Possible errors are: 400 - Missing model, Validation errors 403 - Current user has no write permissions to the project 404 - Project or Template not found !!! NOTE: In versions below 7.4 this endpoint was called createTracker ( POST /trackers → POST /projects/{projectId}/trackers ).
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <param name="templateId">Optional template ID (optional)</param>
        /// <param name="tracker">New tracker&#39;s data (optional)</param>
        /// <returns>Tracker</returns>
        Tracker CreateTracker (int projectId, int? templateId = null, Tracker tracker = null);

        /// <summary>
        /// Creates a new tracker in a given project represented by its ID. Possible errors are: 400 - Missing model, Validation errors 403 - Current user has no write permissions to the project 404 - Project or Template not found !!! NOTE: In versions below 7.4 this endpoint was called createTracker ( POST /trackers → POST /projects/{projectId}/trackers ).
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <param name="templateId">Optional template ID (optional)</param>
        /// <param name="tracker">New tracker&#39;s data (optional)</param>
        /// <returns>ApiResponse of Tracker</returns>
        ApiResponse<Tracker> CreateTrackerWithHttpInfo (int projectId, int? templateId = null, Tracker tracker = null);
        /// <summary>
        /// This api can be used to deploy configuration to a project the same way the &#39;configure project&#39; does it in the WebUI.
        /// </summary>
        /// <param name="deployProject">The object that that has all the data that is ment to be deployed (optional)</param>
        /// <returns>Project</returns>
        Project DeployConfiguration (DeployProject deployProject = null);

        /// <summary>
        /// This api can be used to deploy configuration to a project the same way the &#39;configure project&#39; does it in the WebUI.
        /// </summary>
        /// <param name="deployProject">The object that that has all the data that is ment to be deployed (optional)</param>
        /// <returns>ApiResponse of Project</returns>
        ApiResponse<Project> DeployConfigurationWithHttpInfo (DeployProject deployProject = null);
        /// <summary>
        /// Gets a paginated list of references to project participants.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>MemberReferenceSearchResult</returns>
        MemberReferenceSearchResult GetMembersOfProject (int projectId, int? page = null, int? pageSize = null);

        /// <summary>
        /// Gets a paginated list of references to project participants.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>ApiResponse of MemberReferenceSearchResult</returns>
        ApiResponse<MemberReferenceSearchResult> GetMembersOfProjectWithHttpInfo (int projectId, int? page = null, int? pageSize = null);
        /// <summary>
        /// Gets information about the project represented by the given ID. The response will be in the JSON format.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <returns>Project</returns>
        Project GetProjectById (int projectId);

        /// <summary>
        /// Gets information about the project represented by the given ID. The response will be in the JSON format.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <returns>ApiResponse of Project</returns>
        ApiResponse<Project> GetProjectByIdWithHttpInfo (int projectId);
        /// <summary>
        /// Gets a list of all projects available to the user.
        /// </summary>
        /// <returns>List&lt;ProjectReference&gt;</returns>
        List<ProjectReference> GetProjects ();

        /// <summary>
        /// Gets a list of all projects available to the user.
        /// </summary>
        /// <returns>ApiResponse of List&lt;ProjectReference&gt;</returns>
        ApiResponse<List<ProjectReference>> GetProjectsWithHttpInfo ();
        /// <summary>
        /// Gets a list of top-level wiki pages of a project
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <returns>WikiOutlineSearchResult</returns>
        WikiOutlineSearchResult GetTopLevelWikiPages (int projectId);

        /// <summary>
        /// Gets a list of top-level wiki pages of a project
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <returns>ApiResponse of WikiOutlineSearchResult</returns>
        ApiResponse<WikiOutlineSearchResult> GetTopLevelWikiPagesWithHttpInfo (int projectId);
        /// <summary>
        /// Gets all trackers of a given project. The returned array will be empty if there are no trackers, but will not be null.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <returns>List&lt;TrackerReference&gt;</returns>
        List<TrackerReference> GetTrackers (int projectId);

        /// <summary>
        /// Gets all trackers of a given project. The returned array will be empty if there are no trackers, but will not be null.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <returns>ApiResponse of List&lt;TrackerReference&gt;</returns>
        ApiResponse<List<TrackerReference>> GetTrackersWithHttpInfo (int projectId);
        /// <summary>
        /// Searches all trackers in a project which can be filtered by various metadata. The response will be in the JSON format. Possible errors are: 400 - Invalid/unsupported query filter; reason is in body 401 - Current user has no permission to view this project. 404 - Project not found
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <param name="trackerFilteringRequest"> (optional)</param>
        /// <returns>TrackerSearchResult</returns>
        TrackerSearchResult SearchAllTrackersInProject (int projectId, TrackerFilteringRequest trackerFilteringRequest = null);

        /// <summary>
        /// Searches all trackers in a project which can be filtered by various metadata. The response will be in the JSON format. Possible errors are: 400 - Invalid/unsupported query filter; reason is in body 401 - Current user has no permission to view this project. 404 - Project not found
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <param name="trackerFilteringRequest"> (optional)</param>
        /// <returns>ApiResponse of TrackerSearchResult</returns>
        ApiResponse<TrackerSearchResult> SearchAllTrackersInProjectWithHttpInfo (int projectId, TrackerFilteringRequest trackerFilteringRequest = null);
        /// <summary>
        /// Searches for projects matching the given filter parameter. The response will be in the JSON format. Any project can be retrieved whether or not the current user has permissions to access the project. Project administrators (users that belong to the admin group (id&#x3D;1) OR have &#39;Manage projects&#39; permissions) can access every project. Normal users cannot access templates, see getTemplates method for that. Note: for projects you have lost / never had permissions to, only the project name and id are returned. For all other attributes null or 0 wil be returned. Possible errors are: 400 - Invalid/unsupported query filter; reason is in body
        /// </summary>
        /// <param name="projectFilteringRequest"> (optional)</param>
        /// <returns>ProjectSearchResult</returns>
        ProjectSearchResult SearchProjects (ProjectFilteringRequest projectFilteringRequest = null);

        /// <summary>
        /// Searches for projects matching the given filter parameter. The response will be in the JSON format. Any project can be retrieved whether or not the current user has permissions to access the project. Project administrators (users that belong to the admin group (id&#x3D;1) OR have &#39;Manage projects&#39; permissions) can access every project. Normal users cannot access templates, see getTemplates method for that. Note: for projects you have lost / never had permissions to, only the project name and id are returned. For all other attributes null or 0 wil be returned. Possible errors are: 400 - Invalid/unsupported query filter; reason is in body
        /// </summary>
        /// <param name="projectFilteringRequest"> (optional)</param>
        /// <returns>ApiResponse of ProjectSearchResult</returns>
        ApiResponse<ProjectSearchResult> SearchProjectsWithHttpInfo (ProjectFilteringRequest projectFilteringRequest = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Creates a new tracker in a given project represented by its ID. Possible errors are: 400 - Missing model, Validation errors 403 - Current user has no write permissions to the project 404 - Project or Template not found !!! NOTE: In versions below 7.4 this endpoint was called createTracker ( POST /trackers → POST /projects/{projectId}/trackers ).
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <param name="templateId">Optional template ID (optional)</param>
        /// <param name="tracker">New tracker&#39;s data (optional)</param>
        /// <returns>Task of Tracker</returns>
        System.Threading.Tasks.Task<Tracker> CreateTrackerAsync (int projectId, int? templateId = null, Tracker tracker = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Creates a new tracker in a given project represented by its ID. Possible errors are: 400 - Missing model, Validation errors 403 - Current user has no write permissions to the project 404 - Project or Template not found !!! NOTE: In versions below 7.4 this endpoint was called createTracker ( POST /trackers → POST /projects/{projectId}/trackers ).
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <param name="templateId">Optional template ID (optional)</param>
        /// <param name="tracker">New tracker&#39;s data (optional)</param>
        /// <returns>Task of ApiResponse (Tracker)</returns>
        System.Threading.Tasks.Task<ApiResponse<Tracker>> CreateTrackerWithHttpInfoAsync (int projectId, int? templateId = null, Tracker tracker = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// This api can be used to deploy configuration to a project the same way the &#39;configure project&#39; does it in the WebUI.
        /// </summary>
        /// <param name="deployProject">The object that that has all the data that is ment to be deployed (optional)</param>
        /// <returns>Task of Project</returns>
        System.Threading.Tasks.Task<Project> DeployConfigurationAsync (DeployProject deployProject = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// This api can be used to deploy configuration to a project the same way the &#39;configure project&#39; does it in the WebUI.
        /// </summary>
        /// <param name="deployProject">The object that that has all the data that is ment to be deployed (optional)</param>
        /// <returns>Task of ApiResponse (Project)</returns>
        System.Threading.Tasks.Task<ApiResponse<Project>> DeployConfigurationWithHttpInfoAsync (DeployProject deployProject = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets a paginated list of references to project participants.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>Task of MemberReferenceSearchResult</returns>
        System.Threading.Tasks.Task<MemberReferenceSearchResult> GetMembersOfProjectAsync (int projectId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets a paginated list of references to project participants.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>Task of ApiResponse (MemberReferenceSearchResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<MemberReferenceSearchResult>> GetMembersOfProjectWithHttpInfoAsync (int projectId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets information about the project represented by the given ID. The response will be in the JSON format.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <returns>Task of Project</returns>
        System.Threading.Tasks.Task<Project> GetProjectByIdAsync (int projectId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets information about the project represented by the given ID. The response will be in the JSON format.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <returns>Task of ApiResponse (Project)</returns>
        System.Threading.Tasks.Task<ApiResponse<Project>> GetProjectByIdWithHttpInfoAsync (int projectId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets a list of all projects available to the user.
        /// </summary>
        /// <returns>Task of List&lt;ProjectReference&gt;</returns>
        System.Threading.Tasks.Task<List<ProjectReference>> GetProjectsAsync (System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets a list of all projects available to the user.
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;ProjectReference&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<ProjectReference>>> GetProjectsWithHttpInfoAsync (System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets a list of top-level wiki pages of a project
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <returns>Task of WikiOutlineSearchResult</returns>
        System.Threading.Tasks.Task<WikiOutlineSearchResult> GetTopLevelWikiPagesAsync (int projectId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets a list of top-level wiki pages of a project
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <returns>Task of ApiResponse (WikiOutlineSearchResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<WikiOutlineSearchResult>> GetTopLevelWikiPagesWithHttpInfoAsync (int projectId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets all trackers of a given project. The returned array will be empty if there are no trackers, but will not be null.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <returns>Task of List&lt;TrackerReference&gt;</returns>
        System.Threading.Tasks.Task<List<TrackerReference>> GetTrackersAsync (int projectId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets all trackers of a given project. The returned array will be empty if there are no trackers, but will not be null.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <returns>Task of ApiResponse (List&lt;TrackerReference&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<TrackerReference>>> GetTrackersWithHttpInfoAsync (int projectId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Searches all trackers in a project which can be filtered by various metadata. The response will be in the JSON format. Possible errors are: 400 - Invalid/unsupported query filter; reason is in body 401 - Current user has no permission to view this project. 404 - Project not found
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <param name="trackerFilteringRequest"> (optional)</param>
        /// <returns>Task of TrackerSearchResult</returns>
        System.Threading.Tasks.Task<TrackerSearchResult> SearchAllTrackersInProjectAsync (int projectId, TrackerFilteringRequest trackerFilteringRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Searches all trackers in a project which can be filtered by various metadata. The response will be in the JSON format. Possible errors are: 400 - Invalid/unsupported query filter; reason is in body 401 - Current user has no permission to view this project. 404 - Project not found
        /// </summary>
        /// <param name="projectId">Project ID</param>
        /// <param name="trackerFilteringRequest"> (optional)</param>
        /// <returns>Task of ApiResponse (TrackerSearchResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<TrackerSearchResult>> SearchAllTrackersInProjectWithHttpInfoAsync (int projectId, TrackerFilteringRequest trackerFilteringRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Searches for projects matching the given filter parameter. The response will be in the JSON format. Any project can be retrieved whether or not the current user has permissions to access the project. Project administrators (users that belong to the admin group (id&#x3D;1) OR have &#39;Manage projects&#39; permissions) can access every project. Normal users cannot access templates, see getTemplates method for that. Note: for projects you have lost / never had permissions to, only the project name and id are returned. For all other attributes null or 0 wil be returned. Possible errors are: 400 - Invalid/unsupported query filter; reason is in body
        /// </summary>
        /// <param name="projectFilteringRequest"> (optional)</param>
        /// <returns>Task of ProjectSearchResult</returns>
        System.Threading.Tasks.Task<ProjectSearchResult> SearchProjectsAsync (ProjectFilteringRequest projectFilteringRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Searches for projects matching the given filter parameter. The response will be in the JSON format. Any project can be retrieved whether or not the current user has permissions to access the project. Project administrators (users that belong to the admin group (id&#x3D;1) OR have &#39;Manage projects&#39; permissions) can access every project. Normal users cannot access templates, see getTemplates method for that. Note: for projects you have lost / never had permissions to, only the project name and id are returned. For all other attributes null or 0 wil be returned. Possible errors are: 400 - Invalid/unsupported query filter; reason is in body
        /// </summary>
        /// <param name="projectFilteringRequest"> (optional)</param>
        /// <returns>Task of ApiResponse (ProjectSearchResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<ProjectSearchResult>> SearchProjectsWithHttpInfoAsync (ProjectFilteringRequest projectFilteringRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        #endregion Asynchronous Operations
    }
}
