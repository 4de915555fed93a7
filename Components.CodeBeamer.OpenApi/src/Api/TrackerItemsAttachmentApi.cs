using System;
using System.Collections.Generic;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;
using FileParameter = Components.CodeBeamer.OpenApi.Client.FileParameter;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Attachments of tracker items
    /// </summary>
    public partial class TrackerItemsAttachmentApi : IApiAccessor
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TrackerItemsAttachmentApi"/> class with the given configuration (Configuration.Default
        /// when null). Paths are relative to its BasePath, the server's ".../api/v3/".
        /// </summary>
        public TrackerItemsAttachmentApi(Configuration configuration = null)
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
        /// Upload an attachment to a tracker item (multipart part "attachments")
        /// </summary>
        public List<Attachment> UpdloadTrackerItemAttachment(int itemId, System.IO.Stream attachments = null)
        {
            var localVarFileParams = new Dictionary<string, FileParameter>();
            if (attachments != null)
                localVarFileParams.Add("attachments", this.Configuration.ApiClient.ParameterToFile("attachments", attachments));
            return this.Configuration.ApiClient.Execute<List<Attachment>>("UpdloadTrackerItemAttachment", ExceptionFactory, "/items/{itemId}/attachments", Method.POST,
                new Dictionary<string, string> { { "itemId", this.Configuration.ApiClient.ParameterToString(itemId) } },
                this.Configuration.ApiClient.QueryParams(), null, localVarFileParams);
        }
    }
}
