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
    public interface IExportApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// The list that of the tracker item with their corresponding reviews will be send in the order the tracker items were provided.
        /// </summary>
        /// <param name="batchGetTrackerItemReviewsRequest">Information regarding the export of the project as a document (optional)</param>
        /// <returns>List&lt;TrackerItemWithTrackerItemReviewsExport&gt;</returns>
        List<TrackerItemWithTrackerItemReviewsExport> BatchGetTrackerItemReviews (BatchGetTrackerItemReviewsRequest batchGetTrackerItemReviewsRequest = null);

        /// <summary>
        /// The list that of the tracker item with their corresponding reviews will be send in the order the tracker items were provided.
        /// </summary>
        /// <param name="batchGetTrackerItemReviewsRequest">Information regarding the export of the project as a document (optional)</param>
        /// <returns>ApiResponse of List&lt;TrackerItemWithTrackerItemReviewsExport&gt;</returns>
        ApiResponse<List<TrackerItemWithTrackerItemReviewsExport>> BatchGetTrackerItemReviewsWithHttpInfo (BatchGetTrackerItemReviewsRequest batchGetTrackerItemReviewsRequest = null);
        /// <summary>
        /// Exports a project&#39;s Wiki pages as a ZIP file
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="projectId">Project ID</param>
        /// <param name="exportProject">Information regarding the export of the project as a document (optional)</param>
        /// <returns>System.IO.Stream</returns>
        System.IO.Stream Export (int projectId, ExportProject exportProject = null);

        /// <summary>
        /// Exports a project&#39;s Wiki pages as a ZIP file
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="projectId">Project ID</param>
        /// <param name="exportProject">Information regarding the export of the project as a document (optional)</param>
        /// <returns>ApiResponse of System.IO.Stream</returns>
        ApiResponse<System.IO.Stream> ExportWithHttpInfo (int projectId, ExportProject exportProject = null);
        /// <summary>
        /// Get tracker items with structured queries
        /// </summary>
        /// <param name="baselineId">The id of the baseline. If provided will retrieve the items as they were at the time of the baseline (optional)</param>
        /// <param name="trackerItemsRequest"> (optional)</param>
        /// <returns>List&lt;TrackerItem&gt;</returns>
        List<TrackerItem> GetTrackerItems (int? baselineId = null, TrackerItemsRequest trackerItemsRequest = null);

        /// <summary>
        /// Get tracker items with structured queries
        /// </summary>
        /// <param name="baselineId">The id of the baseline. If provided will retrieve the items as they were at the time of the baseline (optional)</param>
        /// <param name="trackerItemsRequest"> (optional)</param>
        /// <returns>ApiResponse of List&lt;TrackerItem&gt;</returns>
        ApiResponse<List<TrackerItem>> GetTrackerItemsWithHttpInfo (int? baselineId = null, TrackerItemsRequest trackerItemsRequest = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// The list that of the tracker item with their corresponding reviews will be send in the order the tracker items were provided.
        /// </summary>
        /// <param name="batchGetTrackerItemReviewsRequest">Information regarding the export of the project as a document (optional)</param>
        /// <returns>Task of List&lt;TrackerItemWithTrackerItemReviewsExport&gt;</returns>
        System.Threading.Tasks.Task<List<TrackerItemWithTrackerItemReviewsExport>> BatchGetTrackerItemReviewsAsync (BatchGetTrackerItemReviewsRequest batchGetTrackerItemReviewsRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// The list that of the tracker item with their corresponding reviews will be send in the order the tracker items were provided.
        /// </summary>
        /// <param name="batchGetTrackerItemReviewsRequest">Information regarding the export of the project as a document (optional)</param>
        /// <returns>Task of ApiResponse (List&lt;TrackerItemWithTrackerItemReviewsExport&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<TrackerItemWithTrackerItemReviewsExport>>> BatchGetTrackerItemReviewsWithHttpInfoAsync (BatchGetTrackerItemReviewsRequest batchGetTrackerItemReviewsRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Exports a project&#39;s Wiki pages as a ZIP file
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="projectId">Project ID</param>
        /// <param name="exportProject">Information regarding the export of the project as a document (optional)</param>
        /// <returns>Task of System.IO.Stream</returns>
        System.Threading.Tasks.Task<System.IO.Stream> ExportAsync (int projectId, ExportProject exportProject = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Exports a project&#39;s Wiki pages as a ZIP file
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="projectId">Project ID</param>
        /// <param name="exportProject">Information regarding the export of the project as a document (optional)</param>
        /// <returns>Task of ApiResponse (System.IO.Stream)</returns>
        System.Threading.Tasks.Task<ApiResponse<System.IO.Stream>> ExportWithHttpInfoAsync (int projectId, ExportProject exportProject = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Get tracker items with structured queries
        /// </summary>
        /// <param name="baselineId">The id of the baseline. If provided will retrieve the items as they were at the time of the baseline (optional)</param>
        /// <param name="trackerItemsRequest"> (optional)</param>
        /// <returns>Task of List&lt;TrackerItem&gt;</returns>
        System.Threading.Tasks.Task<List<TrackerItem>> GetTrackerItemsAsync (int? baselineId = null, TrackerItemsRequest trackerItemsRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Get tracker items with structured queries
        /// </summary>
        /// <param name="baselineId">The id of the baseline. If provided will retrieve the items as they were at the time of the baseline (optional)</param>
        /// <param name="trackerItemsRequest"> (optional)</param>
        /// <returns>Task of ApiResponse (List&lt;TrackerItem&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<TrackerItem>>> GetTrackerItemsWithHttpInfoAsync (int? baselineId = null, TrackerItemsRequest trackerItemsRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        #endregion Asynchronous Operations
    }
}
