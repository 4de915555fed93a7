using System;
using System.Collections.Generic;

namespace Components.CodeBeamer.OpenApi.Client
{
    /// <summary>
    /// Represents a set of configuration settings
    /// </summary>
    public class Configuration : IReadableConfiguration
    {
        /// <summary>
        /// Default creation of exceptions for a given method name and response object
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            var status = (int)response.StatusCode;
            if (status >= 400)
            {
                return new ApiException(status,
                    string.Format("Error calling {0}: {1}", methodName, response.Content),
                    response.Content);
            }
            if (status == 0)
            {
                return new ApiException(status,
                    string.Format("Error calling {0}: {1}", methodName, response.ErrorMessage), response.ErrorMessage);
            }
            return null;
        };

        /// <summary>
        /// Gets or sets the default Configuration, shared by every API object built without its own.
        /// </summary>
        public static Configuration Default { get; set; } = new Configuration();

        private ApiClient _apiClient;

        public Configuration()
        {
            ApiKey = new Dictionary<string, string>();
            ApiKeyPrefix = new Dictionary<string, string>();
            DefaultHeader = new Dictionary<string, string>();
            UserAgent = "OpenAPI-Generator/1.0.0/csharp";
            Timeout = 100000;
            TempFolderPath = System.IO.Path.GetTempPath();
        }

        /// <summary>
        /// Gets or sets the API client; it reads BasePath and the credentials from this configuration on each call.
        /// </summary>
        public virtual ApiClient ApiClient
        {
            get { return _apiClient ?? (_apiClient = new ApiClient(this)); }
            set { _apiClient = value; }
        }

        public virtual string BasePath { get; set; }

        public virtual string Username { get; set; }

        public virtual string Password { get; set; }

        public virtual string AccessToken { get; set; }

        public virtual IDictionary<string, string> ApiKey { get; set; }

        public virtual IDictionary<string, string> ApiKeyPrefix { get; set; }

        public virtual string DateTimeFormat { get; set; }

        public virtual IDictionary<string, string> DefaultHeader { get; set; }

        public virtual string TempFolderPath { get; set; }

        /// <summary>
        /// Gets or sets the HTTP timeout (milliseconds) of ApiClient.
        /// </summary>
        public virtual int Timeout { get; set; }

        public virtual string UserAgent { get; set; }

        /// <summary>
        /// Gets the API key with prefix.
        /// </summary>
        /// <param name="apiKeyIdentifier">API key identifier (authentication scheme).</param>
        /// <returns>API key with prefix.</returns>
        public string GetApiKeyWithPrefix(string apiKeyIdentifier)
        {
            ApiKey.TryGetValue(apiKeyIdentifier, out var apiKeyValue);
            if (ApiKeyPrefix.TryGetValue(apiKeyIdentifier, out var apiKeyPrefix))
                return apiKeyPrefix + " " + apiKeyValue;
            return apiKeyValue;
        }
    }
}
