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
    public interface IDeploymentApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Through this api imports can be sent to codeBeamer. This import will be executed the same way the sync task does it. The payload will be filtered and placed in the proper queue if such is defined.
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="imports"></param>
        /// <returns></returns>
        void UploadDeployment (System.IO.Stream imports);

        /// <summary>
        /// Through this api imports can be sent to codeBeamer. This import will be executed the same way the sync task does it. The payload will be filtered and placed in the proper queue if such is defined.
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="imports"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<object> UploadDeploymentWithHttpInfo (System.IO.Stream imports);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Through this api imports can be sent to codeBeamer. This import will be executed the same way the sync task does it. The payload will be filtered and placed in the proper queue if such is defined.
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="imports"></param>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task UploadDeploymentAsync (System.IO.Stream imports, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <summary>
        /// Through this api imports can be sent to codeBeamer. This import will be executed the same way the sync task does it. The payload will be filtered and placed in the proper queue if such is defined.
        /// </summary>
        /// <exception cref="Components.CodeBeamer.OpenApi.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="imports"></param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<object>> UploadDeploymentWithHttpInfoAsync (System.IO.Stream imports, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        #endregion Asynchronous Operations
    }
}
