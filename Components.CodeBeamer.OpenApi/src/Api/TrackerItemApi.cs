using System;
using System.Collections.Generic;
using RestSharp;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.Api
{
    /// <summary>
    /// Tracker items of codebeamer
    /// </summary>
    public partial class TrackerItemApi : IApiAccessor
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TrackerItemApi"/> class with the given configuration (Configuration.Default
        /// when null). Paths are relative to its BasePath, the server's ".../api/v3/".
        /// </summary>
        public TrackerItemApi(Configuration configuration = null)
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
        /// Move a tracker item to the end of the root level of a tracker
        /// </summary>
        public TrackerItemChildReference AddChildToTracker(int trackerId, TrackerItemRevision trackerItemRevision = null)
        {
            return this.Configuration.ApiClient.Execute<TrackerItemChildReference>("AddChildToTracker", ExceptionFactory, "/trackers/{trackerId}/children", Method.POST,
                new Dictionary<string, string> { { "trackerId", this.Configuration.ApiClient.ParameterToString(trackerId) } },
                this.Configuration.ApiClient.QueryParams(), trackerItemRevision);
        }

        /// <summary>
        /// Move a tracker item to the end of the children of another tracker item
        /// </summary>
        public TrackerItemChildReference AddChildToTrackerItem(int itemId, TrackerItemRevision trackerItemRevision = null)
        {
            return this.Configuration.ApiClient.Execute<TrackerItemChildReference>("AddChildToTrackerItem", ExceptionFactory, "/items/{itemId}/children", Method.POST,
                new Dictionary<string, string> { { "itemId", this.Configuration.ApiClient.ParameterToString(itemId) } },
                this.Configuration.ApiClient.QueryParams(), trackerItemRevision);
        }

        /// <summary>
        /// Create a tracker item in a tracker, under the given parent item or at the root
        /// </summary>
        public TrackerItem CreateTrackerItem(int trackerId, int? parentItemId = null, int? referenceItemId = null, string position = null, TrackerItem trackerItem = null)
        {
            return this.Configuration.ApiClient.Execute<TrackerItem>("CreateTrackerItem", ExceptionFactory, "/trackers/{trackerId}/items", Method.POST,
                new Dictionary<string, string> { { "trackerId", this.Configuration.ApiClient.ParameterToString(trackerId) } },
                this.Configuration.ApiClient.QueryParams(("parentItemId", parentItemId), ("referenceItemId", referenceItemId), ("position", position)), trackerItem);
        }

        /// <summary>
        /// Get the children of a tracker item, in their order
        /// </summary>
        public TrackerItemReferenceSearchResult FindTrackerItemChildren(int itemId, int? page = null, int? pageSize = null)
        {
            return this.Configuration.ApiClient.Execute<TrackerItemReferenceSearchResult>("FindTrackerItemChildren", ExceptionFactory, "/items/{itemId}/children", Method.GET,
                new Dictionary<string, string> { { "itemId", this.Configuration.ApiClient.ParameterToString(itemId) } },
                this.Configuration.ApiClient.QueryParams(("page", page), ("pageSize", pageSize)));
        }

        /// <summary>
        /// Get the tracker items found by a cbQL query, one page at a time
        /// </summary>
        public TrackerItemSearchResult FindTrackerItems(string queryString, int? baselineId = null, bool? orderByDescending = null, int? page = null, int? pageSize = null)
        {
            if (queryString == null)
                throw new ApiException(400, "Missing required parameter 'queryString' when calling TrackerItemApi->FindTrackerItems");
            return this.Configuration.ApiClient.Execute<TrackerItemSearchResult>("FindTrackerItems", ExceptionFactory, "/items/query", Method.GET,
                new Dictionary<string, string>(),
                this.Configuration.ApiClient.QueryParams(("queryString", queryString), ("baselineId", baselineId), ("orderByDescending", orderByDescending), ("page", page), ("pageSize", pageSize)));
        }

        /// <summary>
        /// Get a tracker item
        /// </summary>
        public TrackerItem GetTrackerItem(int itemId, int? version = null, int? baselineId = null)
        {
            return this.Configuration.ApiClient.Execute<TrackerItem>("GetTrackerItem", ExceptionFactory, "/items/{itemId}", Method.GET,
                new Dictionary<string, string> { { "itemId", this.Configuration.ApiClient.ParameterToString(itemId) } },
                this.Configuration.ApiClient.QueryParams(("version", version), ("baselineId", baselineId)));
        }

        /// <summary>
        /// Set the children of a tracker item in the given order
        /// </summary>
        public TrackerItemReferenceSearchResult ReplaceChildrenOfTrackerItem(int itemId, int? resultPageSize = null, UpdateTrackerItemChildrenRequest updateTrackerItemChildrenRequest = null)
        {
            return this.Configuration.ApiClient.Execute<TrackerItemReferenceSearchResult>("ReplaceChildrenOfTrackerItem", ExceptionFactory, "/items/{itemId}/children", Method.PUT,
                new Dictionary<string, string> { { "itemId", this.Configuration.ApiClient.ParameterToString(itemId) } },
                this.Configuration.ApiClient.QueryParams(("resultPageSize", resultPageSize)), updateTrackerItemChildrenRequest);
        }

        /// <summary>
        /// Update fields of a tracker item
        /// </summary>
        public TrackerItem UpdateCustomFieldTrackerItem(int itemId, bool? quietMode = null, UpdateTrackerItemField updateTrackerItemField = null)
        {
            return this.Configuration.ApiClient.Execute<TrackerItem>("UpdateCustomFieldTrackerItem", ExceptionFactory, "/items/{itemId}/fields", Method.PUT,
                new Dictionary<string, string> { { "itemId", this.Configuration.ApiClient.ParameterToString(itemId) } },
                this.Configuration.ApiClient.QueryParams(("quietMode", quietMode)), updateTrackerItemField);
        }
    }
}
