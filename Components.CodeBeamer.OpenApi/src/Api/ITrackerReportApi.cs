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
    public interface ITrackerReportApi : IApiAccessor
    {
        #region Synchronous Operations

        /// <summary>
        /// Create tracker report
        /// </summary>
        /// <remarks>
        /// Creates a new report for the specified tracker using the report settings defined in the request body.
        ///        (Available since cb 7.5.4)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="trackerReportSettings"> (optional)</param>
        /// <returns>TrackerReportSettings</returns>
        TrackerReportSettings CreateTrackerReport(int trackerId, TrackerReportSettings trackerReportSettings = null);

        /// <summary>
        /// Create tracker report
        /// </summary>
        /// <remarks>
        /// Creates a new report for the specified tracker using the report settings defined in the request body.
        ///        (Available since cb 7.5.4)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="trackerReportSettings"> (optional)</param>
        /// <returns>ApiResponse of TrackerReportSettings</returns>
        ApiResponse<TrackerReportSettings> CreateTrackerReportWithHttpInfo(int trackerId, TrackerReportSettings trackerReportSettings = null);
        /// <summary>
        /// Delete tracker report
        /// </summary>
        /// <remarks>
        /// Deletes the specified tracker report. Requires &#x27;Manage reports&#x27; permission. (Available since cb 7.6.0)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <returns></returns>
        void DeleteTrackerReport(int trackerId, int reportId);

        /// <summary>
        /// Delete tracker report
        /// </summary>
        /// <remarks>
        /// Deletes the specified tracker report. Requires &#x27;Manage reports&#x27; permission. (Available since cb 7.6.0)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> DeleteTrackerReportWithHttpInfo(int trackerId, int reportId);
        /// <summary>
        /// Get report by ID
        /// </summary>
        /// <remarks>
        /// Returns the report with the specified ID, having changed values to the ones defined in the request body.
        ///        (Filters and propName are no longer changeable for reports since cb8.3)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <returns>ReportResult</returns>
        ReportResult GetTrackerReport(int trackerId, int reportId, int? page = null, int? pageSize = null);

        /// <summary>
        /// Get report by ID
        /// </summary>
        /// <remarks>
        /// Returns the report with the specified ID, having changed values to the ones defined in the request body.
        ///        (Filters and propName are no longer changeable for reports since cb8.3)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <returns>ApiResponse of ReportResult</returns>
        ApiResponse<ReportResult> GetTrackerReportWithHttpInfo(int trackerId, int reportId, int? page = null, int? pageSize = null);
        /// <summary>
        /// Get tracker items returned by report by ID
        /// </summary>
        /// <remarks>
        /// Returns tracker items for the report with the specified ID, having changed values to the ones defined in the request body. Note that the request body should not have any values in it: it will be rejected if Filters or PropNames are present in the request.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <returns>ReportItemResult</returns>
        ReportItemResult GetTrackerReportItems(int trackerId, int reportId, int? page = null, int? pageSize = null);

        /// <summary>
        /// Get tracker items returned by report by ID
        /// </summary>
        /// <remarks>
        /// Returns tracker items for the report with the specified ID, having changed values to the ones defined in the request body. Note that the request body should not have any values in it: it will be rejected if Filters or PropNames are present in the request.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <returns>ApiResponse of ReportItemResult</returns>
        ApiResponse<ReportItemResult> GetTrackerReportItemsWithHttpInfo(int trackerId, int reportId, int? page = null, int? pageSize = null);
        /// <summary>
        /// Retrieve report list
        /// </summary>
        /// <remarks>
        /// Returns a list of reports for the specified tracker.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <returns>List<ReportReference></returns>
        List<ReportReference> GetTrackerReports(int trackerId);

        /// <summary>
        /// Retrieve report list
        /// </summary>
        /// <remarks>
        /// Returns a list of reports for the specified tracker.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <returns>ApiResponse of List&lt;ReportReference&gt;</returns>
        ApiResponse<List<ReportReference>> GetTrackerReportsWithHttpInfo(int trackerId);
        /// <summary>
        /// Update tracker report
        /// </summary>
        /// <remarks>
        /// Changes the specified tracker report according to values in the request body. Note that it will override report&#x27;s existing values with the provided ones.   Requires &#x27;Manage reports&#x27; permission. (Available since cb 7.6.0)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="trackerReportSettings"> (optional)</param>
        /// <returns>TrackerReportSettings</returns>
        TrackerReportSettings UpdateTrackerReport(int trackerId, int reportId, TrackerReportSettings trackerReportSettings = null);

        /// <summary>
        /// Update tracker report
        /// </summary>
        /// <remarks>
        /// Changes the specified tracker report according to values in the request body. Note that it will override report&#x27;s existing values with the provided ones.   Requires &#x27;Manage reports&#x27; permission. (Available since cb 7.6.0)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="trackerReportSettings"> (optional)</param>
        /// <returns>ApiResponse of TrackerReportSettings</returns>
        ApiResponse<TrackerReportSettings> UpdateTrackerReportWithHttpInfo(int trackerId, int reportId, TrackerReportSettings trackerReportSettings = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations

        /// <summary>
        /// Create tracker report
        /// </summary>
        /// <remarks>
        /// Creates a new report for the specified tracker using the report settings defined in the request body.
        ///        (Available since cb 7.5.4)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="trackerReportSettings"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of TrackerReportSettings</returns>
        System.Threading.Tasks.Task<TrackerReportSettings> CreateTrackerReportAsync(int trackerId, TrackerReportSettings trackerReportSettings = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Create tracker report
        /// </summary>
        /// <remarks>
        /// Creates a new report for the specified tracker using the report settings defined in the request body.
        ///        (Available since cb 7.5.4)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="trackerReportSettings"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (TrackerReportSettings)</returns>
        System.Threading.Tasks.Task<ApiResponse<TrackerReportSettings>> CreateTrackerReportWithHttpInfoAsync(int trackerId, TrackerReportSettings trackerReportSettings = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Delete tracker report
        /// </summary>
        /// <remarks>
        /// Deletes the specified tracker report. Requires &#x27;Manage reports&#x27; permission. (Available since cb 7.6.0)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DeleteTrackerReportAsync(int trackerId, int reportId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Delete tracker report
        /// </summary>
        /// <remarks>
        /// Deletes the specified tracker report. Requires &#x27;Manage reports&#x27; permission. (Available since cb 7.6.0)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> DeleteTrackerReportWithHttpInfoAsync(int trackerId, int reportId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Get report by ID
        /// </summary>
        /// <remarks>
        /// Returns the report with the specified ID, having changed values to the ones defined in the request body.
        ///        (Filters and propName are no longer changeable for reports since cb8.3)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ReportResult</returns>
        System.Threading.Tasks.Task<ReportResult> GetTrackerReportAsync(int trackerId, int reportId, int? page = null, int? pageSize = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get report by ID
        /// </summary>
        /// <remarks>
        /// Returns the report with the specified ID, having changed values to the ones defined in the request body.
        ///        (Filters and propName are no longer changeable for reports since cb8.3)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (ReportResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<ReportResult>> GetTrackerReportWithHttpInfoAsync(int trackerId, int reportId, int? page = null, int? pageSize = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Get tracker items returned by report by ID
        /// </summary>
        /// <remarks>
        /// Returns tracker items for the report with the specified ID, having changed values to the ones defined in the request body. Note that the request body should not have any values in it: it will be rejected if Filters or PropNames are present in the request.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ReportItemResult</returns>
        System.Threading.Tasks.Task<ReportItemResult> GetTrackerReportItemsAsync(int trackerId, int reportId, int? page = null, int? pageSize = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get tracker items returned by report by ID
        /// </summary>
        /// <remarks>
        /// Returns tracker items for the report with the specified ID, having changed values to the ones defined in the request body. Note that the request body should not have any values in it: it will be rejected if Filters or PropNames are present in the request.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (ReportItemResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<ReportItemResult>> GetTrackerReportItemsWithHttpInfoAsync(int trackerId, int reportId, int? page = null, int? pageSize = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Retrieve report list
        /// </summary>
        /// <remarks>
        /// Returns a list of reports for the specified tracker.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;ReportReference&gt;</returns>
        System.Threading.Tasks.Task<List<ReportReference>> GetTrackerReportsAsync(int trackerId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieve report list
        /// </summary>
        /// <remarks>
        /// Returns a list of reports for the specified tracker.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;ReportReference&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<ReportReference>>> GetTrackerReportsWithHttpInfoAsync(int trackerId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Update tracker report
        /// </summary>
        /// <remarks>
        /// Changes the specified tracker report according to values in the request body. Note that it will override report&#x27;s existing values with the provided ones.   Requires &#x27;Manage reports&#x27; permission. (Available since cb 7.6.0)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="trackerReportSettings"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of TrackerReportSettings</returns>
        System.Threading.Tasks.Task<TrackerReportSettings> UpdateTrackerReportAsync(int trackerId, int reportId, TrackerReportSettings trackerReportSettings = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Update tracker report
        /// </summary>
        /// <remarks>
        /// Changes the specified tracker report according to values in the request body. Note that it will override report&#x27;s existing values with the provided ones.   Requires &#x27;Manage reports&#x27; permission. (Available since cb 7.6.0)
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="reportId"></param>
        /// <param name="trackerReportSettings"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (TrackerReportSettings)</returns>
        System.Threading.Tasks.Task<ApiResponse<TrackerReportSettings>> UpdateTrackerReportWithHttpInfoAsync(int trackerId, int reportId, TrackerReportSettings trackerReportSettings = null, CancellationToken cancellationToken = default(CancellationToken));
        #endregion Asynchronous Operations
    }
}
