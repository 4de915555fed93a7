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
    public interface IUserApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Get user by identifier
        /// </summary>
        /// <remarks>
        /// Get a single user by its identifier
        /// </remarks>
        /// <param name="userId"></param>
        /// <returns>User</returns>
        User GetUser(int userId);

        /// <summary>
        /// Get user by identifier
        /// </summary>
        /// <remarks>
        /// Get a single user by its identifier
        /// </remarks>
        /// <param name="userId"></param>
        /// <returns>ApiResponse of User</returns>
        ApiResponse<User> GetUserWithHttpInfo(int userId);
        /// <summary>
        /// Get user by email
        /// </summary>
        /// <remarks>
        /// Get a single user by its email
        /// </remarks>
        /// <param name="email"></param>
        /// <returns>User</returns>
        User GetUserByEmail(string email);

        /// <summary>
        /// Get user by email
        /// </summary>
        /// <remarks>
        /// Get a single user by its email
        /// </remarks>
        /// <param name="email"></param>
        /// <returns>ApiResponse of User</returns>
        ApiResponse<User> GetUserByEmailWithHttpInfo(string email);
        /// <summary>
        /// Get user by name
        /// </summary>
        /// <remarks>
        /// Get a single user by its name
        /// </remarks>
        /// <param name="name"></param>
        /// <returns>User</returns>
        User GetUserByName(string name);

        /// <summary>
        /// Get user by name
        /// </summary>
        /// <remarks>
        /// Get a single user by its name
        /// </remarks>
        /// <param name="name"></param>
        /// <returns>ApiResponse of User</returns>
        ApiResponse<User> GetUserByNameWithHttpInfo(string name);
        /// <summary>
        /// Get users
        /// </summary>
        /// <remarks>
        /// Get accessible users
        /// </remarks>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <param name="groupId">The id of the group users Should be members of. (optional)</param>
        /// <param name="queryString">A string used to filter the returned users Users that contain this string in one of their properties will be returned. (optional)</param>
        /// <returns>UserReferenceSearchResult</returns>
        UserReferenceSearchResult GetUsers(int? page = null, int? pageSize = null, int? groupId = null, string queryString = null);

        /// <summary>
        /// Get users
        /// </summary>
        /// <remarks>
        /// Get accessible users
        /// </remarks>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <param name="groupId">The id of the group users Should be members of. (optional)</param>
        /// <param name="queryString">A string used to filter the returned users Users that contain this string in one of their properties will be returned. (optional)</param>
        /// <returns>ApiResponse of UserReferenceSearchResult</returns>
        ApiResponse<UserReferenceSearchResult> GetUsersWithHttpInfo(int? page = null, int? pageSize = null, int? groupId = null, string queryString = null);
        /// <summary>
        /// Search users
        /// </summary>
        /// <remarks>
        /// Search users using filtering parameters defined in the request body.
        /// </remarks>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <param name="userFilteringRequest"> (optional)</param>
        /// <returns>UserReferenceSearchResult</returns>
        UserReferenceSearchResult SearchUsers(int? page = null, int? pageSize = null, UserFilteringRequest userFilteringRequest = null);

        /// <summary>
        /// Search users
        /// </summary>
        /// <remarks>
        /// Search users using filtering parameters defined in the request body.
        /// </remarks>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <param name="userFilteringRequest"> (optional)</param>
        /// <returns>ApiResponse of UserReferenceSearchResult</returns>
        ApiResponse<UserReferenceSearchResult> SearchUsersWithHttpInfo(int? page = null, int? pageSize = null, UserFilteringRequest userFilteringRequest = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Get user by identifier
        /// </summary>
        /// <remarks>
        /// Get a single user by its identifier
        /// </remarks>
        /// <param name="userId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of User</returns>
        System.Threading.Tasks.Task<User> GetUserAsync(int userId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get user by identifier
        /// </summary>
        /// <remarks>
        /// Get a single user by its identifier
        /// </remarks>
        /// <param name="userId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (User)</returns>
        System.Threading.Tasks.Task<ApiResponse<User>> GetUserWithHttpInfoAsync(int userId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Get user by email
        /// </summary>
        /// <remarks>
        /// Get a single user by its email
        /// </remarks>
        /// <param name="email"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of User</returns>
        System.Threading.Tasks.Task<User> GetUserByEmailAsync(string email, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get user by email
        /// </summary>
        /// <remarks>
        /// Get a single user by its email
        /// </remarks>
        /// <param name="email"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (User)</returns>
        System.Threading.Tasks.Task<ApiResponse<User>> GetUserByEmailWithHttpInfoAsync(string email, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Get user by name
        /// </summary>
        /// <remarks>
        /// Get a single user by its name
        /// </remarks>
        /// <param name="name"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of User</returns>
        System.Threading.Tasks.Task<User> GetUserByNameAsync(string name, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get user by name
        /// </summary>
        /// <remarks>
        /// Get a single user by its name
        /// </remarks>
        /// <param name="name"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (User)</returns>
        System.Threading.Tasks.Task<ApiResponse<User>> GetUserByNameWithHttpInfoAsync(string name, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Get users
        /// </summary>
        /// <remarks>
        /// Get accessible users
        /// </remarks>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <param name="groupId">The id of the group users Should be members of. (optional)</param>
        /// <param name="queryString">A string used to filter the returned users Users that contain this string in one of their properties will be returned. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of UserReferenceSearchResult</returns>
        System.Threading.Tasks.Task<UserReferenceSearchResult> GetUsersAsync(int? page = null, int? pageSize = null, int? groupId = null, string queryString = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get users
        /// </summary>
        /// <remarks>
        /// Get accessible users
        /// </remarks>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <param name="groupId">The id of the group users Should be members of. (optional)</param>
        /// <param name="queryString">A string used to filter the returned users Users that contain this string in one of their properties will be returned. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (UserReferenceSearchResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<UserReferenceSearchResult>> GetUsersWithHttpInfoAsync(int? page = null, int? pageSize = null, int? groupId = null, string queryString = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Search users
        /// </summary>
        /// <remarks>
        /// Search users using filtering parameters defined in the request body.
        /// </remarks>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <param name="userFilteringRequest"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of UserReferenceSearchResult</returns>
        System.Threading.Tasks.Task<UserReferenceSearchResult> SearchUsersAsync(int? page = null, int? pageSize = null, UserFilteringRequest userFilteringRequest = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Search users
        /// </summary>
        /// <remarks>
        /// Search users using filtering parameters defined in the request body.
        /// </remarks>
        /// <param name="page">The requested page index. (optional)</param>
        /// <param name="pageSize">The requested page size. Default value is 20, max value is 100 (optional)</param>
        /// <param name="userFilteringRequest"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (UserReferenceSearchResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<UserReferenceSearchResult>> SearchUsersWithHttpInfoAsync(int? page = null, int? pageSize = null, UserFilteringRequest userFilteringRequest = null, CancellationToken cancellationToken = default(CancellationToken));
        #endregion Asynchronous Operations
    }
}
