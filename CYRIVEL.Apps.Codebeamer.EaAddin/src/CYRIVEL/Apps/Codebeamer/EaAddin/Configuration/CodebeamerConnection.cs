using System;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Configuration
{
    /// <summary>
    /// codebeamer connection details of the active server
    /// </summary>
    public class CodebeamerConnection
    {
        /// <summary>
        /// The url of codebeamer model management web service
        /// </summary>
        public string ApiUrl { get; }

        /// <summary>
        /// The url of the codebeamer server
        /// </summary>
        public string WebUrl { get; }

        /// <summary>
        /// Use OpenIdConnect for simplified authentication
        /// </summary>
        public bool UseOpenIdConnect { get; set; }

        /// <summary>
        /// Credentials for model management web service
        /// </summary>
        public UserCredentials Credentials { get; set; } = new UserCredentials();

        /// <summary>
        /// Authentication for model management web service through OpenID Connect
        /// </summary>
        public AccessToken AccessToken { get; } = new AccessToken();

        public CodebeamerConnection(string url, UserCredentials credentials)
        {
            ApiUrl = TransformToGrpcApiUrl(url);
            WebUrl = url;
            // Copies the credentials, so later changes to the caller's object do not affect this
            // connection. A null credentials argument throws.
            Credentials = new UserCredentials() { Username = credentials.Username, Password = credentials.Password };
            UseOpenIdConnect = false;
        }

        public CodebeamerConnection(string url, AccessToken accessToken)
        {
            ApiUrl = TransformToGrpcApiUrl(url);
            WebUrl = url;
            // Replaces the default token, so a null argument leaves this property null.
            AccessToken = accessToken;
            UseOpenIdConnect = true;
        }

        private string TransformToGrpcApiUrl(string url)
        {
            // when we had no slash as last char, 
            // 'Grpc.Core.RpcException: Status(StatusCode=Internal, Detail="No mapping for HTTP OPTIONS )api/v3/svc/ProjectModelService"'
            if (!string.IsNullOrWhiteSpace(url) && !url.EndsWith(@"/api/v3/", StringComparison.CurrentCultureIgnoreCase))
            {
                return url + @"/api/v3/";
            }
            else
            {
                return url;
            }
        }
    }
}
