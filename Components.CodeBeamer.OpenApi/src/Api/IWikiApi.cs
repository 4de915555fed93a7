using System;
using System.Collections.Generic;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IWikiApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// The WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <returns>LockInfo</returns>
        LockInfo CheckWikiPageLock(int wikiId);

        /// <summary>
        /// The WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <returns>ApiResponse of LockInfo</returns>
        ApiResponse<LockInfo> CheckWikiPageLockWithHttpInfo(int wikiId);
        /// <summary>
        /// The requested WikiPage including its new content and also the content it contained previously
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiPage"></param>
        /// <returns>WikiPage</returns>
        WikiPage CreateWikiPage(WikiPage wikiPage);

        /// <summary>
        /// The requested WikiPage including its new content and also the content it contained previously
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiPage"></param>
        /// <returns>ApiResponse of WikiPage</returns>
        ApiResponse<WikiPage> CreateWikiPageWithHttpInfo(WikiPage wikiPage);
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        void DeleteWikiPage(int wikiId);

        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> DeleteWikiPageWithHttpInfo(int wikiId);
        /// <summary>
        /// The WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="version"> (optional)</param>
        /// <returns>WikiPage</returns>
        WikiPage GetWikiPage(int wikiId, int? version = null);

        /// <summary>
        /// The WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="version"> (optional)</param>
        /// <returns>ApiResponse of WikiPage</returns>
        ApiResponse<WikiPage> GetWikiPageWithHttpInfo(int wikiId, int? version = null);
        /// <summary>
        /// A paginated list of all the historic revisions of the WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="page"> (optional, default to 1)</param>
        /// <param name="pageSize"> (optional, default to 20)</param>
        /// <returns>ArtifactRevisionSearchResult</returns>
        ArtifactRevisionSearchResult GetWikiPageHistory(int wikiId, int? page = null, int? pageSize = null);

        /// <summary>
        /// A paginated list of all the historic revisions of the WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="page"> (optional, default to 1)</param>
        /// <param name="pageSize"> (optional, default to 20)</param>
        /// <returns>ApiResponse of ArtifactRevisionSearchResult</returns>
        ApiResponse<ArtifactRevisionSearchResult> GetWikiPageHistoryWithHttpInfo(int wikiId, int? page = null, int? pageSize = null);
        /// <summary>
        /// List of access permissions of the WikiPage with the specific ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <returns>List&lt;AccessPermission&gt;</returns>
        List<AccessPermission> GetWikiPermissions(int wikiId);

        /// <summary>
        /// List of access permissions of the WikiPage with the specific ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <returns>ApiResponse of List&lt;AccessPermission&gt;</returns>
        ApiResponse<List<AccessPermission>> GetWikiPermissionsWithHttpInfo(int wikiId);
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="lockRequest"> (optional)</param>
        void LockWikiPage(int wikiId, LockRequest lockRequest = null);

        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="lockRequest"> (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> LockWikiPageWithHttpInfo(int wikiId, LockRequest lockRequest = null);
        /// <summary>
        /// Rendered Wiki Markup Content of the WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="projectId"></param>
        /// <param name="wikiRenderRequest"> (optional)</param>
        /// <returns>string</returns>
        string RenderWikiMarkup(int projectId, WikiRenderRequest wikiRenderRequest = null);

        /// <summary>
        /// Rendered Wiki Markup Content of the WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="projectId"></param>
        /// <param name="wikiRenderRequest"> (optional)</param>
        /// <returns>ApiResponse of string</returns>
        ApiResponse<string> RenderWikiMarkupWithHttpInfo(int projectId, WikiRenderRequest wikiRenderRequest = null);
        /// <summary>
        /// Rendered Wiki Markup Content of the WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="version"> (optional)</param>
        /// <returns>string</returns>
        string RenderWikiPage(int wikiId, int? version = null);

        /// <summary>
        /// Rendered Wiki Markup Content of the WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="version"> (optional)</param>
        /// <returns>ApiResponse of string</returns>
        ApiResponse<string> RenderWikiPageWithHttpInfo(int wikiId, int? version = null);
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="version"></param>
        /// <returns>WikiPage</returns>
        WikiPage RestoreWikiPageContent(int wikiId, int version);

        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="version"></param>
        /// <returns>ApiResponse of WikiPage</returns>
        ApiResponse<WikiPage> RestoreWikiPageContentWithHttpInfo(int wikiId, int version);
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="recursive"> (optional, default to false)</param>
        /// <param name="accessPermissionsRequest"> (optional)</param>
        /// <returns>List&lt;AccessPermission&gt;</returns>
        List<AccessPermission> SetWikiPermissions(int wikiId, bool? recursive = null, AccessPermissionsRequest accessPermissionsRequest = null);

        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="recursive"> (optional, default to false)</param>
        /// <param name="accessPermissionsRequest"> (optional)</param>
        /// <returns>ApiResponse of List&lt;AccessPermission&gt;</returns>
        ApiResponse<List<AccessPermission>> SetWikiPermissionsWithHttpInfo(int wikiId, bool? recursive = null, AccessPermissionsRequest accessPermissionsRequest = null);
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        void UnlockWikiPage(int wikiId);

        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> UnlockWikiPageWithHttpInfo(int wikiId);
        /// <summary>
        /// The WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="wikiPage"></param>
        /// <returns>WikiPage</returns>
        WikiPage UpdateWikiPage(int itemId, WikiPage wikiPage);

        /// <summary>
        /// The WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="wikiPage"></param>
        /// <returns>ApiResponse of WikiPage</returns>
        ApiResponse<WikiPage> UpdateWikiPageWithHttpInfo(int itemId, WikiPage wikiPage);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// The WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of LockInfo</returns>
        System.Threading.Tasks.Task<LockInfo> CheckWikiPageLockAsync(int wikiId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// The WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (LockInfo)</returns>
        System.Threading.Tasks.Task<ApiResponse<LockInfo>> CheckWikiPageLockWithHttpInfoAsync(int wikiId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// The requested WikiPage including its new content and also the content it contained previously
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiPage"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of WikiPage</returns>
        System.Threading.Tasks.Task<WikiPage> CreateWikiPageAsync(WikiPage wikiPage, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// The requested WikiPage including its new content and also the content it contained previously
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiPage"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (WikiPage)</returns>
        System.Threading.Tasks.Task<ApiResponse<WikiPage>> CreateWikiPageWithHttpInfoAsync(WikiPage wikiPage, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DeleteWikiPageAsync(int wikiId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DeleteWikiPageWithHttpInfoAsync(int wikiId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// The WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="version"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of WikiPage</returns>
        System.Threading.Tasks.Task<WikiPage> GetWikiPageAsync(int wikiId, int? version = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// The WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="version"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (WikiPage)</returns>
        System.Threading.Tasks.Task<ApiResponse<WikiPage>> GetWikiPageWithHttpInfoAsync(int wikiId, int? version = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// A paginated list of all the historic revisions of the WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="page"> (optional, default to 1)</param>
        /// <param name="pageSize"> (optional, default to 20)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ArtifactRevisionSearchResult</returns>
        System.Threading.Tasks.Task<ArtifactRevisionSearchResult> GetWikiPageHistoryAsync(int wikiId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// A paginated list of all the historic revisions of the WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="page"> (optional, default to 1)</param>
        /// <param name="pageSize"> (optional, default to 20)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (ArtifactRevisionSearchResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<ArtifactRevisionSearchResult>> GetWikiPageHistoryWithHttpInfoAsync(int wikiId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// List of access permissions of the WikiPage with the specific ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;AccessPermission&gt;</returns>
        System.Threading.Tasks.Task<List<AccessPermission>> GetWikiPermissionsAsync(int wikiId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// List of access permissions of the WikiPage with the specific ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;AccessPermission&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<AccessPermission>>> GetWikiPermissionsWithHttpInfoAsync(int wikiId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="lockRequest"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task LockWikiPageAsync(int wikiId, LockRequest lockRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="lockRequest"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> LockWikiPageWithHttpInfoAsync(int wikiId, LockRequest lockRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Rendered Wiki Markup Content of the WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="projectId"></param>
        /// <param name="wikiRenderRequest"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of string</returns>
        System.Threading.Tasks.Task<string> RenderWikiMarkupAsync(int projectId, WikiRenderRequest wikiRenderRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Rendered Wiki Markup Content of the WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="projectId"></param>
        /// <param name="wikiRenderRequest"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (string)</returns>
        System.Threading.Tasks.Task<ApiResponse<string>> RenderWikiMarkupWithHttpInfoAsync(int projectId, WikiRenderRequest wikiRenderRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Rendered Wiki Markup Content of the WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="version"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of string</returns>
        System.Threading.Tasks.Task<string> RenderWikiPageAsync(int wikiId, int? version = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Rendered Wiki Markup Content of the WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="version"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (string)</returns>
        System.Threading.Tasks.Task<ApiResponse<string>> RenderWikiPageWithHttpInfoAsync(int wikiId, int? version = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="version"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of WikiPage</returns>
        System.Threading.Tasks.Task<WikiPage> RestoreWikiPageContentAsync(int wikiId, int version, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="version"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (WikiPage)</returns>
        System.Threading.Tasks.Task<ApiResponse<WikiPage>> RestoreWikiPageContentWithHttpInfoAsync(int wikiId, int version, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="recursive"> (optional, default to false)</param>
        /// <param name="accessPermissionsRequest"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;AccessPermission&gt;</returns>
        System.Threading.Tasks.Task<List<AccessPermission>> SetWikiPermissionsAsync(int wikiId, bool? recursive = null, AccessPermissionsRequest accessPermissionsRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="recursive"> (optional, default to false)</param>
        /// <param name="accessPermissionsRequest"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;AccessPermission&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<AccessPermission>>> SetWikiPermissionsWithHttpInfoAsync(int wikiId, bool? recursive = null, AccessPermissionsRequest accessPermissionsRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task UnlockWikiPageAsync(int wikiId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> UnlockWikiPageWithHttpInfoAsync(int wikiId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// The WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="wikiPage"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of WikiPage</returns>
        System.Threading.Tasks.Task<WikiPage> UpdateWikiPageAsync(int itemId, WikiPage wikiPage, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// The WikiPage with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="wikiPage"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (WikiPage)</returns>
        System.Threading.Tasks.Task<ApiResponse<WikiPage>> UpdateWikiPageWithHttpInfoAsync(int itemId, WikiPage wikiPage, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        #endregion Asynchronous Operations
    }
}
