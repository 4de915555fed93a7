using System;
using System.Collections.Generic;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Trackers of codebeamer
    /// </summary>
    public partial class TrackerApi : IApiAccessor
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TrackerApi"/> class with the given configuration (Configuration.Default
        /// when null). Paths are relative to its BasePath, the server's ".../api/v3/".
        /// </summary>
        public TrackerApi(Configuration configuration = null)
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
        /// Get a tracker
        /// </summary>
        public Tracker GetTracker(int trackerId)
        {
            return this.Configuration.ApiClient.Execute<Tracker>("GetTracker", ExceptionFactory, "/trackers/{trackerId}", Method.GET,
                new Dictionary<string, string> { { "trackerId", this.Configuration.ApiClient.ParameterToString(trackerId) } },
                this.Configuration.ApiClient.QueryParams());
        }

        /// <summary>
        /// Get the fields of a tracker
        /// </summary>
        public List<FieldReference> GetTrackerFields(int trackerId)
        {
            return this.Configuration.ApiClient.Execute<List<FieldReference>>("GetTrackerFields", ExceptionFactory, "/trackers/{trackerId}/fields", Method.GET,
                new Dictionary<string, string> { { "trackerId", this.Configuration.ApiClient.ParameterToString(trackerId) } },
                this.Configuration.ApiClient.QueryParams());
        }

        /// <summary>
        /// Get the schema of a tracker: the definitions of its fields
        /// </summary>
        public List<AbstractField> GetTrackerSchema(int trackerId)
        {
            return this.Configuration.ApiClient.Execute<List<AbstractField>>("GetTrackerSchema", ExceptionFactory, "/trackers/{trackerId}/schema", Method.GET,
                new Dictionary<string, string> { { "trackerId", this.Configuration.ApiClient.ParameterToString(trackerId) } },
                this.Configuration.ApiClient.QueryParams());
        }
    }
}
