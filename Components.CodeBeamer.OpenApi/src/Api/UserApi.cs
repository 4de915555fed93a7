using System;
using System.Collections.Generic;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Users of codebeamer
    /// </summary>
    public partial class UserApi : IApiAccessor
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserApi"/> class with the given configuration (Configuration.Default
        /// when null). Paths are relative to its BasePath, the server's ".../api/v3/".
        /// </summary>
        public UserApi(Configuration configuration = null)
        {
            this.Configuration = configuration ?? Configuration.Default;
            ExceptionFactory = Configuration.DefaultExceptionFactory;
        }

        public Configuration Configuration { get; set; }

        public String GetBasePath()
        {
            return this.Configuration.BasePath;
        }

        public ExceptionFactory ExceptionFactory
        {
            get { return _exceptionFactory; }
            set { _exceptionFactory = value; }
        }

        /// <summary>
        /// Get a single user by its name
        /// </summary>
        public User GetUserByName(string name)
        {
            if (name == null)
                throw new ApiException(400, "Missing required parameter 'name' when calling UserApi->GetUserByName");
            return this.Configuration.ApiClient.Execute<User>("GetUserByName", ExceptionFactory, "/users/findByName", Method.GET,
                new Dictionary<string, string>(),
                this.Configuration.ApiClient.QueryParams(("name", name)));
        }
    }
}
