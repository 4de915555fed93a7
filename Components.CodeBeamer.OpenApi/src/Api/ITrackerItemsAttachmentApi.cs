using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ITrackerItemsAttachmentApi : IApiAccessor
    {
        #region Synchronous Operations

        /// <summary>
        /// Deletes an attachment of a tracker item
        /// </summary>
        /// <remarks>
        /// Deletes a specified attachment from a tracker item by its identifier.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <returns>Attachment</returns>
        Attachment DeleteTrackerItemAttachment(int itemId, int attachmentId);

        /// <summary>
        /// Deletes an attachment of a tracker item
        /// </summary>
        /// <remarks>
        /// Deletes a specified attachment from a tracker item by its identifier.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <returns>ApiResponse of Attachment</returns>
        ApiResponse<Attachment> DeleteTrackerItemAttachmentWithHttpInfo(int itemId, int attachmentId);

        /// <summary>
        /// Deletes all tracker item attachments.
        /// </summary>
        /// <remarks>
        /// Deletes all attachments that belong to the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <returns></returns>
        void DeleteTrackerItemAttachments(int itemId);

        /// <summary>
        /// Deletes all tracker item attachments.
        /// </summary>
        /// <remarks>
        /// Deletes all attachments that belong to the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> DeleteTrackerItemAttachmentsWithHttpInfo(int itemId);
        /// <summary>
        /// Get an attachment&#39;s metadata
        /// </summary>
        /// <remarks>
        /// Gets the metadata of a specified attachment.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <returns>Attachment</returns>
        Attachment GetTrackerItemAttachment(int itemId, int attachmentId);

        /// <summary>
        /// Get an attachment&#39;s metadata
        /// </summary>
        /// <remarks>
        /// Gets the metadata of a specified attachment.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <returns>ApiResponse of Attachment</returns>
        ApiResponse<Attachment> GetTrackerItemAttachmentWithHttpInfo(int itemId, int attachmentId);
        /// <summary>
        /// Get attachment by identifier
        /// </summary>
        /// <remarks>
        /// Gets the metadata of a specified attachment.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <returns>System.IO.Stream</returns>
        System.IO.Stream GetTrackerItemAttachmentContent(int itemId, int attachmentId);

        /// <summary>
        /// Get attachment by identifier
        /// </summary>
        /// <remarks>
        /// Gets the metadata of a specified attachment.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <returns>ApiResponse of System.IO.Stream</returns>
        ApiResponse<System.IO.Stream> GetTrackerItemAttachmentContentWithHttpInfo(int itemId, int attachmentId);
        /// <summary>
        /// Download all attachments of tracker item
        /// </summary>
        /// <remarks>
        /// Downloads all attachments as a ZIP archive.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <returns>System.IO.Stream</returns>
        System.IO.Stream GetTrackerItemAttachmentContents(int itemId);

        /// <summary>
        /// Download all attachments of tracker item
        /// </summary>
        /// <remarks>
        /// Downloads all attachments as a ZIP archive.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <returns>ApiResponse of System.IO.Stream</returns>
        ApiResponse<System.IO.Stream> GetTrackerItemAttachmentContentsWithHttpInfo(int itemId);
        /// <summary>
        /// Retrieve attachment&#39;s metadata
        /// </summary>
        /// <remarks>
        /// The request returns attachment list (metadata).
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="fileName"> (optional)</param>
        /// <returns>AttachmentSearchResult</returns>
        AttachmentSearchResult GetTrackerItemAttachments(int itemId, string fileName = null);

        /// <summary>
        /// Retrieve attachment&#39;s metadata
        /// </summary>
        /// <remarks>
        /// The request returns attachment list (metadata).
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="fileName"> (optional)</param>
        /// <returns>ApiResponse of AttachmentSearchResult</returns>
        ApiResponse<AttachmentSearchResult> GetTrackerItemAttachmentsWithHttpInfo(int itemId, string fileName = null);
        /// <summary>
        /// Download given attachments
        /// </summary>
        /// <remarks>
        /// The request returns a ZIP file containing the specified attachments.
        /// </remarks>
        /// <param name="trackerItemAttachmentRequest"> (optional)</param>
        /// <returns>System.IO.Stream</returns>
        System.IO.Stream GetTrackerItemsAttachmentContents(TrackerItemAttachmentRequest trackerItemAttachmentRequest = null);

        /// <summary>
        /// Download given attachments
        /// </summary>
        /// <remarks>
        /// The request returns a ZIP file containing the specified attachments.
        /// </remarks>
        /// <param name="trackerItemAttachmentRequest"> (optional)</param>
        /// <returns>ApiResponse of System.IO.Stream</returns>
        ApiResponse<System.IO.Stream> GetTrackerItemsAttachmentContentsWithHttpInfo(TrackerItemAttachmentRequest trackerItemAttachmentRequest = null);
        /// <summary>
        /// Update attachment metadata or content
        /// </summary>
        /// <remarks>
        /// Updates the specified attachment using the specified update data and/or content.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <param name="description"> (optional)</param>
        /// <param name="descriptionFormat"> (optional)</param>
        /// <param name="content"> (optional)</param>
        /// <returns>Attachment</returns>
        Attachment UpdateAttachmentOfTrackerItem(int itemId, int attachmentId, string description = null, string descriptionFormat = null, System.IO.Stream content = null);

        /// <summary>
        /// Update attachment metadata or content
        /// </summary>
        /// <remarks>
        /// Updates the specified attachment using the specified update data and/or content.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <param name="description"> (optional)</param>
        /// <param name="descriptionFormat"> (optional)</param>
        /// <param name="content"> (optional)</param>
        /// <returns>ApiResponse of Attachment</returns>
        ApiResponse<Attachment> UpdateAttachmentOfTrackerItemWithHttpInfo(int itemId, int attachmentId, string description = null, string descriptionFormat = null, System.IO.Stream content = null);
        /// <summary>
        /// Attach new file to an tracker item
        /// </summary>
        /// <remarks>
        /// Attaches a specified file to a tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachments"> (optional)</param>
        /// <returns>List<Attachment></Attachment></returns>
        List<Attachment> UpdloadTrackerItemAttachment(int itemId, System.IO.Stream attachments = null);

        /// <summary>
        /// Attach new file to an tracker item
        /// </summary>
        /// <remarks>
        /// Attaches a specified file to a tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachments"> (optional)</param>
        /// <returns>ApiResponse of List&lt;Attachment&gt;</returns>
        ApiResponse<List<Attachment>> UpdloadTrackerItemAttachmentWithHttpInfo(int itemId, System.IO.Stream attachments = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations

        /// <summary>
        /// Deletes an attachment of a tracker item
        /// </summary>
        /// <remarks>
        /// Deletes a specified attachment from a tracker item by its identifier.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of Attachment</returns>
        System.Threading.Tasks.Task<Attachment> DeleteTrackerItemAttachmentAsync(int itemId, int attachmentId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Deletes an attachment of a tracker item
        /// </summary>
        /// <remarks>
        /// Deletes a specified attachment from a tracker item by its identifier.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (Attachment)</returns>
        System.Threading.Tasks.Task<ApiResponse<Attachment>> DeleteTrackerItemAttachmentWithHttpInfoAsync(int itemId, int attachmentId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Deletes all tracker item attachments.
        /// </summary>
        /// <remarks>
        /// Deletes all attachments that belong to the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DeleteTrackerItemAttachmentsAsync(int itemId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Deletes all tracker item attachments.
        /// </summary>
        /// <remarks>
        /// Deletes all attachments that belong to the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> DeleteTrackerItemAttachmentsWithHttpInfoAsync(int itemId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Get an attachment&#39;s metadata
        /// </summary>
        /// <remarks>
        /// Gets the metadata of a specified attachment.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of Attachment</returns>
        System.Threading.Tasks.Task<Attachment> GetTrackerItemAttachmentAsync(int itemId, int attachmentId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get an attachment&#39;s metadata
        /// </summary>
        /// <remarks>
        /// Gets the metadata of a specified attachment.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (Attachment)</returns>
        System.Threading.Tasks.Task<ApiResponse<Attachment>> GetTrackerItemAttachmentWithHttpInfoAsync(int itemId, int attachmentId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Get attachment by identifier
        /// </summary>
        /// <remarks>
        /// Gets the metadata of a specified attachment.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of System.IO.Stream</returns>
        System.Threading.Tasks.Task<System.IO.Stream> GetTrackerItemAttachmentContentAsync(int itemId, int attachmentId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get attachment by identifier
        /// </summary>
        /// <remarks>
        /// Gets the metadata of a specified attachment.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (System.IO.Stream)</returns>
        System.Threading.Tasks.Task<ApiResponse<System.IO.Stream>> GetTrackerItemAttachmentContentWithHttpInfoAsync(int itemId, int attachmentId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Download all attachments of tracker item
        /// </summary>
        /// <remarks>
        /// Downloads all attachments as a ZIP archive.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of System.IO.Stream</returns>
        System.Threading.Tasks.Task<System.IO.Stream> GetTrackerItemAttachmentContentsAsync(int itemId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Download all attachments of tracker item
        /// </summary>
        /// <remarks>
        /// Downloads all attachments as a ZIP archive.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (System.IO.Stream)</returns>
        System.Threading.Tasks.Task<ApiResponse<System.IO.Stream>> GetTrackerItemAttachmentContentsWithHttpInfoAsync(int itemId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Retrieve attachment&#39;s metadata
        /// </summary>
        /// <remarks>
        /// The request returns attachment list (metadata).
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="fileName"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of AttachmentSearchResult</returns>
        System.Threading.Tasks.Task<AttachmentSearchResult> GetTrackerItemAttachmentsAsync(int itemId, string fileName = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieve attachment&#39;s metadata
        /// </summary>
        /// <remarks>
        /// The request returns attachment list (metadata).
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="fileName"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (AttachmentSearchResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<AttachmentSearchResult>> GetTrackerItemAttachmentsWithHttpInfoAsync(int itemId, string fileName = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Download given attachments
        /// </summary>
        /// <remarks>
        /// The request returns a ZIP file containing the specified attachments.
        /// </remarks>
        /// <param name="trackerItemAttachmentRequest"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of System.IO.Stream</returns>
        System.Threading.Tasks.Task<System.IO.Stream> GetTrackerItemsAttachmentContentsAsync(TrackerItemAttachmentRequest trackerItemAttachmentRequest = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Download given attachments
        /// </summary>
        /// <remarks>
        /// The request returns a ZIP file containing the specified attachments.
        /// </remarks>
        /// <param name="trackerItemAttachmentRequest"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (System.IO.Stream)</returns>
        System.Threading.Tasks.Task<ApiResponse<System.IO.Stream>> GetTrackerItemsAttachmentContentsWithHttpInfoAsync(TrackerItemAttachmentRequest trackerItemAttachmentRequest = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Update attachment metadata or content
        /// </summary>
        /// <remarks>
        /// Updates the specified attachment using the specified update data and/or content.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <param name="description"> (optional)</param>
        /// <param name="descriptionFormat"> (optional)</param>
        /// <param name="content"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of Attachment</returns>
        System.Threading.Tasks.Task<Attachment> UpdateAttachmentOfTrackerItemAsync(int itemId, int attachmentId, string description = null, string descriptionFormat = null, System.IO.Stream content = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Update attachment metadata or content
        /// </summary>
        /// <remarks>
        /// Updates the specified attachment using the specified update data and/or content.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachmentId"></param>
        /// <param name="description"> (optional)</param>
        /// <param name="descriptionFormat"> (optional)</param>
        /// <param name="content"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (Attachment)</returns>
        System.Threading.Tasks.Task<ApiResponse<Attachment>> UpdateAttachmentOfTrackerItemWithHttpInfoAsync(int itemId, int attachmentId, string description = null, string descriptionFormat = null, System.IO.Stream content = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Attach new file to an tracker item
        /// </summary>
        /// <remarks>
        /// Attaches a specified file to a tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachments"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;Attachment&gt;</returns>
        System.Threading.Tasks.Task<List<Attachment>> UpdloadTrackerItemAttachmentAsync(int itemId, System.IO.Stream attachments = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Attach new file to an tracker item
        /// </summary>
        /// <remarks>
        /// Attaches a specified file to a tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="attachments"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;Attachment&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<Attachment>>> UpdloadTrackerItemAttachmentWithHttpInfoAsync(int itemId, System.IO.Stream attachments = null, CancellationToken cancellationToken = default(CancellationToken));
        #endregion Asynchronous Operations
    }
}
