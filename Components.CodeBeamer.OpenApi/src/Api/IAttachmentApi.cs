using System;
using System.Threading.Tasks;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IAttachmentApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// DELETEs the attachment with the given ID. Possible errors are: 404 - Attachment not found !!! NOTE: In versions below 7.4 this endpoint was called deleteAttachment ( DELETE​/attachments​/{itemId} &amp;rarr; DELETE​/attachments​/{attachmentId} ).
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <returns></returns>
        void DeleteAttachment (int attachmentId);

        /// <summary>
        /// DELETEs the attachment with the given ID. Possible errors are: 404 - Attachment not found !!! NOTE: In versions below 7.4 this endpoint was called deleteAttachment ( DELETE​/attachments​/{itemId} &amp;rarr; DELETE​/attachments​/{attachmentId} ).
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> DeleteAttachmentWithHttpInfo (int attachmentId);
        /// <summary>
        /// Gets the attachment with the given ID. Possible errors are: 404 - Attachment not found
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="version">Version of the document (optional)</param>
        /// <returns>Attachment</returns>
        Attachment GetAttachment (int attachmentId, int? version = null);

        /// <summary>
        /// Gets the attachment with the given ID. Possible errors are: 404 - Attachment not found
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="version">Version of the document (optional)</param>
        /// <returns>ApiResponse of Attachment</returns>
        ApiResponse<Attachment> GetAttachmentWithHttpInfo (int attachmentId, int? version = null);
        /// <summary>
        /// Gets the contents / file content of the attachment with the given ID. Possible errors are: 404 - Attachment not found
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="version">Version of the document (optional)</param>
        /// <returns>System.IO.Stream</returns>
        System.IO.Stream GetAttachmentContent (int attachmentId, int? version = null);

        /// <summary>
        /// Gets the contents / file content of the attachment with the given ID. Possible errors are: 404 - Attachment not found
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="version">Version of the document (optional)</param>
        /// <returns>ApiResponse of System.IO.Stream</returns>
        ApiResponse<System.IO.Stream> GetAttachmentContentWithHttpInfo (int attachmentId, int? version = null);
        /// <summary>
        /// Gets the change history of the attachment with a given ID
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>ArtifactRevisionSearchResult</returns>
        ArtifactRevisionSearchResult GetAttachmentHistory (int attachmentId, int? page = null, int? pageSize = null);

        /// <summary>
        /// Gets the change history of the attachment with a given ID
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>ApiResponse of ArtifactRevisionSearchResult</returns>
        ApiResponse<ArtifactRevisionSearchResult> GetAttachmentHistoryWithHttpInfo (int attachmentId, int? page = null, int? pageSize = null);
        /// <summary>
        /// Restores an attachments historical version as the current version. The version must be greater than 0. Possible errors are: 404 - Attachment or version not found
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="version">Version</param>
        /// <returns>Attachment</returns>
        Attachment RestoreAttachment (int attachmentId, int version);

        /// <summary>
        /// Restores an attachments historical version as the current version. The version must be greater than 0. Possible errors are: 404 - Attachment or version not found
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="version">Version</param>
        /// <returns>ApiResponse of Attachment</returns>
        ApiResponse<Attachment> RestoreAttachmentWithHttpInfo (int attachmentId, int version);
        /// <summary>
        /// Updates an existing attachment and increments its version. Possible errors are: 404 - Attachment not found
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="description">New attachment description (optional)</param>
        /// <param name="descriptionFormat">New attachment description&#39;s format (optional)</param>
        /// <param name="content">Content of the new file (optional)</param>
        /// <returns>Attachment</returns>
        Attachment UpdateAttachment (int attachmentId, string description = null, string descriptionFormat = null, System.IO.Stream content = null);

        /// <summary>
        /// Updates an existing attachment and increments its version. Possible errors are: 404 - Attachment not found
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="description">New attachment description (optional)</param>
        /// <param name="descriptionFormat">New attachment description&#39;s format (optional)</param>
        /// <param name="content">Content of the new file (optional)</param>
        /// <returns>ApiResponse of Attachment</returns>
        ApiResponse<Attachment> UpdateAttachmentWithHttpInfo (int attachmentId, string description = null, string descriptionFormat = null, System.IO.Stream content = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// DELETEs the attachment with the given ID. Possible errors are: 404 - Attachment not found !!! NOTE: In versions below 7.4 this endpoint was called deleteAttachment ( DELETE​/attachments​/{itemId} &amp;rarr; DELETE​/attachments​/{attachmentId} ).
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DeleteAttachmentAsync (int attachmentId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// DELETEs the attachment with the given ID. Possible errors are: 404 - Attachment not found !!! NOTE: In versions below 7.4 this endpoint was called deleteAttachment ( DELETE​/attachments​/{itemId} &amp;rarr; DELETE​/attachments​/{attachmentId} ).
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> DeleteAttachmentWithHttpInfoAsync (int attachmentId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets the attachment with the given ID. Possible errors are: 404 - Attachment not found
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="version">Version of the document (optional)</param>
        /// <returns>Task of Attachment</returns>
        System.Threading.Tasks.Task<Attachment> GetAttachmentAsync (int attachmentId, int? version = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets the attachment with the given ID. Possible errors are: 404 - Attachment not found
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="version">Version of the document (optional)</param>
        /// <returns>Task of ApiResponse (Attachment)</returns>
        System.Threading.Tasks.Task<ApiResponse<Attachment>> GetAttachmentWithHttpInfoAsync (int attachmentId, int? version = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets the contents / file content of the attachment with the given ID. Possible errors are: 404 - Attachment not found
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="version">Version of the document (optional)</param>
        /// <returns>Task of System.IO.Stream</returns>
        System.Threading.Tasks.Task<System.IO.Stream> GetAttachmentContentAsync (int attachmentId, int? version = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets the contents / file content of the attachment with the given ID. Possible errors are: 404 - Attachment not found
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="version">Version of the document (optional)</param>
        /// <returns>Task of ApiResponse (System.IO.Stream)</returns>
        System.Threading.Tasks.Task<ApiResponse<System.IO.Stream>> GetAttachmentContentWithHttpInfoAsync (int attachmentId, int? version = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets the change history of the attachment with a given ID
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>Task of ArtifactRevisionSearchResult</returns>
        System.Threading.Tasks.Task<ArtifactRevisionSearchResult> GetAttachmentHistoryAsync (int attachmentId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets the change history of the attachment with a given ID
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>Task of ApiResponse (ArtifactRevisionSearchResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<ArtifactRevisionSearchResult>> GetAttachmentHistoryWithHttpInfoAsync (int attachmentId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Restores an attachments historical version as the current version. The version must be greater than 0. Possible errors are: 404 - Attachment or version not found
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="version">Version</param>
        /// <returns>Task of Attachment</returns>
        System.Threading.Tasks.Task<Attachment> RestoreAttachmentAsync (int attachmentId, int version, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Restores an attachments historical version as the current version. The version must be greater than 0. Possible errors are: 404 - Attachment or version not found
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="version">Version</param>
        /// <returns>Task of ApiResponse (Attachment)</returns>
        System.Threading.Tasks.Task<ApiResponse<Attachment>> RestoreAttachmentWithHttpInfoAsync (int attachmentId, int version, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Updates an existing attachment and increments its version. Possible errors are: 404 - Attachment not found
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="description">New attachment description (optional)</param>
        /// <param name="descriptionFormat">New attachment description&#39;s format (optional)</param>
        /// <param name="content">Content of the new file (optional)</param>
        /// <returns>Task of Attachment</returns>
        System.Threading.Tasks.Task<Attachment> UpdateAttachmentAsync (int attachmentId, string description = null, string descriptionFormat = null, System.IO.Stream content = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Updates an existing attachment and increments its version. Possible errors are: 404 - Attachment not found
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="description">New attachment description (optional)</param>
        /// <param name="descriptionFormat">New attachment description&#39;s format (optional)</param>
        /// <param name="content">Content of the new file (optional)</param>
        /// <returns>Task of ApiResponse (Attachment)</returns>
        System.Threading.Tasks.Task<ApiResponse<Attachment>> UpdateAttachmentWithHttpInfoAsync (int attachmentId, string description = null, string descriptionFormat = null, System.IO.Stream content = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        #endregion Asynchronous Operations
    }
}
