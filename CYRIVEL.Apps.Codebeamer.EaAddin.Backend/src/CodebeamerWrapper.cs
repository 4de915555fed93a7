/*
 * Two-way synchronization between an EA tracker package and a codebeamer tracker, held in an
 * intermediate MyUml repository. LoadModel reads the tracker through the codebeamer Reader, which
 * fills the id maps, the diagram attachment markup and the obsolete GUIDs by ref, and builds the
 * Writer. TakeChangesFrom then builds a writable view from the EA model on top of the loaded
 * revision and does a dry-run Save to count tasks. It can also classify diagrams as created,
 * updated, deleted or ignored, and a later Save writes for real. LoadModel must run before any
 * other method, and ClearModel drops the repository and view.
 */
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.ManualConstants;

using CYRIVEL.DataAccess.UniqueMint;
using CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaProfile;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Converter.CodeBeamer;
using CYRIVEL.DataAccess.UniqueMint.Converter.Configuration;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;

using NLog;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Backend
{
    /// <summary>
    /// Holds one loaded codebeamer tracker model and the state needed to write EA changes back.
    /// Save, TakeChangesFrom and the diagram methods use the repository, view, facade and
    /// dictionaries that LoadModel sets, so they need LoadModel first and again after ClearModel.
    /// </summary>
    class CodebeamerWrapper
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Name looked up case-insensitively among all descendants of the root objects. The first
        /// match becomes the obsolete-items element whose GUID is kept in _obsoleteItemsObjectId.
        /// </summary>
        private const string OBSOLETE_ITEMS_NAME = "Obsolete Items";
        private readonly CodebeamerSettings _codebeamerSettings;
        private readonly string _mapping;
        private readonly string _connectionStringOfRelatedEaModel;
        private readonly string _trackerPackageGuid;
        /// <summary>
        /// Set by GetWriterSettingsObject. An empty string means no obsolete-items element was
        /// found: GetDiagramChanges then reports would-be deletions as ignored, and
        /// GetViewForWritingHack does not exclude any subtree.
        /// </summary>
        private string _obsoleteItemsObjectId;
        private Writer _writeAdapter;
        /// <summary>
        /// Written by Save(bool) just before the repository save and returned by
        /// ConfirmChangesHandler during it, so false turns the save into a counting dry run.
        /// </summary>
        private bool _saveEnabled;
        /// <summary>
        /// These three counts hold the task counts from the most recent ConfirmChangesHandler call,
        /// and TakeChangesFrom copies them out after its dry run.
        /// </summary>
        private int _updateCount;
        private int _createCount;
        private int _deleteCount;
        private IIntermediateRepository _repository;
        private IModelView _modelView;
        /// <summary>
        /// Keyed by EA GUID when the codebeamer id has a mapping, otherwise by the codebeamer id as
        /// an invariant string. GetDiagramChanges parses the markup values.
        /// </summary>
        private Dictionary<string, CodebeamerAttachment> _attachmentDictionary;
        /// <summary>
        /// Inverse of _eaGuidToCbIdDictionary, built in LoadModel. ToDictionary throws
        /// ArgumentException if two GUIDs map to the same codebeamer id.
        /// </summary>
        private Dictionary<string, string> _cbToEaIdDictionary;
        private Dictionary<string, string> _eaGuidToCbIdDictionary;
        /// <summary>
        /// GUIDs reported by the Reader as obsolete. GetDiagramChanges removes them from the
        /// deleted-diagram list.
        /// </summary>
        private List<string> _eaGuidOfObsoleteItems;
        /// <summary>
        /// Distinct MyUml property values from all mapping rules. GetDiagrams keeps only diagrams
        /// whose owner's UML type name appears here. It stays unset when the mapping cannot be
        /// deserialized.
        /// </summary>
        private readonly List<string> _umlTypesInMappingFile;
        private readonly bool _writeNavigationLinks;
        private readonly string _diagramImagesFolderPath;
        /// <summary>
        /// When the last tag read is one of these names, DescriptionToHtml copies characters
        /// unchanged instead of converting tabs and newlines.
        /// </summary>
        private static readonly List<string> _tags = new List<string> { "ul", "ol", "li" };
        public const string DESCRIPTIONTOHTML_ERROR = "Error while parsing description";
        /// <summary>
        /// Revision of the view built by TakeChangesFrom. Save writes the difference from the
        /// loaded revision to this one.
        /// </summary>
        internal ObjectId Changed { get; private set; }
        /// <summary>
        /// Same revision as Changed after FilterTagsAndProps has reduced it to imported properties
        /// and tags.
        /// </summary>
        internal ObjectId ChangedOnlyImportedData { get; private set; }
        /// <summary>
        /// Read from the loaded view on every access, unlike OriginalOnlyImportedData, which
        /// LoadModel stores once.
        /// </summary>
        internal ObjectId Original
        {
            get { return _modelView.CurrentRevision; }
        }

        internal ObjectId OriginalOnlyImportedData { get; private set; }


        public IIntermediateRepository Repository
        {
            get { return _repository; }
        }

        public IUniqueMintFactory Facade { get; private set; }

        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Ids without a mapping are turned into a GUID by Reader.CreateGuid instead of failing, so
        /// every codebeamer id yields some GUID.
        /// </summary>
        public string CbIdToEaGuid(string cbId)
        {
            if (!_cbToEaIdDictionary.TryGetValue(cbId, out string value))
            {
                return Reader.CreateGuid(cbId);
            }

            return value;
        }

        /// <summary>
        /// Callers must handle null, which comes back for every GUID the Reader did not map.
        /// </summary>
        public string EaGuidToCbId(string eaGuid)
        {
            if (!_eaGuidToCbIdDictionary.TryGetValue(eaGuid, out string value))
            {
                return null; //Primitive types do not have a CodeBeamer ID
            }

            return value;
        }

        /// <summary>
        /// Runs once before the type is first used. The |= adds Tls12 while keeping any protocols
        /// already enabled.
        /// </summary>
        static CodebeamerWrapper()
        {
            // Workaround because Framework 4.6.1 is not able to use Tls 1.1 or higher even if it's configured in the app.config
            // Triggers WebExceptions like: The request was aborted: Could not create SSL/TLS secure channel.
            // Microsoft: "The .NET Framework application { } should be updated to explicitly request Tls1.2 in the System.Net.ServicePointManager.SecurityProtocol property."
            // This is no problem in .NET Framework 4.7+
            // see https://go.microsoft.com/fwlink/?linkid=2147098 for details.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Stores the settings for LoadModel. The mapping text itself is kept and handed to both
        /// converters, and it is parsed here only to collect the UML types. A mapping that fails to
        /// deserialize is logged as a warning and does not stop construction.
        /// </summary>
        public CodebeamerWrapper(CodebeamerSettings codebeamerSettings, string mapping, string connectionStringOfRelatedEaModel, string eaTrackerPackageGuid, string diagramImagesFolderPath, bool writeNavigationLinks = true)
        {
            _codebeamerSettings = codebeamerSettings;
            _mapping = mapping;
            _connectionStringOfRelatedEaModel = connectionStringOfRelatedEaModel;
            _trackerPackageGuid = eaTrackerPackageGuid;
            _writeNavigationLinks = writeNavigationLinks;
            _diagramImagesFolderPath = diagramImagesFolderPath;

            try
            {
                var serializableMap = Map.Deserialize(_mapping);
                //get all umlTypes from mapping file
                _umlTypesInMappingFile = serializableMap.MappingRules
                    .SelectMany((i) => i.MatchingRule.MyUmlProperties.Select(j => j.Value))
                    .Distinct().ToList();
            }
            catch (Exception e)
            {
                _logger.Warn(e, "Invalid mapping file");
            }
        }

        /// <summary>
        /// Callback given to the Writer, which calls it with its planned tasks. Count() enumerates
        /// each sequence once. The bool result is _saveEnabled, which is the only thing that
        /// separates Save(false) from Save(true).
        /// </summary>
        private bool ConfirmChangesHandler(IEnumerable<IWriteTask> updateTasks, IEnumerable<IWriteTask> createTasks, IEnumerable<IWriteTask> deleteTasks)
        {
            _updateCount = updateTasks.Count();
            _createCount = createTasks.Count();
            _deleteCount = deleteTasks.Count();

            _logger.Debug("UpdateCount: {0}, CreateCount: {1}, DeleteCount: {2}", _updateCount, _createCount, _deleteCount);
            return _saveEnabled;
        }

        private void Save(bool saveEnabled)
        {
            // Must be set before _repository.Save, because ConfirmChangesHandler reads it during
            // that call.
            _saveEnabled = saveEnabled;
            // Compares the loaded revision with Changed and passes the differences to the Writer.
            _repository.Save(_modelView.CurrentRevision, Changed, _writeAdapter);
        }

        /// <summary>
        /// Needs TakeChangesFrom to have set Changed, otherwise the target revision is null.
        /// </summary>
        public void Save()
        {
            Save(true);
        }

        /// <summary>
        /// The order matters. Profiles go into the new repository's store before Read, and the
        /// Reader fills the id dictionary, attachments and obsolete GUIDs by ref while the
        /// repository reads through ToUmlConverter. Everything that uses those results runs inside
        /// the using block, before the Reader is disposed.
        /// </summary>
        public void LoadModel(bool isExportMapping)
        {
            _repository = IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml");
            var eaProfileReader = new EaProfileReader(_repository.UmlProfileStore);
            eaProfileReader.LoadProfilesIntoStore();

            CodebeamerAttachments cbDiagramAttachments = null;
            List<string> eaGuidOfObsoleteItems = null;
            using (var cbReader = new Reader(_codebeamerSettings, _trackerPackageGuid, ref _eaGuidToCbIdDictionary, ref cbDiagramAttachments, ref eaGuidOfObsoleteItems))
            {
                var identifier = _repository.Read(new ToUmlConverter(cbReader, _mapping, isExportMapping));
                _modelView = _repository.GetView(identifier);

                Facade = MyUmlFacadeFactory.CreateFactory(_modelView);

                // The tracker GUID must resolve to a package in the loaded model, otherwise the
                // cast yields null and GetDescendants throws. Each descendant's children get their
                // Pos tags renumbered in codebeamer order.
                foreach (var trackerDescendant in (Facade.GetModelObjectByGuid(_trackerPackageGuid) as IMyPackage).GetDescendants().ToList())
                {
                    SortIMyNamedElementsLikeCb(_modelView, trackerDescendant.OwnedElements.ToList());
                }

                // Needs Facade, set above, because GetWriterSettingsObject searches it for the
                // obsolete-items element.
                var writeAdapterSettings = GetWriterSettingsObject(OBSOLETE_ITEMS_NAME, _eaGuidToCbIdDictionary, _connectionStringOfRelatedEaModel, cbDiagramAttachments, _diagramImagesFolderPath, _writeNavigationLinks);
                _writeAdapter = new Writer(_codebeamerSettings, (sourceRepository) => new FromUmlConverter(sourceRepository, _mapping), writeAdapterSettings, ConfirmChangesHandler);

                _cbToEaIdDictionary = _eaGuidToCbIdDictionary.ToDictionary(it => it.Value, it => it.Key);
                // For example, attachment key 1234 becomes the EA GUID mapped to "1234". An
                // unmapped key 5678 stays "5678".
                _attachmentDictionary = cbDiagramAttachments.ToDictionary(it =>
                {
                    if (_cbToEaIdDictionary.TryGetValue(it.Key.ToInvariantString(), out var value))
                        return value;

                    return it.Key.ToInvariantString();
                }, it => it.Value);
                _eaGuidOfObsoleteItems = eaGuidOfObsoleteItems;

                // A second view on the same revision is filtered, so _modelView keeps all
                // properties while OriginalOnlyImportedData holds only imported ones.
                var importOnlyView = _repository.GetView(_modelView.CurrentRevision);
                FilterTagsAndProps(importOnlyView);
                OriginalOnlyImportedData = importOnlyView.CurrentRevision;

                IsLoaded = true;
            }
        }

        /// <summary>
        /// Besides building the settings, sets _obsoleteItemsObjectId as a side effect for
        /// GetViewForWritingHack and GetDiagramChanges. The obsolete id stays -1 when nameOfCbItem
        /// is empty or nothing matches it. Otherwise the matched GUID must have an entry in the
        /// dictionary, and that entry must be numeric.
        /// </summary>
        private WriterSettings GetWriterSettingsObject(string nameOfCbItem, Dictionary<string, string> eaGuidToCbIdDictionary, string connectionStringOfRelatedEaModel, CodebeamerAttachments eaDiagramAttachments, string diagramImagesFolderPath, bool writeNavigationLinks)
        {
            _obsoleteItemsObjectId = "";
            if (!string.IsNullOrEmpty(nameOfCbItem))
            {
                var obsoleteItemsParent = Facade.GetRootModelObjects().OfType<IMyNamedElement>().SelectMany(r => r.GetDescendants()).Where(t => t.Name.Equals(nameOfCbItem, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                if (obsoleteItemsParent != null)
                {
                    _obsoleteItemsObjectId = obsoleteItemsParent.Guid;
                }
            }

            var obsoleteCbId = -1;
            if (!string.IsNullOrEmpty(_obsoleteItemsObjectId))
            {
                obsoleteCbId = Convert.ToInt32(eaGuidToCbIdDictionary[_obsoleteItemsObjectId]);
            }

            var writerSettings = new WriterSettings
            {
                ConnectionStringOfRelatedEaModel = connectionStringOfRelatedEaModel,
                EaDiagramAttachments = eaDiagramAttachments,
                EaGuidToCbIdDictionary = eaGuidToCbIdDictionary,
                ObsoleteItemsCodebeamerName = nameOfCbItem,
                ObsoleteItemsCodebeamerId = obsoleteCbId,
                WriteNavigationLinks = writeNavigationLinks,
                DiagramImagesFolderPath = diagramImagesFolderPath
            };
            return writerSettings;
        }

        /// <summary>
        /// A failing repository Clear is only logged, so the fields are still reset. _writeAdapter,
        /// the dictionaries and Changed are not reset here.
        /// </summary>
        public void ClearModel()
        {
            try
            {
                _repository?.Clear();
                _logger.Debug("Repository cleared");
            }
            catch (Exception e)
            {
                _logger.Error(e, "Clearing of the codebeamer UM Repository failed.");
            }

            _logger.Debug("Resetting variables");
            _modelView = null;
            Facade = null;
            _repository = null;

            _logger.Debug("Garbage-collection");
            // The first collect and the finalizer wait let finalizers run. The second collect then
            // reclaims objects those finalizers released.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.WaitForFullGCComplete();
            GC.Collect();
            _logger.Debug("Garbage-collection done");

            IsLoaded = false;
        }

        /// <summary>
        /// Writing goes through the Writer created in LoadModel, so LoadModel must have run first.
        /// </summary>
        public void SaveImagesFromEa(bool embedCompositeDiagrams)
        {
            _writeAdapter.WriteDiagramAttachments(embedCompositeDiagrams);
        }

        public string TakeChangesFrom(IUniqueMintFactory eaFacade, bool exportDiagrams, bool diagramsOnlyFromPackages, bool isDiagramsOnlyExport,
            out int updateCount, out int createCount, out int deleteCount)
        {
            _logger.Debug($"Copy EA items to UM.");

            // Stays true through the dry-run Save and the diagram analysis, and is reset only at
            // the end of this method.
            _writeAdapter.IsStatisticsRun = true;

            // Copies the reference-data root into the loaded view only when the EA model contains
            // it.
            if (eaFacade.GetModelObjectByGuid(ReferenceData.Instance.Root.Id) != null)
            {
                eaFacade.ModelView.CopyToAdditive(_modelView, new List<Identifier>() { ReferenceData.Instance.Root }, new List<Identifier>(), null);
            }

            var eaTrackerPackage = eaFacade.GetModelObjectByGuid(_trackerPackageGuid) as IMyPackage;
            // The filter accepts every UML type, so every connection in the tracker package is
            // considered for trace tags.
            var viewContainingElementsToExport = GetViewForWritingHack(eaFacade.ModelView, eaTrackerPackage,
                (f1) =>
                {
                    return true;
                });
            // Filtered the same way as in LoadModel, so ChangedOnlyImportedData and
            // OriginalOnlyImportedData are comparable.
            var importOnlyView = _repository.GetView(viewContainingElementsToExport.CurrentRevision);
            FilterTagsAndProps(importOnlyView);
            ChangedOnlyImportedData = importOnlyView.CurrentRevision;
            Changed = viewContainingElementsToExport.CurrentRevision;

            //do initial dry-run to prepare update tasks
            Save(false);
            // These values were set by ConfirmChangesHandler during the dry run above.
            updateCount = _updateCount;
            createCount = _createCount;
            deleteCount = _deleteCount;


            // With diagram export off, all four lists are empty but use the same format that
            // TakeDiagramChangesFrom returns.
            var diagramCreateUpdateDeleteIgnoreTag = "Cd:;Ud:;Dd:;Id:";
            if (exportDiagrams)
            {
                // Always called with embedCompositeDiagrams false here, so composite diagrams are
                // looked up under their own GUID.
                diagramCreateUpdateDeleteIgnoreTag = TakeDiagramChangesFrom(eaFacade, diagramsOnlyFromPackages, isDiagramsOnlyExport, false);
            }

            _writeAdapter.IsStatisticsRun = false;

            _logger.Debug($"done.");
            return diagramCreateUpdateDeleteIgnoreTag;
        }

        /// <summary>
        /// Objects are read from the view passed in. Only objects carrying an
        /// "ImportedValues" info tag are rebuilt; all others are left as they are.
        /// </summary>
        private void FilterTagsAndProps(IModelView modelView)
        {
            // The ImportedValues tag is a comma list in which entries prefixed "T:" name tags and
            // the rest name properties. For example, "Name,T:Prof::Risk" keeps property Name and
            // tag Prof::Risk. The Pos tag is always added, so ordering survives filtering. Each
            // rebuilt object replaces the original under the same identifier.
            foreach (var identifier in modelView.GetAllIdentifiers(_trackerPackageGuid))
            {
                var obj = modelView.GetObject(identifier);
                //get attributeValues tag(hack) to get only imported properties and tagged values
                var importedValues = obj?.MetaInfo.GetInfoTag("ImportedValues")?.Split(',');
                if (importedValues != null)
                {
                    var importedPropertyNames = importedValues.Where(n => !n.StartsWith("T:")).ToList();
                    var importedTagNames = importedValues.Where(n => n.StartsWith("T:")).Select(n => n.Substring(2)).ToList();
                    importedTagNames.Add("EA Specifics 1.0::Pos");

                    IEnumerable<IntermediateProperty> importedProperties = obj.PropertyBag.Where((IntermediateProperty prop) => IncludeProperty(prop, importedPropertyNames));
                    IEnumerable<IIntermediateTag> importedTaggedValues = obj.Tags.Where((IIntermediateTag tag) => IncludeTaggedValue(tag, importedTagNames)).Select(GetCleanedTaggedValue);
                    modelView.AddObject(new IntermediateObjectBuilder(obj.MetaInfo.ToBuilder(), obj.Identifier, importedProperties, importedTaggedValues).ToIntermediateObject());
                }
            }
        }

        /// <summary>
        /// A listed tag is kept unless its simple name is "Uri". An unlisted tag is kept only if it
        /// belongs to neither metadata profile. The Pos tag is in the EA Specifics profile but is
        /// kept because FilterTagsAndProps always lists it.
        /// </summary>
        private static bool IncludeTaggedValue(IIntermediateTag tag, List<string> importedTagNames)
        {
            if (tag == null)
            {
                return false;
            }

            if (importedTagNames.Contains(tag.Name))
            {
                return !string.Equals(tag.SimpleName, "Uri");
            }

            return !string.Equals(tag.ProfileName, "Element Metadata 1.0") && !string.Equals(tag.ProfileName, "EA Specifics 1.0");
        }

        /// <summary>
        /// Unnamed properties are dropped and listed properties are kept. Any other property
        /// survives only if its namespace is "MyUml".
        /// </summary>
        private static bool IncludeProperty(IntermediateProperty property, List<string> importedPropertyNames)
        {
            if (string.IsNullOrEmpty(property.Name))
            {
                return false;
            }

            if (importedPropertyNames.Contains(property.Name))
            {
                return true;
            }

            return property.Namespace == "MyUml";
        }

        /// <summary>
        /// A value of "Unset" becomes an empty value with the same name. Every other tag is
        /// returned unchanged.
        /// </summary>
        private static IIntermediateTag GetCleanedTaggedValue(IIntermediateTag tag)
        {
            if (string.Equals(tag.Value, "Unset"))
            {
                return IntermediateTag.Create(tag.Name, string.Empty);
            }

            return tag;
        }

        /// <summary>
        /// Diagrams come from the EA model and existing items from the loaded codebeamer model. In
        /// a diagrams-only export, diagrams whose owner is not among the loaded tracker items are
        /// reported as ignored instead of processed.
        /// </summary>
        public string TakeDiagramChangesFrom(IUniqueMintFactory eaFacade, bool diagramsOnlyFromPackages, bool isDiagramsOnlyExport, bool embedCompositeDiagrams)
        {
            var eaTrackerPackage = eaFacade.GetModelObjectByGuid(_trackerPackageGuid) as IMyPackage;
            var eaDiagrams = GetDiagrams(eaTrackerPackage, diagramsOnlyFromPackages);
            var eaTrackerElement = Facade.GetModelObjectByGuid(_trackerPackageGuid) as IMyNamedElement;
            var existingItems = eaTrackerElement.GetDescendantsAndSelf();
            var exportableDiagrams = isDiagramsOnlyExport ? eaDiagrams.Where(diagram => existingItems.Contains(diagram.Owner)).ToList() : eaDiagrams;
            var ignoredDiagrams = eaDiagrams.Except(exportableDiagrams).Select(d => d.Guid).ToList();

            // ignoredDiagrams is passed as a list and extended in place, so additions made by
            // GetDiagramChanges appear in the result below.
            GetDiagramChanges(eaFacade, exportableDiagrams, embedCompositeDiagrams,
                out List<IMyDiagram> createdDiagrams, out List<IMyDiagram> updatedDiagrams, out List<string> deletedDiagrams, ignoredDiagrams);

            _logger.Debug("Created Diagrams: {0}", string.Join(",", createdDiagrams.Select(d => d.Guid)));
            _logger.Debug("Updated Diagrams: {0}", string.Join(",", updatedDiagrams.Select(d => d.Guid)));
            _logger.Debug("Deleted/Moved Diagrams: {0}", string.Join(",", deletedDiagrams));
            _logger.Debug("Ignored Diagrams: {0}", string.Join(",", ignoredDiagrams));

            // For example, "Cd:g1,g2;Ud:;Dd:g3;Id:" means g1 and g2 were created, g3 was deleted
            // and nothing was updated or ignored.
            var createUpdateDeleteIgnoreTag = $"Cd:{string.Join(",", createdDiagrams.Select(d => d.Guid))};Ud:{string.Join(",", updatedDiagrams.Select(d => d.Guid))};Dd:{string.Join(",", deletedDiagrams)};Id:{string.Join(",", ignoredDiagrams)}";
            return createUpdateDeleteIgnoreTag;
        }

        private void GetDiagramChanges(IUniqueMintFactory eaFacade, IEnumerable<IMyDiagram> eaDiagrams, bool embedCompositeDiagrams,
            out List<IMyDiagram> createdDiagrams, out List<IMyDiagram> updatedDiagrams, out List<string> deletedDiagrams,
            List<string> ignoredDiagrams)
        {
            // Every attachment markup is parsed once. A diagram GUID found in codebeamer but not
            // among the EA diagrams is a deletion.
            var cbDiagramAttachments = _attachmentDictionary.ToDictionary(it => it.Key, it => new DescriptionParser(it.Value.Markup).Attachments);

            var cbDiagramGuids = cbDiagramAttachments.SelectMany(it => it.Value.Select(m => m.Guid));

            deletedDiagrams = cbDiagramGuids.Except(eaDiagrams.Select(d => d.Guid)).ToList();

            createdDiagrams = new List<IMyDiagram>();
            updatedDiagrams = new List<IMyDiagram>();
            foreach (var myDiagram in eaDiagrams)
            {
                List<AttachmentMarkup> attachmentMarkups = null;
                // With embedding, a diagram that has a CompositeDiagram in-reference is looked up
                // under its owner's key. If the referencing element is not its owner, the diagram
                // is ignored.
                if (embedCompositeDiagrams)
                {
                    var parentInReference = eaFacade.ModelView.GetInReferences(myDiagram.Guid, "CompositeDiagram").FirstOrDefault();
                    if (parentInReference != null)
                    {
                        if (parentInReference.Source.Id != ((IMyNamedElement)myDiagram.Owner).Guid)
                        {
                            _logger.Warn("Composite diagram is not child of the composite owner item.");
                            ignoredDiagrams.Add(myDiagram.Guid);
                            continue;
                        }

                        cbDiagramAttachments.TryGetValue(((IMyNamedElement)myDiagram.Owner).Guid, out attachmentMarkups);
                    }
                    else
                    {
                        cbDiagramAttachments.TryGetValue(myDiagram.Guid, out attachmentMarkups);
                    }
                }
                else
                {
                    cbDiagramAttachments.TryGetValue(myDiagram.Guid, out attachmentMarkups);
                }

                // No attachment under the key means the diagram is created. Any attachment with
                // its GUID stored under another key is marked deleted, so a moved diagram is
                // removed from its old place.
                if (attachmentMarkups == null
                    || attachmentMarkups.Count == 0)
                {
                    createdDiagrams.Add(myDiagram);
                    deletedDiagrams.AddRange(cbDiagramGuids.Where(diagramGuid => myDiagram.Guid == diagramGuid));
                }
                else
                {
                    var attachmentMarkup = attachmentMarkups.FirstOrDefault(i => i.Guid == myDiagram.Guid);

                    if (attachmentMarkup == null)
                    {
                        createdDiagrams.Add(myDiagram);
                        deletedDiagrams.AddRange(cbDiagramGuids.Where(diagramGuid => diagramGuid == myDiagram.Guid));
                        continue;
                    }

                    // Seconds are dropped from the EA date before comparing. For example, EA
                    // 10:15:42 becomes 10:15:00: a codebeamer date of 10:15:00 counts as unchanged
                    // and 10:14:00 as updated.
                    var cbModifiedDate = AttachmentMarkup.StringToDateTime(attachmentMarkup.Modified);
                    var eaModifiedDate = GetModifiedDate(myDiagram);
                    eaModifiedDate = eaModifiedDate.AddSeconds(-eaModifiedDate.Second);

                    if (cbModifiedDate < eaModifiedDate)
                    {
                        updatedDiagrams.Add(myDiagram);
                        _logger.Debug($"Diagram '{myDiagram.Guid}' has changed. MarkupModifiedDate: '{cbModifiedDate}'; DiagramModifiedDate: '{eaModifiedDate}'");
                    }
                    else
                    {
                        _logger.Debug($"Diagram '{myDiagram.Guid}' is unchanged. MarkupModifiedDate: {cbModifiedDate}; DiagramModifiedDate: '{eaModifiedDate}'");
                    }
                }
            }

            // With no obsolete-items element, nothing is deleted and all would-be deletions are
            // reported as ignored.
            if (string.IsNullOrEmpty(_obsoleteItemsObjectId))
            {
                ignoredDiagrams.AddRange(deletedDiagrams.Distinct().ToList());
                deletedDiagrams.Clear();
                return;
            }

            // Otherwise duplicates are removed, along with GUIDs the Reader reported as obsolete.
            deletedDiagrams = _eaGuidOfObsoleteItems == null ? (deletedDiagrams = deletedDiagrams.Distinct().ToList()) : (deletedDiagrams = deletedDiagrams.Distinct().Except(_eaGuidOfObsoleteItems).ToList());
        }

        internal void UpdateAccessToken(string accessToken)
        {
            // Sets the token on the client library's shared default configuration, so it affects
            // every client that uses that configuration.
            Configuration.Default.AccessToken = accessToken;
        }

        /// <summary>
        /// In package-only mode, only package-owned diagrams are returned, and only when "Package"
        /// is a mapped type. Otherwise the owner's UML type name must be one of the mapped types.
        /// </summary>
        private List<IMyDiagram> GetDiagrams(IMyPackage package, bool diagramsOnlyFromPackages)
        {
            if (diagramsOnlyFromPackages)
            {
                return package.GetDescendants().OfType<IMyDiagram>().Where(d => d.Owner is IMyPackage && _umlTypesInMappingFile.Contains("Package")).ToList();
            }
            
            return package.GetDescendants().OfType<IMyDiagram>().Where(d => _umlTypesInMappingFile.Contains(d.Owner.UmlType.ToString())).ToList();
        }

        private static DateTime GetModifiedDate(IMyDiagram element)
        {
            // A missing or unparsable tag leaves DateTime.MinValue, so such a diagram never counts
            // as changed. AssumeUniversal treats a string without a zone as UTC.
            DateTime.TryParse(element.GetTaggedValueByName("Element Metadata 1.0::ModifiedDate").Select(tv => tv.Value).FirstOrDefault(),
                        null, DateTimeStyles.AssumeUniversal, out DateTime modifiedDate);
            
            return modifiedDate;
        }

        /// <summary>
        /// Builds a view from the loaded revision that EA content is copied into. It also changes
        /// the EA elements themselves: descriptions are rewritten as HTML and trace tags are added
        /// to connection sources. Elements that came from EA but no longer exist there are removed
        /// from the result.
        /// </summary>
        public IModelView GetViewForWritingHack(IModelView viewContainingElementsToExport, IMyPackage eaTrackerPackage, Func<AllUmlTypes, bool> umlTypeFilter)
        {
            var destinationView = _repository.GetView(_modelView.CurrentRevision);
            var trackerPackageDescendants = eaTrackerPackage.GetDescendants().ToList();
            foreach (var myNamedElement in trackerPackageDescendants)
            {
                var desc = DescriptionToHtml(myNamedElement.Documentation);
                if (string.IsNullOrEmpty(desc))
                {
                    // An empty description is written as "--". The loaded object below gets the
                    // same value when its Documentation is empty, so an empty text on both sides
                    // compares equal.
                    desc = "--";
                }

                myNamedElement.Documentation = desc;

                var io = _modelView.GetObject(myNamedElement.Guid);
                if (io != null && string.IsNullOrEmpty(io.GetPropertyValue("Documentation", "MyUml", "")))
                {
                    _modelView.AddObject(io.AddOrUpdateProperty("Documentation", "MyUml", "--"));
                }

                //Since exports of codebeamer do not consider the ordinal of child elements we need to sort the written objects in the destinationView for WriteHack
                SortIMyNamedElementsLikeEa(viewContainingElementsToExport, myNamedElement.OwnedElements.ToList());
            }

            //Update Codebeamer-Traces
            foreach (var connection in trackerPackageDescendants.OfType<IConnection>().OfType<IMyNamedElement>().Where(c => umlTypeFilter(c.UmlType)))
            {
                // Source and target are taken from the first and last owned ends.
                var sourceMyNamedElement = (IMyNamedElement)((IConnection)connection).OwnedEnds.FirstOrDefault()?.ConnectedElement;
                var targetMyNamedElement = (IMyNamedElement)((IConnection)connection).OwnedEnds.LastOrDefault()?.ConnectedElement;


                if (sourceMyNamedElement != null && targetMyNamedElement != null
                    && destinationView.GetObject(targetMyNamedElement.Guid) == null)
                {
                    // Only targets missing from the loaded view get a trace tag. The codebeamer id
                    // comes from the target's cb_id tag, or its GUID when that tag is absent. The
                    // tag name has the form Trace|type|stereotypes|id and its value is the id.
                    var cbId = targetMyNamedElement.GetTaggedValueByName("cb_id").Select(t => t.Value).FirstOrDefault() ?? targetMyNamedElement.Guid;

                    var stereotypes = connection.Stereotypes.Select(s => s.QualifiedName).ToList();
                    sourceMyNamedElement.AddOrUpdateTaggedValue("Trace|" + connection.UmlType.ToString() + "|" + string.Join(",", stereotypes) + "|" + cbId, cbId);
                }
            }

            // Candidates for removal are loaded tracker descendants outside the obsolete subtree
            // whose objects are flagged HasEaGuid, plus connections owned by EA tracker
            // descendants.
            var elementsWithChanges = (Facade.GetModelObjectByGuid(_trackerPackageGuid) as IMyNamedElement).GetDescendants();
            if (!string.IsNullOrEmpty(_obsoleteItemsObjectId))
            {
                var obsoleteItemsFilter = (Facade.GetModelObjectByGuid(_obsoleteItemsObjectId) as IMyNamedElement).GetDescendantsAndSelf();
                elementsWithChanges = elementsWithChanges.Except(obsoleteItemsFilter);
            }

            var guidsOfChangedElements = elementsWithChanges.Select(e => destinationView.GetObject(e.Guid))
                                                            .Where(it => it.MetaInfo.GetInfoTag("HasEaGuid") == "true")
                                                            .Select(io => io.Identifier.Id);

            var eaTrackerPackageDescendantGuids = trackerPackageDescendants.Select(e => e.Guid).ToList();

            var guidsOfConnections = elementsWithChanges.OfType<IConnection>()
                                                        .OfType<IMyNamedElement>()
                                                        .Where(c => eaTrackerPackageDescendantGuids.Contains(c.Owner.Guid))
                                                        .Select(c => c.Guid);

            var guidsOfAllChanges = guidsOfChangedElements.Union(guidsOfConnections);

            // ToList evaluates the lazy queries over destinationView before CopyToAdditive changes
            // it. Only candidates no longer found under the EA tracker package are removed.
            var guidsToRemove = guidsOfAllChanges.Except(eaTrackerPackageDescendantGuids).ToList();

            // Copies the EA tracker's direct children under the tracker GUID before deleting the
            // stale ids.
            viewContainingElementsToExport.CopyToAdditive(destinationView, ((IMyNamedElement)eaTrackerPackage).OwnedElements.Select(e => Identifier.Create(e.Guid)).ToList(), new List<Identifier>(), _trackerPackageGuid);
            foreach (var id in guidsToRemove)
            {
                destinationView.DeleteObject(id);
            }
            return destinationView;
        }

        /// <summary>
        /// Sorts by Pos, with diagrams placed ahead of packages and packages ahead of the rest,
        /// then by name, and renumbers from 1. Connections and children missing from the view are
        /// skipped. For example, a diagram at Pos 3 (-19997), a package at 1 (-9999) and a class at
        /// 0 get Pos 1, 2 and 3.
        /// </summary>
        private void SortIMyNamedElementsLikeEa(IModelView viewForExport, List<IMyNamedElement> children)
        {
            var pos = 1;
            foreach (var child in children.OrderBy(i => GetOrdinalOfElement(viewForExport, i, true)).ThenBy(i => i.Name))
            {
                if (!(child is IConnection))
                {
                    var io = viewForExport.GetObject(child.Guid);
                    if (io != null)
                    {
                        viewForExport.AddObject(io.AddOrUpdateTag("EA Specifics 1.0::Pos", pos.ToInvariantString()));
                        pos++;
                    }
                }
            }
        }

        /// <summary>
        /// Sorts by stored Pos alone. OrderBy is stable, so ties keep the OwnedElements order.
        /// </summary>
        private void SortIMyNamedElementsLikeCb(IModelView viewForExport, List<IMyNamedElement> children)
        {
            var pos = 1;
            foreach (var child in children.OrderBy(i => GetOrdinalOfElement(viewForExport, i, false)))
            {
                if (!(child is IConnection))
                {
                    var io = viewForExport.GetObject(child.Guid);
                    if (io != null)
                    {
                        viewForExport.AddObject(io.AddOrUpdateTag("EA Specifics 1.0::Pos", pos.ToInvariantString()));
                        pos++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 when the object is missing or its Pos tag does not parse. For EA ordering, the
        /// offsets push diagrams ahead of packages and packages ahead of other elements.
        /// </summary>
        private int GetOrdinalOfElement(IModelView viewForExport, IMyNamedElement element, bool isEA)
        {
            var ordinal = 0;
            var io = viewForExport.GetObject(element.Guid);
            if (io != null)
            {
                int.TryParse(io.GetTagValue("EA Specifics 1.0::Pos", "0"), out ordinal);
                if (isEA)
                {
                    if (element is IMyDiagram)
                    {
                        ordinal -= 20000;
                    }
                    else if (element is IMyPackage)
                    {
                        ordinal -= 10000;
                    }
                }
            }

            return ordinal;
        }

        /// <summary>
        /// Wraps text in a "[{Html" block. Outside tags, tabs become five &amp;#160; and newlines
        /// become &lt;br /&gt;, except after a ul, ol or li tag, where characters are copied
        /// unchanged. Empty input returns "" without a block. Any exception is logged and the error
        /// constant is returned.
        /// </summary>
        public static string DescriptionToHtml(string eaText)
        {
            try
            {
                if (string.IsNullOrEmpty(eaText))
                {
                    return "";
                }

                eaText = eaText.TrimEnd(' ');

                var currentlyWriting = false;
                var tagStart = 0;
                var tagLen = 0;
                var currentTag = "";

                var html = new StringBuilder("[{Html\r\n\r\n");
                for (var index = 0; index < eaText.Length; index++)
                {
                    var nextChar = eaText[index];
                    switch (nextChar)
                    {
                        case '<':
                            currentlyWriting = true;
                            tagStart = index + 1;
                            currentTag = "";
                            tagLen = 0;
                            break;

                        case '/': //Ignore if at start of tag: <p>..</p>
                            // In a closing tag, skipping the slash makes "</li>" give the same
                            // name as "<li>".
                            if (index > 0 && eaText[index - 1] == '<') { tagStart = index + 1; }
                            break;

                        case '>':
                            if (currentlyWriting)
                            {
                                var spacePadding = currentTag.IndexOf(" ", StringComparison.InvariantCulture);
                                if (spacePadding >= 0) { tagLen = spacePadding - 1; }
                                else { tagLen = index - tagStart; }
                            }

                            currentlyWriting = false;
                            break;
                    }

                    currentTag += nextChar.ToString();
                    // The name of the most recent tag, so characters after "<ul>" such as "\n" are
                    // copied raw because "ul" is in _tags.
                    var searchedTag = eaText.Substring(tagStart, tagLen);

                    if (!currentlyWriting && !_tags.Contains(searchedTag))
                    {
                        switch (nextChar)
                        {
                            case '\t':
                                html.Append("&#160;&#160;&#160;&#160;&#160;");
                                continue;

                            case '\n':
                                html.Append("<br />");
                                continue;

                            default:
                                html.Append(nextChar);
                                continue;
                        }
                    }

                    html.Append(nextChar);
                }

                // Runs after the loop, so any &nbsp; in the text, and each run of two spaces the
                // loop wrote, also become &#160; entities.
                html = html.Replace("&nbsp;", "&#160;")
                           .Replace("  ", "&#160;&#160;");

                return html.Append("\r\n}]").ToString();
            }
            catch (Exception e)
            {
                _logger.Error(e, "Could not parse eaText: " + eaText);
                return DESCRIPTIONTOHTML_ERROR;
            }
        }
    }
}
