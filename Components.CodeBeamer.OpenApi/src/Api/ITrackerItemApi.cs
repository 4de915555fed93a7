/*
 * Declares the client contract for working with tracker items. It covers creating, reading,
 * updating and deleting items; listing, adding, patching and replacing the children of trackers
 * and items; locking; and reading fields, history, reviews, workflow transitions, choice options
 * and baseline relations, plus two kinds of search. Operations come in pairs: the plain method
 * returns the model object alone, and its WithHttpInfo twin returns the same type wrapped in
 * ApiResponse from the Client namespace. The synchronous region is then repeated as Task-returning
 * methods that each take a trailing CancellationToken.
 */
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Components.CodeBeamer.OpenApi.Api
{

    /// <summary>
    /// The interface declares no fields, so any state shared between calls belongs to the
    /// implementing class. Callers that depend on this interface rather than a concrete class can
    /// be given a substitute implementation without changing their code.
    /// </summary>
    public interface ITrackerItemApi : IApiAccessor
    {
        #region Synchronous Operations

        /// <summary>
        /// The parent is chosen by trackerId, and the TrackerItemRevision body is optional and
        /// defaults to null. The result is a TrackerItemChildReference, not a full TrackerItem, so
        /// a caller that needs the item's data has to fetch it separately with GetTrackerItem.
        /// </summary>
        TrackerItemChildReference AddChildToTracker(int trackerId, TrackerItemRevision trackerItemRevision = null);

        /// <summary>
        /// Takes the same inputs as AddChildToTracker but returns the reference wrapped in
        /// ApiResponse. Every WithHttpInfo member below follows this same plain-versus-wrapped
        /// pattern.
        /// </summary>
        ApiResponse<TrackerItemChildReference> AddChildToTrackerWithHttpInfo(int trackerId, TrackerItemRevision trackerItemRevision = null);
        /// <summary>
        /// This is the item-level counterpart of AddChildToTracker: the parent is identified by
        /// itemId instead of trackerId. The optional revision body and the
        /// TrackerItemChildReference result are the same as in the tracker version.
        /// </summary>
        TrackerItemChildReference AddChildToTrackerItem(int itemId, TrackerItemRevision trackerItemRevision = null);

        ApiResponse<TrackerItemChildReference> AddChildToTrackerItemWithHttpInfo(int itemId, TrackerItemRevision trackerItemRevision = null);
        /// <summary>
        /// This is the only lock member with a result type: it returns a LockInfo. LockTrackerItem
        /// and UnlockTrackerItem return nothing in their plain form, so a caller reads lock state
        /// through this call.
        /// </summary>
        LockInfo CheckTrackerItemLock(int itemId);

        ApiResponse<LockInfo> CheckTrackerItemLockWithHttpInfo(int itemId);
        /// <summary>
        /// Only trackerId is required; parentItemId, referenceItemId, position and the TrackerItem
        /// body all default to null. Nullable ints let an omitted id be told apart from an id of
        /// zero. A call such as CreateTrackerItem(7, trackerItem: item) supplies the tracker and
        /// the body but leaves placement unspecified. The signature does not restrict which strings
        /// position accepts.
        /// </summary>
        TrackerItem CreateTrackerItem(int trackerId, int? parentItemId = null, int? referenceItemId = null, string position = null, TrackerItem trackerItem = null);

        ApiResponse<TrackerItem> CreateTrackerItemWithHttpInfo(int trackerId, int? parentItemId = null, int? referenceItemId = null, string position = null, TrackerItem trackerItem = null);
        /// <summary>
        /// Deletion returns a TrackerItem rather than void, so the caller gets an object back from
        /// the removal.
        /// </summary>
        TrackerItem DeleteTrackerItem(int itemId);

        ApiResponse<TrackerItem> DeleteTrackerItemWithHttpInfo(int itemId);
        /// <summary>
        /// Returns child references of a tracker one page at a time. page and pageSize are
        /// nullable, and omitting them leaves the paging choice to the implementation. To collect
        /// more than one page, a caller repeats the call with successive page values.
        /// </summary>
        TrackerItemReferenceSearchResult FindTrackerChildren(int trackerId, int? page = null, int? pageSize = null);

        ApiResponse<TrackerItemReferenceSearchResult> FindTrackerChildrenWithHttpInfo(int trackerId, int? page = null, int? pageSize = null);
        /// <summary>
        /// Uses the same paging contract as FindTrackerChildren but starts from an item. Combining
        /// the two methods walks a hierarchy level by level: first the tracker's children, then
        /// each child's own children by its itemId.
        /// </summary>
        TrackerItemReferenceSearchResult FindTrackerItemChildren(int itemId, int? page = null, int? pageSize = null);

        ApiResponse<TrackerItemReferenceSearchResult> FindTrackerItemChildrenWithHttpInfo(int itemId, int? page = null, int? pageSize = null);
        /// <summary>
        /// queryString is the only required argument. The remaining nullable arguments pick a
        /// baseline, an ordering and a page, and any of them may be omitted.
        /// </summary>
        TrackerItemSearchResult FindTrackerItems(string queryString, int? baselineId = null, bool? orderByDescending = null, int? page = null, int? pageSize = null);

        ApiResponse<TrackerItemSearchResult> FindTrackerItemsWithHttpInfo(string queryString, int? baselineId = null, int? page = null, int? pageSize = null);
        /// <summary>
        /// Searches with a single request object instead of loose arguments, and that whole
        /// TrackerItemSearchRequest is optional. The result type matches FindTrackerItems, so both
        /// searches can feed the same consumer code.
        /// </summary>
        TrackerItemSearchResult FindTrackerItemsByCbQL(TrackerItemSearchRequest trackerItemSearchRequest = null);

        ApiResponse<TrackerItemSearchResult> FindTrackerItemsByCbQLWithHttpInfo(TrackerItemSearchRequest trackerItemSearchRequest = null);
        /// <summary>
        /// Reads relations for one item. When baselineId is supplied, the relations are read as of
        /// that baseline; when it is left null, the call names no baseline.
        /// </summary>
        TrackerItemRelationsResult GetBaselineTrackerItemRelations(int itemId, int? baselineId = null);

        ApiResponse<TrackerItemRelationsResult> GetBaselineTrackerItemRelationsWithHttpInfo(int itemId, int? baselineId = null);
        /// <summary>
        /// This is the batch form of GetBaselineTrackerItemRelations. The items come in a
        /// TrackerItemsRequest and the answer is a List of TrackerItemRelationsResult, so one call
        /// can replace a loop of single-item calls.
        /// </summary>
        List<TrackerItemRelationsResult> GetBaselineTrackerItemsRelations(int? baselineId = null, TrackerItemsRequest trackerItemsRequest = null);

        ApiResponse<List<TrackerItemRelationsResult>> GetBaselineTrackerItemsRelationsWithHttpInfo(int? baselineId = null, TrackerItemsRequest trackerItemsRequest = null);
        /// <summary>
        /// Both itemId and fieldId are required because the options belong to one field of one
        /// item. Results are paged like the child searches, with page and pageSize optional.
        /// </summary>
        ReferenceSearchResult GetChoiceOptions(int itemId, int fieldId, int? page = null, int? pageSize = null);

        ApiResponse<ReferenceSearchResult> GetChoiceOptionsWithHttpInfo(int itemId, int fieldId, int? page = null, int? pageSize = null);
        /// <summary>
        /// With version and baselineId both null, the request names neither selector. Supplying one
        /// of them asks for the item as of that version or that baseline instead.
        /// </summary>
        TrackerItem GetTrackerItem(int itemId, int? version = null, int? baselineId = null);

        ApiResponse<TrackerItem> GetTrackerItemWithHttpInfo(int itemId, int? version = null, int? baselineId = null);
        /// <summary>
        /// Returns a single TrackerItemField object, not a list, for the item given by itemId.
        /// </summary>
        TrackerItemField GetTrackerItemFields(int itemId);

        ApiResponse<TrackerItemField> GetTrackerItemFieldsWithHttpInfo(int itemId);
        /// <summary>
        /// History comes back as one TrackerItemHistory object for the item. Reviews and
        /// transitions, declared next, return lists instead.
        /// </summary>
        TrackerItemHistory GetTrackerItemHistory(int itemId);

        ApiResponse<TrackerItemHistory> GetTrackerItemHistoryWithHttpInfo(int itemId);
        /// <summary>
        /// A List is returned, so an item with no reviews can yield an empty collection rather than
        /// a single object.
        /// </summary>
        List<TrackerItemReview> GetTrackerItemReviews(int itemId);

        ApiResponse<List<TrackerItemReview>> GetTrackerItemReviewsWithHttpInfo(int itemId);
        /// <summary>
        /// The WorkflowTransition entries returned here are typed per transition, one list element
        /// each.
        /// </summary>
        List<WorkflowTransition> GetTrackerItemTransitions(int itemId);

        ApiResponse<List<WorkflowTransition>> GetTrackerItemTransitionsWithHttpInfo(int itemId);
        /// <summary>
        /// Returns void, with the LockRequest body optional. A caller that needs confirmation that
        /// the lock took effect can query CheckTrackerItemLock afterwards.
        /// </summary>
        void LockTrackerItem(int itemId, LockRequest lockRequest = null);

        /// <summary>
        /// With no model to return, the wrapped variant is typed ApiResponse&lt;Object&gt;.
        /// UnlockTrackerItemWithHttpInfo uses the same shape.
        /// </summary>
        ApiResponse<Object> LockTrackerItemWithHttpInfo(int itemId, LockRequest lockRequest = null);
        /// <summary>
        /// Here mode is optional and defaults to null, whereas PatchChildrenOfTrackerItem requires
        /// it. Switching a call from a tracker id to an item id therefore also means supplying
        /// mode.
        /// </summary>
        TrackerItemChildReference PatchChildrenOfTracker(int trackerId, string mode = null, TrackerItemChildReference trackerItemChildReference = null);

        ApiResponse<TrackerItemChildReference> PatchChildrenOfTrackerWithHttpInfo(int trackerId, string mode = null, TrackerItemChildReference trackerItemChildReference = null);
        /// <summary>
        /// mode has no default here, so it must be passed positionally or by name before the
        /// optional child reference.
        /// </summary>
        TrackerItemChildReference PatchChildrenOfTrackerItem(int itemId, string mode, TrackerItemChildReference trackerItemChildReference = null);

        ApiResponse<TrackerItemChildReference> PatchChildrenOfTrackerItemWithHttpInfo(int itemId, string mode, TrackerItemChildReference trackerItemChildReference = null);
        /// <summary>
        /// Unlike the patch calls, this one takes an UpdateTrackerItemChildrenRequest and answers
        /// with a TrackerItemReferenceSearchResult, the same type the child searches return.
        /// resultPageSize is a nullable sizing argument that is separate from the request body.
        /// </summary>
        TrackerItemReferenceSearchResult ReplaceChildrenOfTracker(int trackerId, int? resultPageSize = null, UpdateTrackerItemChildrenRequest updateTrackerItemChildrenRequest = null);

        ApiResponse<TrackerItemReferenceSearchResult> ReplaceChildrenOfTrackerWithHttpInfo(int trackerId, int? resultPageSize = null, UpdateTrackerItemChildrenRequest updateTrackerItemChildrenRequest = null);
        /// <summary>
        /// This is the item-level counterpart of ReplaceChildrenOfTracker, with the same optional
        /// resultPageSize and request body.
        /// </summary>
        TrackerItemReferenceSearchResult ReplaceChildrenOfTrackerItem(int itemId, int? resultPageSize = null, UpdateTrackerItemChildrenRequest updateTrackerItemChildrenRequest = null);

        ApiResponse<TrackerItemReferenceSearchResult> ReplaceChildrenOfTrackerItemWithHttpInfo(int itemId, int? resultPageSize = null, UpdateTrackerItemChildrenRequest updateTrackerItemChildrenRequest = null);
        /// <summary>
        /// Takes only itemId. Unlike LockTrackerItem, there is no request body to pass.
        /// </summary>
        void UnlockTrackerItem(int itemId);

        ApiResponse<Object> UnlockTrackerItemWithHttpInfo(int itemId);
        /// <summary>
        /// quietMode is a nullable bool, so a caller can leave it unset instead of forcing true or
        /// false. The call returns a TrackerItem.
        /// </summary>
        TrackerItem UpdateCustomFieldTrackerItem(int itemId, bool? quietMode = null, UpdateTrackerItemField updateTrackerItemField = null);

        ApiResponse<TrackerItem> UpdateCustomFieldTrackerItemWithHttpInfo(int itemId, bool? quietMode = null, UpdateTrackerItemField updateTrackerItemField = null);
        /// <summary>
        /// Both itemId and tableFieldId are required because the change targets one table field of
        /// one item. The UpdateTrackerItemTableField body is optional.
        /// </summary>
        TrackerItem UpdateTableFieldTrackerItem(int itemId, int tableFieldId, UpdateTrackerItemTableField updateTrackerItemTableField = null);

        ApiResponse<TrackerItem> UpdateTableFieldTrackerItemWithHttpInfo(int itemId, int tableFieldId, UpdateTrackerItemTableField updateTrackerItemTableField = null);
        /// <summary>
        /// Accepts referenceItemId and position just as CreateTrackerItem does, but has no
        /// parentItemId. Placement here can therefore be expressed only relative to a reference
        /// item.
        /// </summary>
        TrackerItem UpdateTrackerItem(int itemId, int? referenceItemId = null, string position = null, TrackerItem trackerItem = null);

        ApiResponse<TrackerItem> UpdateTrackerItemWithHttpInfo(int itemId, int? referenceItemId = null, string position = null, TrackerItem trackerItem = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Each Task-returning member corresponds to a synchronous one of the same name plus Async
        /// and adds a trailing CancellationToken. That token defaults to
        /// default(CancellationToken), which is CancellationToken.None. Because the token comes
        /// after the optional arguments, passing one while skipping them needs a named argument,
        /// for example AddChildToTrackerAsync(5, cancellationToken: ct).
        /// </summary>
        System.Threading.Tasks.Task<TrackerItemChildReference> AddChildToTrackerAsync(int trackerId, TrackerItemRevision trackerItemRevision = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Awaiting this yields the ApiResponse wrapper instead of the bare
        /// TrackerItemChildReference.
        /// </summary>
        System.Threading.Tasks.Task<ApiResponse<TrackerItemChildReference>> AddChildToTrackerWithHttpInfoAsync(int trackerId, TrackerItemRevision trackerItemRevision = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<TrackerItemChildReference> AddChildToTrackerItemAsync(int itemId, TrackerItemRevision trackerItemRevision = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItemChildReference>> AddChildToTrackerItemWithHttpInfoAsync(int itemId, TrackerItemRevision trackerItemRevision = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Awaited result is the LockInfo that CheckTrackerItemLock returns synchronously.
        /// </summary>
        System.Threading.Tasks.Task<LockInfo> CheckTrackerItemLockAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<LockInfo>> CheckTrackerItemLockWithHttpInfoAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Five optional arguments come before the token, so something like
        /// CreateTrackerItemAsync(7, trackerItem: item, cancellationToken: ct) is the usual way to
        /// skip placement and still cancel.
        /// </summary>
        System.Threading.Tasks.Task<TrackerItem> CreateTrackerItemAsync(int trackerId, int? parentItemId = null, int? referenceItemId = null, string position = null, TrackerItem trackerItem = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItem>> CreateTrackerItemWithHttpInfoAsync(int trackerId, int? parentItemId = null, int? referenceItemId = null, string position = null, TrackerItem trackerItem = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<TrackerItem> DeleteTrackerItemAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItem>> DeleteTrackerItemWithHttpInfoAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Paging works as in the synchronous form: each awaited call returns one page, so fetching
        /// several pages means awaiting several calls.
        /// </summary>
        System.Threading.Tasks.Task<TrackerItemReferenceSearchResult> FindTrackerChildrenAsync(int trackerId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItemReferenceSearchResult>> FindTrackerChildrenWithHttpInfoAsync(int trackerId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<TrackerItemReferenceSearchResult> FindTrackerItemChildrenAsync(int itemId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItemReferenceSearchResult>> FindTrackerItemChildrenWithHttpInfoAsync(int itemId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<TrackerItemSearchResult> FindTrackerItemsAsync(string queryString, int? baselineId = null, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItemSearchResult>> FindTrackerItemsWithHttpInfoAsync(string queryString, int? baselineId = null, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Both the search request and the token are optional, so the method can be awaited with no
        /// arguments at all.
        /// </summary>
        System.Threading.Tasks.Task<TrackerItemSearchResult> FindTrackerItemsByCbQLAsync(TrackerItemSearchRequest trackerItemSearchRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItemSearchResult>> FindTrackerItemsByCbQLWithHttpInfoAsync(TrackerItemSearchRequest trackerItemSearchRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<TrackerItemRelationsResult> GetBaselineTrackerItemRelationsAsync(int itemId, int? baselineId = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItemRelationsResult>> GetBaselineTrackerItemRelationsWithHttpInfoAsync(int itemId, int? baselineId = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<List<TrackerItemRelationsResult>> GetBaselineTrackerItemsRelationsAsync(int? baselineId = null, TrackerItemsRequest trackerItemsRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<List<TrackerItemRelationsResult>>> GetBaselineTrackerItemsRelationsWithHttpInfoAsync(int? baselineId = null, TrackerItemsRequest trackerItemsRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<ReferenceSearchResult> GetChoiceOptionsAsync(int itemId, int fieldId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<ReferenceSearchResult>> GetChoiceOptionsWithHttpInfoAsync(int itemId, int fieldId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// version and baselineId remain nullable selectors, the same as in GetTrackerItem.
        /// </summary>
        System.Threading.Tasks.Task<TrackerItem> GetTrackerItemAsync(int itemId, int? version = null, int? baselineId = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItem>> GetTrackerItemWithHttpInfoAsync(int itemId, int? version = null, int? baselineId = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<TrackerItemField> GetTrackerItemFieldsAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItemField>> GetTrackerItemFieldsWithHttpInfoAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<TrackerItemHistory> GetTrackerItemHistoryAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItemHistory>> GetTrackerItemHistoryWithHttpInfoAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<List<TrackerItemReview>> GetTrackerItemReviewsAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<List<TrackerItemReview>>> GetTrackerItemReviewsWithHttpInfoAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<List<WorkflowTransition>> GetTrackerItemTransitionsAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<List<WorkflowTransition>>> GetTrackerItemTransitionsWithHttpInfoAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Returns a plain Task, the async form of void, so awaiting it only signals completion.
        /// </summary>
        System.Threading.Tasks.Task LockTrackerItemAsync(int itemId, LockRequest lockRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<Object>> LockTrackerItemWithHttpInfoAsync(int itemId, LockRequest lockRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<TrackerItemChildReference> PatchChildrenOfTrackerAsync(int trackerId, string mode = null, TrackerItemChildReference trackerItemChildReference = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItemChildReference>> PatchChildrenOfTrackerWithHttpInfoAsync(int trackerId, string mode = null, TrackerItemChildReference trackerItemChildReference = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// mode is required here as well, so it precedes the optional reference and the token.
        /// </summary>
        System.Threading.Tasks.Task<TrackerItemChildReference> PatchChildrenOfTrackerItemAsync(int itemId, string mode, TrackerItemChildReference trackerItemChildReference = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItemChildReference>> PatchChildrenOfTrackerItemWithHttpInfoAsync(int itemId, string mode, TrackerItemChildReference trackerItemChildReference = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Returns the same TrackerItemReferenceSearchResult as the synchronous replace.
        /// resultPageSize stays optional.
        /// </summary>
        System.Threading.Tasks.Task<TrackerItemReferenceSearchResult> ReplaceChildrenOfTrackerAsync(int trackerId, int? resultPageSize = null, UpdateTrackerItemChildrenRequest updateTrackerItemChildrenRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItemReferenceSearchResult>> ReplaceChildrenOfTrackerWithHttpInfoAsync(int trackerId, int? resultPageSize = null, UpdateTrackerItemChildrenRequest updateTrackerItemChildrenRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<TrackerItemReferenceSearchResult> ReplaceChildrenOfTrackerItemAsync(int itemId, int? resultPageSize = null, UpdateTrackerItemChildrenRequest updateTrackerItemChildrenRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItemReferenceSearchResult>> ReplaceChildrenOfTrackerItemWithHttpInfoAsync(int itemId, int? resultPageSize = null, UpdateTrackerItemChildrenRequest updateTrackerItemChildrenRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Returns a plain Task like LockTrackerItemAsync, and takes only itemId and the token.
        /// </summary>
        System.Threading.Tasks.Task UnlockTrackerItemAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<Object>> UnlockTrackerItemWithHttpInfoAsync(int itemId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// quietMode stays nullable in the async form and comes before the body and the token.
        /// </summary>
        System.Threading.Tasks.Task<TrackerItem> UpdateCustomFieldTrackerItemAsync(int itemId, bool? quietMode = null, UpdateTrackerItemField updateTrackerItemField = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItem>> UpdateCustomFieldTrackerItemWithHttpInfoAsync(int itemId, bool? quietMode = null, UpdateTrackerItemField updateTrackerItemField = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// tableFieldId stays required, so only the body and the token can be omitted.
        /// </summary>
        System.Threading.Tasks.Task<TrackerItem> UpdateTableFieldTrackerItemAsync(int itemId, int tableFieldId, UpdateTrackerItemTableField updateTrackerItemTableField = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        System.Threading.Tasks.Task<ApiResponse<TrackerItem>> UpdateTableFieldTrackerItemWithHttpInfoAsync(int itemId, int tableFieldId, UpdateTrackerItemTableField updateTrackerItemTableField = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// As in the synchronous form, there is no parentItemId; placement uses only
        /// referenceItemId and position.
        /// </summary>
        System.Threading.Tasks.Task<TrackerItem> UpdateTrackerItemAsync(int itemId, int? referenceItemId = null, string position = null, TrackerItem trackerItem = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// This wrapped async update is the last member. It completes the pattern that gives every
        /// operation a plain form, a WithHttpInfo form and async versions of both.
        /// </summary>
        System.Threading.Tasks.Task<ApiResponse<TrackerItem>> UpdateTrackerItemWithHttpInfoAsync(int itemId, int? referenceItemId = null, string position = null, TrackerItem trackerItem = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        #endregion Asynchronous Operations
    }
}
