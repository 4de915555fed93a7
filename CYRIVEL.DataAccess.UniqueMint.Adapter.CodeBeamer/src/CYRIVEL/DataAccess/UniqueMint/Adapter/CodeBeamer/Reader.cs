using System;
using System.Collections.Generic;
using System.Linq;
using Components.CodeBeamer.OpenApi.Api;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;
using SELDAZO.Components.CodeBeamer.OpenApi;
using CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer.IntermediateObjectFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer.OpenApi;
using CYRIVEL.DataAccess.UniqueMint.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer
{
    public class Reader : ReaderBase
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static: every instance writes the same counter, which only AddAllTrackerItems resets.
        /// </summary>
        private static int _nbTrackerItemsWhereParentCannotBeResolved = 0;
        /// <summary>
        /// Marks a missing or unusable project-field value.
        /// </summary>
        internal const int INVALID_CB_ID = -1;

        private readonly IDictionary<string, string> _id2Guid = new Dictionary<string, string>();
        private readonly CodebeamerAttachments _eaDiagramAttachments = new CodebeamerAttachments();
        private readonly List<IntermediateReference> _references = new List<IntermediateReference>();
        private Identifier _rootTrackerGuid;
        private readonly IDictionary<string, string> _eaGuidToCbIdDictionary;
        /// <summary>
        /// Static and never cleared, so obsolete GUIDs pile up across Reader instances, and the
        /// list handed out by the constructor is this shared one.
        /// </summary>
        private readonly static List<string> _eaGuidOfObsoleteItems = new ();
        private readonly IntermediateObjectFactory.IntermediateObjectFactory _converter;
        private readonly TrackerApi _trackerApi;
        private readonly TrackerItemApi _trackerItemApi;


        public Reader(CodebeamerSettings codebeamerSettings, string trackerEaGuid, ref Dictionary<string, string> eaGuidToCbIdDictionary, ref CodebeamerAttachments eaDiagramAttachments,ref List<string>eaGuidOfObsoleteItems)
        {
            _converter = new(_references);
            ModelStore = ModelStoreFactory.GetModelStore();
            _trackerApi = new TrackerApi(Configuration.Default);
            _trackerItemApi = new TrackerItemApi(Configuration.Default);
            CodebeamerAuthentication.SetAuthenticationConfiguration(codebeamerSettings);
            // Problem: cb hierarchy != EA hierarchy !
            // in EA, the tracker is a node, but in cb, we correct this hierarchy such that the tracker become a dummy root item
            // this root item has a name, a path, etc. but is a written as a tracker in cb
            // First step : we create a guid for it
            FindTopTracker(codebeamerSettings.TrackerId, trackerEaGuid);
            AddAllTrackerItems(codebeamerSettings.TrackerId, codebeamerSettings.ObsoleteItemsName);
            // Must run after both tracker and item reads: it rewrites every collected reference
            // from numeric ids to GUIDs, and the returned map is inverted to GUID to id, so it
            // only holds entries registered by then.
            eaGuidToCbIdDictionary = CreateReferences(); // <this must be done at the end (it replace the internal ids by guids)

            // "out" used for UI
            _eaGuidToCbIdDictionary = eaGuidToCbIdDictionary;
            eaDiagramAttachments = _eaDiagramAttachments;
            eaGuidOfObsoleteItems = _eaGuidOfObsoleteItems;
            _logger.Warn(string.Format(Messages.MessageStrings.Adapter_CodebeamerObsoletes_WarnMessage(), _nbTrackerItemsWhereParentCannotBeResolved));
        }

        public string EaGuidToCbId(string guid)
        {
            // Returns null when the GUID is unknown.
            _eaGuidToCbIdDictionary.TryGetValue(guid, out string cbid);
            return cbid;
        }

        public static string CreateGuid(string id)
        {
            return GuidGenerator.GetGuid(id.ToInvariantString());
        }


        public override IEnumerable<Identifier> GetRootIdentifiers()
        {
            yield return _rootTrackerGuid;
        }


        private int GetTopParentTrackerId(int trackerId)
        {

            try
            {
                // sometimes, a tracker refers to a master tracker
                if (ApiCall.Execute(() => _trackerApi.GetTrackerFields(trackerId)).Any(a => a.Name == Messages.MessageStrings.Codebeamer_ProjectsTracker_Name()))
                {
                    var masterTrackerItemId = GetIdFromProjectTracker(trackerId);
                    if (masterTrackerItemId != INVALID_CB_ID)
                    {
                        // Any null along the chain leaves the tracker id unchanged.
                        var parentTid = ApiCall.Execute(() => _trackerItemApi.GetTrackerItem(masterTrackerItemId))?.Tracker?.Id;
                        if (parentTid.HasValue)
                        {
                            _logger.Info(Messages.MessageStrings.Adapter_CodebeamerMaster_Log(), trackerId, parentTid.Value);
                            return parentTid.Value;
                        }
                    }
                }
            }
            catch (ApiException e)
            {
                _logger.Error(e);
                throw;
            }

            return trackerId;
        }

        private int GetIdFromProjectTracker(int trackerId)
        {
            var searchTrackerItemsByTracker = Messages.MessageStrings.Codebeamer_FindTrackerItemsByTracker() + trackerId.ToString() + Messages.MessageStrings.Codebeamer_FindTrackerItemsByTrackerEnd();

            var searchPage = 1;
            var treatedTrackerItems = 0;
            // Pages of 25 are scanned until one item carries a usable project id or every reported
            // item has been seen. Example: total 60 means pages 1 to 3 (25, 25, 10).
            while (true)
            {
                var trackerItemResults = ApiCall.Execute(() => _trackerItemApi.FindTrackerItems(searchTrackerItemsByTracker,orderByDescending: null, page: searchPage, pageSize: 25));
                var total = trackerItemResults.Total;
                treatedTrackerItems += trackerItemResults.Items.Count;
                foreach (var trackerItem in trackerItemResults.Items)
                {
                    int importUrlCbId = GetCbIdFromField(trackerItem);
                    if (importUrlCbId != INVALID_CB_ID)
                    {
                        return importUrlCbId;
                    }
                }
                searchPage++;
                // If a page comes back empty while total is still unmet, the count stops growing
                // and the loop keeps requesting pages.
                if (treatedTrackerItems >= total)
                {
                    break;
                }
            }
            return INVALID_CB_ID;
        }

        private void FindTopTracker(int trackerId, string existingTrackerGuid)
        {
            try
            {
                var parentTracker = ApiCall.Execute(() => _trackerApi.GetTracker(trackerId));
                if (parentTracker != null)
                {
                    // need to manage master tracker by using the "Project" field

                    trackerId = GetTopParentTrackerId(trackerId);

                    //To correct misleading hierarchy of codbeamer, a node will be added with a guid.
                    // If there is a guid, then take it
                    _rootTrackerGuid = string.IsNullOrEmpty(existingTrackerGuid) ? CreateGuidForId(trackerId) : existingTrackerGuid;
                    // Registers the root under the resolved top tracker id, which can be a master
                    // tracker rather than the requested one, so references to that id map to the
                    // root GUID.
                    _id2Guid.Add(trackerId.ToInvariantString(), _rootTrackerGuid.Id);

                    var ret = _converter.ToIntermediateObject(parentTracker, _rootTrackerGuid.Id, trackerId);
                    ModelStore.AddOrUpdate(ret);
                }
            }
            catch (ApiException e)
            {
                _logger.Error(e);
                throw;
            }
        }
        private void AddAllTrackerItems(int trackerId, string obsoleteItemsName)
        {
            var searchTrackerItemsByTracker = Messages.MessageStrings.Codebeamer_FindTrackerItemsByTracker() + trackerId.ToString() + Messages.MessageStrings.Codebeamer_FindTrackerItemsByTrackerEnd();
            try
            {
                //<get tracker items>

                var searchPage = 1;
                var treatedTrackerItems = 0;
                // The counter is static and shared by all instances, so it is reset here on every
                // read; otherwise counts from earlier reads would add up in the warning logged by
                // the constructor.
                _nbTrackerItemsWhereParentCannotBeResolved = 0; // not that static var initialiser of the class is not reset as many call to the PI can occur between two consecutive AddAllTrackerItems call

                int total;
                var myTrackerItems = new List<TrackerItem>();
                do
                {
                    var trackerItemResults = ApiCall.Execute(() => _trackerItemApi.FindTrackerItems(searchTrackerItemsByTracker, orderByDescending: null, page: searchPage, pageSize: 500));
                    total = trackerItemResults.Total; // total items of all pages (500-item pages)
                    treatedTrackerItems += trackerItemResults.Items.Count;
                    myTrackerItems.AddRange(trackerItemResults.Items);
                    searchPage++;
                } while (treatedTrackerItems < total);


                //< add and establish the link (with a guid) between trackeritem and their parent
                // note : if a trackeritem has no parent then the parent is the tracker root (in eang we add a root tracker element)
                foreach (var intermediateObject in ProcessTrackerItems(_rootTrackerGuid, myTrackerItems, _converter, _eaDiagramAttachments, _references, _id2Guid, obsoleteItemsName))
                {
                    ModelStore.AddOrUpdate(intermediateObject);
                }
                //</get tracker items>
            }
            catch (ApiException e)
            {
                _logger.Error(e);
                throw;
            }
        }

        public static List<IIntermediateObject> ProcessTrackerItems(Identifier rootTrackerGuid,List<TrackerItem> trackerItems, IntermediateObjectFactory.IntermediateObjectFactory converter, CodebeamerAttachments eaDiagramAttachments, List<IntermediateReference> references, IDictionary<string, string> id2Guid,string obsoleteItemsName)
        {
            List<IIntermediateObject> iObjects = new();
            foreach (var item in trackerItems)
            {
                var ret = converter.ToIntermediateObject(item, eaDiagramAttachments, id2Guid);

                //To correct misleading hierarchy of codebeamer, a node will be added with a guid.
                var parentGuid = rootTrackerGuid;

                // Items with no parent, or parent id 0, stay attached to the root tracker node.
                if (item.Parent != null && item.Parent.Id != 0)
                {
                    // The parent is looked up only in this tracker's loaded items; a parent
                    // outside them leaves the item under the root and is only counted.
                    var parentItem = trackerItems.FirstOrDefault(i => i.Id == item.Parent.Id);
                    if (parentItem != null)
                    {
                        int cbIdFromAttribute = GetCbIdFromField(parentItem);
                        // A parent carrying a numeric value in the project field is referenced by
                        // that id rather than its own, so items point to the master tracker item;
                        // CreateReferences later turns the id into a GUID.
                        parentGuid = Identifier.Create((cbIdFromAttribute != INVALID_CB_ID ? cbIdFromAttribute : parentItem.Id).ToInvariantString());
                    }
                    else
                    // just count it, a warning is logged at the end as the change is propagated in the trackeritem converter 
                    // anyway we just consider as an orphan (if the master tracker item is requested, the parent become the related tracker.
                    {
                        _nbTrackerItemsWhereParentCannotBeResolved++;
                    }
                }

                // if the parentName == "Obsoletes" then record its guid to not generate a diagram
                if (string.Equals(item.Parent?.Name, obsoleteItemsName, StringComparison.InvariantCultureIgnoreCase))
                {
                    _eaGuidOfObsoleteItems.Add(ret.Identifier.Id);
                }

                var r = new IntermediateReference(ret.Identifier, parentGuid, Messages.MessageStrings.CodebeamerRefGroupName());
                references.Add(r);

                iObjects.Add(ret);
            }
            return iObjects;
        }

        private Dictionary<string, string> CreateReferences()
        {
            foreach (var r in _references)
            {
                ModelStore.AddReference(new IntermediateReference(GetGuidById(r.Source), GetGuidById(r.Target), r.GroupName));
            }

            // new dictionnary with "real" guids of CB
            return _id2Guid.ToDictionary(p => p.Value, p => p.Key);

            Identifier GetGuidById(Identifier id)
            {
                var ret = id;

                // this test is mandatory: the id can be the well known guid for the root tracker node
                if (int.TryParse(id.Id, out var intId))
                {
                    // the child can reference a not yet handled trackeritem
                    if (!_id2Guid.TryGetValue(id.Id, out var guid))
                    {
                        guid = ComputeGuidById(intId);
                        _id2Guid.Add(id.Id, guid);
                    }

                    ret = Identifier.Create(guid);
                }

                return ret;
            }
        }
        internal static int GetCbIdFromField(TrackerItem item)
        {
            var iFieldValue = item?.CustomFields?.FirstOrDefault(f => f.Name == Messages.MessageStrings.Codebeamer_ProjectsTracker_Name());

            // Only a text field holding an integer counts; any other field type, or unparsable
            // text, gives INVALID_CB_ID.
            if (iFieldValue is TextFieldValue tfv && int.TryParse(tfv.Value, out var ret))
            {
                return ret;
            }
            return INVALID_CB_ID;
        }
        internal static string CreateGuidForId(int id)
        {
            return CreateGuid(id.ToInvariantString());
        }

        internal static string GetTextFieldValue(TrackerItem item)
        {
            TextFieldValue idField = item?.CustomFields?.FirstOrDefault(f => f.Name == Messages.MessageStrings.Codebeamer_PublicId_Name()) as TextFieldValue;
            return idField?.Value;
        }

        private string ComputeGuidById(int id)
        {
            try
            {
                // Prefers the public id stored on the item itself, and falls back to a GUID
                // derived from the numeric id when that field is missing, so the same id always
                // maps to the same GUID.
                return GetTextFieldValue(ApiCall.Execute(() => _trackerItemApi.GetTrackerItem(id))) ?? CreateGuidForId(id);
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw;
            }
        }
    }
}
