using System.Collections.Generic;
using System.IO;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IWikisCommentApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// A comment on the Wiki with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional, default to Textile)</param>
        /// <param name="attachments"> (optional)</param>
        /// <returns>List&lt;AttachmentReference&gt;</returns>
        List<AttachmentReference> CommentOnWiki(int wikiId, string comment, string commentFormat = null, Stream attachments = null);

        /// <summary>
        /// A comment on the Wiki with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional, default to Textile)</param>
        /// <param name="attachments"> (optional)</param>
        /// <returns>ApiResponse of List&lt;AttachmentReference&gt;</returns>
        ApiResponse<List<AttachmentReference>> CommentOnWikiWithHttpInfo(int wikiId, string comment, string commentFormat = null, Stream attachments = null);
        /// <summary>
        /// A single attachment of the Wiki
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="fileName"></param>
        /// <returns>Attachment</returns>
        Attachment GetAttachmentByName(int wikiId, string fileName);

        /// <summary>
        /// A single attachment of the Wiki
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="fileName"></param>
        /// <returns>ApiResponse of Attachment</returns>
        ApiResponse<Attachment> GetAttachmentByNameWithHttpInfo(int wikiId, string fileName);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// A comment on the Wiki with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional, default to Textile)</param>
        /// <param name="attachments"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;AttachmentReference&gt;</returns>
        System.Threading.Tasks.Task<List<AttachmentReference>> CommentOnWikiAsync(int wikiId, string comment, string commentFormat = null, Stream attachments = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// A comment on the Wiki with the specified ID
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional, default to Textile)</param>
        /// <param name="attachments"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;AttachmentReference&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<AttachmentReference>>> CommentOnWikiWithHttpInfoAsync(int wikiId, string comment, string commentFormat = null, Stream attachments = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// A single attachment of the Wiki
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="fileName"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of Attachment</returns>
        System.Threading.Tasks.Task<Attachment> GetAttachmentByNameAsync(int wikiId, string fileName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// A single attachment of the Wiki
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="wikiId"></param>
        /// <param name="fileName"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (Attachment)</returns>
        System.Threading.Tasks.Task<ApiResponse<Attachment>> GetAttachmentByNameWithHttpInfoAsync(int wikiId, string fileName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        #endregion Asynchronous Operations
    }
}
