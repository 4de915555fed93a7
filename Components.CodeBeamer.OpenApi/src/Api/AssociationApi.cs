using System;
using System.Collections.Generic;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Associations of codebeamer
    /// </summary>
    public partial class AssociationApi : IApiAccessor
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssociationApi"/> class with the given configuration (Configuration.Default
        /// when null). Paths are relative to its BasePath, the server's ".../api/v3/".
        /// </summary>
        public AssociationApi(Configuration configuration = null)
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
        /// Create an association
        /// </summary>
        public Association CreateAssociation(Association association = null)
        {
            return this.Configuration.ApiClient.Execute<Association>("CreateAssociation", ExceptionFactory, "/associations", Method.POST,
                new Dictionary<string, string>(),
                this.Configuration.ApiClient.QueryParams(), association);
        }
    }
}
