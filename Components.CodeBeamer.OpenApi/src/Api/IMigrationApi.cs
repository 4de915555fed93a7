using System;
using System.Threading.Tasks;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IMigrationApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Migrates attachments ids into paths
        /// </summary>
        /// <param name="attachmentMigrationRequest">Attachment ID to path translations to validate. If it is empty the migration task will be started. (optional)</param>
        /// <returns></returns>
        void MigrateAttachments (AttachmentMigrationRequest attachmentMigrationRequest = null);

        /// <summary>
        /// Migrates attachments ids into paths
        /// </summary>
        /// <param name="attachmentMigrationRequest">Attachment ID to path translations to validate. If it is empty the migration task will be started. (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> MigrateAttachmentsWithHttpInfo (AttachmentMigrationRequest attachmentMigrationRequest = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Migrates attachments ids into paths
        /// </summary>
        /// <param name="attachmentMigrationRequest">Attachment ID to path translations to validate. If it is empty the migration task will be started. (optional)</param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task MigrateAttachmentsAsync (AttachmentMigrationRequest attachmentMigrationRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Migrates attachments ids into paths
        /// </summary>
        /// <param name="attachmentMigrationRequest">Attachment ID to path translations to validate. If it is empty the migration task will be started. (optional)</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> MigrateAttachmentsWithHttpInfoAsync (AttachmentMigrationRequest attachmentMigrationRequest = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        #endregion Asynchronous Operations
    }
}
