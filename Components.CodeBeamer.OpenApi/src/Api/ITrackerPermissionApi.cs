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
    public interface ITrackerPermissionApi : IApiAccessor
    {
        #region Synchronous Operations

        /// <summary>
        /// Get permission by identifier
        /// </summary>
        /// <remarks>
        /// Gets a specified permission.
        /// </remarks>
        /// <param name="trackerPermissionId"></param>
        /// <returns>TrackerPermission</returns>
        TrackerPermission GetTrackerPermission(int trackerPermissionId);

        /// <summary>
        /// Get permission by identifier
        /// </summary>
        /// <remarks>
        /// Gets a specified permission.
        /// </remarks>
        /// <param name="trackerPermissionId"></param>
        /// <returns>ApiResponse of TrackerPermission</returns>
        ApiResponse<TrackerPermission> GetTrackerPermissionWithHttpInfo(int trackerPermissionId);
        /// <summary>
        /// Gets all available permissions
        /// </summary>
        /// <remarks>
        /// Gets all available permission types.
        /// </remarks>
        /// <returns>List<TrackerPermissionReference></returns>
        List<TrackerPermissionReference> GetTrackerPermissions();

        /// <summary>
        /// Gets all available permissions
        /// </summary>
        /// <remarks>
        /// Gets all available permission types.
        /// </remarks>
        /// <returns>ApiResponse of List&lt;TrackerPermissionReference&gt;</returns>
        ApiResponse<List<TrackerPermissionReference>> GetTrackerPermissionsWithHttpInfo();
        /// <summary>
        /// Retrieve roles
        /// </summary>
        /// <remarks>
        /// Returns roles and their permissions.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="userId">Allows limiting the roles and their permission to the ones the given user has. (optional)</param>
        /// <param name="roleId">Allows limiting the roles and their permission to the one the given role has. (optional)</param>
        /// <returns>List<RoleWithPermissions></returns>
        List<RoleWithPermissions> GetTrackerPermissionsWithRoles(int trackerId, int? userId = null, int? roleId = null);

        /// <summary>
        /// Retrieve roles
        /// </summary>
        /// <remarks>
        /// Returns roles and their permissions.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="userId">Allows limiting the roles and their permission to the ones the given user has. (optional)</param>
        /// <param name="roleId">Allows limiting the roles and their permission to the one the given role has. (optional)</param>
        /// <returns>ApiResponse of List&lt;RoleWithPermissions&gt;</returns>
        ApiResponse<List<RoleWithPermissions>> GetTrackerPermissionsWithRolesWithHttpInfo(int trackerId, int? userId = null, int? roleId = null);
        /// <summary>
        /// Removes the specified role from the specified tracker
        /// </summary>
        /// <remarks>
        /// Removes the specified role from the specified tracker.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="roleId"></param>
        /// <returns></returns>
        void RemovePermissions(int trackerId, int roleId);

        /// <summary>
        /// Removes the specified role from the specified tracker
        /// </summary>
        /// <remarks>
        /// Removes the specified role from the specified tracker.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="roleId"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> RemovePermissionsWithHttpInfo(int trackerId, int roleId);
        /// <summary>
        /// Update permissions
        /// </summary>
        /// <remarks>
        /// Updates the specified role with the specified permission.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="roleId"></param>
        /// <param name="permissionIdsRequest"> (optional)</param>
        /// <returns>List<RoleWithPermissions></returns>
        List<RoleWithPermissions> UpdatePermission(int trackerId, int roleId, PermissionIdsRequest permissionIdsRequest = null);

        /// <summary>
        /// Update permissions
        /// </summary>
        /// <remarks>
        /// Updates the specified role with the specified permission.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="roleId"></param>
        /// <param name="permissionIdsRequest"> (optional)</param>
        /// <returns>ApiResponse of List&lt;RoleWithPermissions&gt;</returns>
        ApiResponse<List<RoleWithPermissions>> UpdatePermissionWithHttpInfo(int trackerId, int roleId, PermissionIdsRequest permissionIdsRequest = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations

        /// <summary>
        /// Get permission by identifier
        /// </summary>
        /// <remarks>
        /// Gets a specified permission.
        /// </remarks>
        /// <param name="trackerPermissionId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of TrackerPermission</returns>
        System.Threading.Tasks.Task<TrackerPermission> GetTrackerPermissionAsync(int trackerPermissionId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get permission by identifier
        /// </summary>
        /// <remarks>
        /// Gets a specified permission.
        /// </remarks>
        /// <param name="trackerPermissionId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (TrackerPermission)</returns>
        System.Threading.Tasks.Task<ApiResponse<TrackerPermission>> GetTrackerPermissionWithHttpInfoAsync(int trackerPermissionId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Gets all available permissions
        /// </summary>
        /// <remarks>
        /// Gets all available permission types.
        /// </remarks>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;TrackerPermissionReference&gt;</returns>
        System.Threading.Tasks.Task<List<TrackerPermissionReference>> GetTrackerPermissionsAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets all available permissions
        /// </summary>
        /// <remarks>
        /// Gets all available permission types.
        /// </remarks>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;TrackerPermissionReference&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<TrackerPermissionReference>>> GetTrackerPermissionsWithHttpInfoAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Retrieve roles
        /// </summary>
        /// <remarks>
        /// Returns roles and their permissions.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="userId">Allows limiting the roles and their permission to the ones the given user has. (optional)</param>
        /// <param name="roleId">Allows limiting the roles and their permission to the one the given role has. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;RoleWithPermissions&gt;</returns>
        System.Threading.Tasks.Task<List<RoleWithPermissions>> GetTrackerPermissionsWithRolesAsync(int trackerId, int? userId = null, int? roleId = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieve roles
        /// </summary>
        /// <remarks>
        /// Returns roles and their permissions.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="userId">Allows limiting the roles and their permission to the ones the given user has. (optional)</param>
        /// <param name="roleId">Allows limiting the roles and their permission to the one the given role has. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;RoleWithPermissions&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<RoleWithPermissions>>> GetTrackerPermissionsWithRolesWithHttpInfoAsync(int trackerId, int? userId = null, int? roleId = null, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Removes the specified role from the specified tracker
        /// </summary>
        /// <remarks>
        /// Removes the specified role from the specified tracker.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="roleId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task RemovePermissionsAsync(int trackerId, int roleId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Removes the specified role from the specified tracker
        /// </summary>
        /// <remarks>
        /// Removes the specified role from the specified tracker.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="roleId"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> RemovePermissionsWithHttpInfoAsync(int trackerId, int roleId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Update permissions
        /// </summary>
        /// <remarks>
        /// Updates the specified role with the specified permission.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="roleId"></param>
        /// <param name="permissionIdsRequest"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;RoleWithPermissions&gt;</returns>
        System.Threading.Tasks.Task<List<RoleWithPermissions>> UpdatePermissionAsync(int trackerId, int roleId, PermissionIdsRequest permissionIdsRequest = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Update permissions
        /// </summary>
        /// <remarks>
        /// Updates the specified role with the specified permission.
        /// </remarks>
        /// <param name="trackerId"></param>
        /// <param name="roleId"></param>
        /// <param name="permissionIdsRequest"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (List&lt;RoleWithPermissions&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<RoleWithPermissions>>> UpdatePermissionWithHttpInfoAsync(int trackerId, int roleId, PermissionIdsRequest permissionIdsRequest = null, CancellationToken cancellationToken = default(CancellationToken));
        #endregion Asynchronous Operations
    }
}
