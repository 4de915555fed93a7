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
    public interface IGroupApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Gets a user group with a given ID.
        /// </summary>
        /// <param name="groupId">Group ID</param>
        /// <returns>UserGroup</returns>
        UserGroup GetGroup (int groupId);

        /// <summary>
        /// Gets a user group with a given ID.
        /// </summary>
        /// <param name="groupId">Group ID</param>
        /// <returns>ApiResponse of UserGroup</returns>
        ApiResponse<UserGroup> GetGroupWithHttpInfo (int groupId);
        /// <summary>
        /// Gets a paginated list of references to members by user group ID.
        /// </summary>
        /// <param name="groupId">Group ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>UserReferenceSearchResult</returns>
        UserReferenceSearchResult GetGroupMembers (int groupId, int? page = null, int? pageSize = null);

        /// <summary>
        /// Gets a paginated list of references to members by user group ID.
        /// </summary>
        /// <param name="groupId">Group ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>ApiResponse of UserReferenceSearchResult</returns>
        ApiResponse<UserReferenceSearchResult> GetGroupMembersWithHttpInfo (int groupId, int? page = null, int? pageSize = null);
        /// <summary>
        /// Gets a list all userign groups.
        /// </summary>
        /// <returns>List&lt;UserGroupReference&gt;</returns>
        List<UserGroupReference> GetGroups ();

        /// <summary>
        /// Gets a list all userign groups.
        /// </summary>
        /// <returns>ApiResponse of List&lt;UserGroupReference&gt;</returns>
        ApiResponse<List<UserGroupReference>> GetGroupsWithHttpInfo ();
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Gets a user group with a given ID.
        /// </summary>
        /// <param name="groupId">Group ID</param>
        /// <returns>Task of UserGroup</returns>
        System.Threading.Tasks.Task<UserGroup> GetGroupAsync (int groupId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets a user group with a given ID.
        /// </summary>
        /// <param name="groupId">Group ID</param>
        /// <returns>Task of ApiResponse (UserGroup)</returns>
        System.Threading.Tasks.Task<ApiResponse<UserGroup>> GetGroupWithHttpInfoAsync (int groupId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets a paginated list of references to members by user group ID.
        /// </summary>
        /// <param name="groupId">Group ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>Task of UserReferenceSearchResult</returns>
        System.Threading.Tasks.Task<UserReferenceSearchResult> GetGroupMembersAsync (int groupId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets a paginated list of references to members by user group ID.
        /// </summary>
        /// <param name="groupId">Group ID</param>
        /// <param name="page">The page number (optional, default to 1)</param>
        /// <param name="pageSize">The page size (optional, default to 25)</param>
        /// <returns>Task of ApiResponse (UserReferenceSearchResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<UserReferenceSearchResult>> GetGroupMembersWithHttpInfoAsync (int groupId, int? page = null, int? pageSize = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        /// <summary>
        /// Gets a list all userign groups.
        /// </summary>
        /// <returns>Task of List&lt;UserGroupReference&gt;</returns>
        System.Threading.Tasks.Task<List<UserGroupReference>> GetGroupsAsync (System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Gets a list all userign groups.
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;UserGroupReference&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<UserGroupReference>>> GetGroupsWithHttpInfoAsync (System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        #endregion Asynchronous Operations
    }
}
