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
    public interface ITrackerItemsCommentApi : IApiAccessor
    {
        #region Synchronous Operations

        /// <summary>
        /// Create new comment
        /// </summary>
        /// <remarks>
        /// Creates a new comment on the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional)</param>
        /// <param name="attachments"> (optional)</param>
        /// <returns>Comment</returns>
        Comment CommentOnTrackerItem(int itemId, string comment, string commentFormat = null, System.IO.Stream attachments = null);

        /// <summary>
        /// Create new comment
        /// </summary>
        /// <remarks>
        /// Creates a new comment on the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional)</param>
        /// <param name="attachments"> (optional)</param>
        /// <returns>ApiResponse of Comment</returns>
        ApiResponse<Comment> CommentOnTrackerItemWithHttpInfo(int itemId, string comment, string commentFormat = null, System.IO.Stream attachments = null);
        /// <summary>
        /// Deletes the specified comment
        /// </summary>
        /// <remarks>
        /// Deletes the specified comment .
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <returns>Comment</returns>
        Comment DeleteTrackerItemComment(int itemId, int commentId);

        /// <summary>
        /// Deletes the specified comment
        /// </summary>
        /// <remarks>
        /// Deletes the specified comment .
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <returns>ApiResponse of Comment</returns>
        ApiResponse<Comment> DeleteTrackerItemCommentWithHttpInfo(int itemId, int commentId);

        /// <summary>
        /// Deletes all tracker item comments.
        /// </summary>
        /// <remarks>
        /// Deletes all comments that belong to the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <returns></returns>
        void DeleteTrackerItemComments(int itemId);

        /// <summary>
        /// Deletes all tracker item comments.
        /// </summary>
        /// <remarks>
        /// Deletes all comments that belong to the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> DeleteTrackerItemCommentsWithHttpInfo(int itemId);
        /// <summary>
        /// Edit comment on tracker item
        /// </summary>
        /// <remarks>
        /// Edits the specified comment on the specified tracker item. The edited comment&#39;s creation date will not change.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional)</param>
        /// <param name="attachments"> (optional)</param>
        /// <returns>Comment</returns>
        Comment EditCommentOnTrackerItem(int itemId, int commentId, string comment, string commentFormat = null, System.IO.Stream attachments = null);

        /// <summary>
        /// Edit comment on tracker item
        /// </summary>
        /// <remarks>
        /// Edits the specified comment on the specified tracker item. The edited comment&#39;s creation date will not change.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional)</param>
        /// <param name="attachments"> (optional)</param>
        /// <returns>ApiResponse of Comment</returns>
        ApiResponse<Comment> EditCommentOnTrackerItemWithHttpInfo(int itemId, int commentId, string comment, string commentFormat = null, System.IO.Stream attachments = null);
        /// <summary>
        /// Get comment by identifier
        /// </summary>
        /// <remarks>
        /// Gets the specified comment.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <returns>Comment</returns>
        Comment GetTrackerItemComment(int itemId, int commentId);

        /// <summary>
        /// Get comment by identifier
        /// </summary>
        /// <remarks>
        /// Gets the specified comment.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <returns>ApiResponse of Comment</returns>
        ApiResponse<Comment> GetTrackerItemCommentWithHttpInfo(int itemId, int commentId);
        /// <summary>
        /// Retrieve comments
        /// </summary>
        /// <remarks>
        /// Returns tracker item comments of the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <returns>List<Comment></Comment></returns>
        List<Comment> GetTrackerItemComments(int itemId);

        /// <summary>
        /// Retrieve comments
        /// </summary>
        /// <remarks>
        /// Returns tracker item comments of the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <returns>ApiResponse of List&lt;Comment&gt;</returns>
        ApiResponse<List<Comment>> GetTrackerItemCommentsWithHttpInfo(int itemId);
        /// <summary>
        /// Replay on comment
        /// </summary>
        /// <remarks>
        /// Replays on the specified comment with a reply to the specified tracker item. Replaying on a comment will increment the specified comment&#39;s replay counter.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional)</param>
        /// <param name="attachments"> (optional)</param>
        /// <returns>Comment</returns>
        Comment ReplyOnCommentOfTrackerItem(int itemId, int commentId, string comment, string commentFormat = null, System.IO.Stream attachments = null);

        /// <summary>
        /// Replay on comment
        /// </summary>
        /// <remarks>
        /// Replays on the specified comment with a reply to the specified tracker item. Replaying on a comment will increment the specified comment&#39;s replay counter.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional)</param>
        /// <param name="attachments"> (optional)</param>
        /// <returns>ApiResponse of Comment</returns>
        ApiResponse<Comment> ReplyOnCommentOfTrackerItemWithHttpInfo(int itemId, int commentId, string comment, string commentFormat = null, System.IO.Stream attachments = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations

        /// <summary>
        /// Create new comment
        /// </summary>
        /// <remarks>
        /// Creates a new comment on the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional)</param>
        /// <param name="attachments"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of Comment</returns>
        System.Threading.Tasks.Task<Comment> CommentOnTrackerItemAsync(int itemId, string comment, string commentFormat = null, System.IO.Stream attachments = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Create new comment
        /// </summary>
        /// <remarks>
        /// Creates a new comment on the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional)</param>
        /// <param name="attachments"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (Comment)</returns>
        System.Threading.Tasks.Task<ApiResponse<Comment>> CommentOnTrackerItemWithHttpInfoAsync(int itemId, string comment, string commentFormat = null, System.IO.Stream attachments = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Deletes the specified comment
        /// </summary>
        /// <remarks>
        /// Deletes the specified comment .
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of Comment</returns>
        System.Threading.Tasks.Task<Comment> DeleteTrackerItemCommentAsync(int itemId, int commentId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Deletes the specified comment
        /// </summary>
        /// <remarks>
        /// Deletes the specified comment .
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (Comment)</returns>
        System.Threading.Tasks.Task<ApiResponse<Comment>> DeleteTrackerItemCommentWithHttpInfoAsync(int itemId, int commentId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Deletes all tracker item comments.
        /// </summary>
        /// <remarks>
        /// Deletes all comments that belong to the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DeleteTrackerItemCommentsAsync(int itemId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Deletes all tracker item comments.
        /// </summary>
        /// <remarks>
        /// Deletes all comments that belong to the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> DeleteTrackerItemCommentsWithHttpInfoAsync(int itemId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Edit comment on tracker item
        /// </summary>
        /// <remarks>
        /// Edits the specified comment on the specified tracker item. The edited comment&#39;s creation date will not change.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional)</param>
        /// <param name="attachments"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of Comment</returns>
        System.Threading.Tasks.Task<Comment> EditCommentOnTrackerItemAsync(int itemId, int commentId, string comment, string commentFormat = null, System.IO.Stream attachments = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Edit comment on tracker item
        /// </summary>
        /// <remarks>
        /// Edits the specified comment on the specified tracker item. The edited comment&#39;s creation date will not change.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional)</param>
        /// <param name="attachments"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (Comment)</returns>
        System.Threading.Tasks.Task<ApiResponse<Comment>> EditCommentOnTrackerItemWithHttpInfoAsync(int itemId, int commentId, string comment, string commentFormat = null, System.IO.Stream attachments = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Get comment by identifier
        /// </summary>
        /// <remarks>
        /// Gets the specified comment.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of Comment</returns>
        System.Threading.Tasks.Task<Comment> GetTrackerItemCommentAsync(int itemId, int commentId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get comment by identifier
        /// </summary>
        /// <remarks>
        /// Gets the specified comment.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (Comment)</returns>
        System.Threading.Tasks.Task<ApiResponse<Comment>> GetTrackerItemCommentWithHttpInfoAsync(int itemId, int commentId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Retrieve comments
        /// </summary>
        /// <remarks>
        /// Returns tracker item comments of the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;Comment&gt;</returns>
        System.Threading.Tasks.Task<List<Comment>> GetTrackerItemCommentsAsync(int itemId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieve comments
        /// </summary>
        /// <remarks>
        /// Returns tracker item comments of the specified tracker item.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;Comment&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<Comment>>> GetTrackerItemCommentsWithHttpInfoAsync(int itemId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Replay on comment
        /// </summary>
        /// <remarks>
        /// Replays on the specified comment with a reply to the specified tracker item. Replaying on a comment will increment the specified comment&#39;s replay counter.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional)</param>
        /// <param name="attachments"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of Comment</returns>
        System.Threading.Tasks.Task<Comment> ReplyOnCommentOfTrackerItemAsync(int itemId, int commentId, string comment, string commentFormat = null, System.IO.Stream attachments = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Replay on comment
        /// </summary>
        /// <remarks>
        /// Replays on the specified comment with a reply to the specified tracker item. Replaying on a comment will increment the specified comment&#39;s replay counter.
        /// </remarks>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="comment"></param>
        /// <param name="commentFormat"> (optional)</param>
        /// <param name="attachments"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (Comment)</returns>
        System.Threading.Tasks.Task<ApiResponse<Comment>> ReplyOnCommentOfTrackerItemWithHttpInfoAsync(int itemId, int commentId, string comment, string commentFormat = null, System.IO.Stream attachments = null, CancellationToken cancellationToken = default(CancellationToken));
        #endregion Asynchronous Operations
    }
}
