using System.Threading.Tasks;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IBranchesApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Get the branch item of the given source trackerItem
        /// </summary>
        /// <param name="sourceItemId">The source item ID</param>
        /// <param name="branchId">The id of the branch the source item is created on</param>
        /// <returns>TrackerItem</returns>
        TrackerItem GetTrackerItemOnBranch (int sourceItemId, int branchId);

        /// <summary>
        /// Get the branch item of the given source trackerItem
        /// </summary>
        /// <param name="sourceItemId">The source item ID</param>
        /// <param name="branchId">The id of the branch the source item is created on</param>
        /// <returns>ApiResponse of TrackerItem</returns>
        ApiResponse<TrackerItem> GetTrackerItemOnBranchWithHttpInfo (int sourceItemId, int branchId);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Get the branch item of the given source trackerItem
        /// </summary>
        /// <param name="sourceItemId">The source item ID</param>
        /// <param name="branchId">The id of the branch the source item is created on</param>
        /// <returns>Task of TrackerItem</returns>
        System.Threading.Tasks.Task<TrackerItem> GetTrackerItemOnBranchAsync (int sourceItemId, int branchId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Get the branch item of the given source trackerItem
        /// </summary>
        /// <param name="sourceItemId">The source item ID</param>
        /// <param name="branchId">The id of the branch the source item is created on</param>
        /// <returns>Task of ApiResponse (TrackerItem)</returns>
        System.Threading.Tasks.Task<ApiResponse<TrackerItem>> GetTrackerItemOnBranchWithHttpInfoAsync (int sourceItemId, int branchId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        #endregion Asynchronous Operations
    }
}
