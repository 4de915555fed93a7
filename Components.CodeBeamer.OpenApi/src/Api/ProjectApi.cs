using System;
using System.Collections.Generic;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Projects of codebeamer
    /// </summary>
    public partial class ProjectApi : IApiAccessor
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectApi"/> class with the given configuration (Configuration.Default
        /// when null). Paths are relative to its BasePath, the server's ".../api/v3/".
        /// </summary>
        public ProjectApi(Configuration configuration = null)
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
        /// Get the projects the user can see
        /// </summary>
        public List<ProjectReference> GetProjects()
        {
            return this.Configuration.ApiClient.Execute<List<ProjectReference>>("GetProjects", ExceptionFactory, "/projects", Method.GET,
                new Dictionary<string, string>(),
                this.Configuration.ApiClient.QueryParams());
        }

        /// <summary>
        /// Get the trackers of a project
        /// </summary>
        public List<TrackerReference> GetTrackers(int projectId)
        {
            return this.Configuration.ApiClient.Execute<List<TrackerReference>>("GetTrackers", ExceptionFactory, "/projects/{projectId}/trackers", Method.GET,
                new Dictionary<string, string> { { "projectId", this.Configuration.ApiClient.ParameterToString(projectId) } },
                this.Configuration.ApiClient.QueryParams());
        }
    }
}
