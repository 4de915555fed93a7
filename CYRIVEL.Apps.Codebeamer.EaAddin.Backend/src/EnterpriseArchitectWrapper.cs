/*
 * Wraps an Enterprise Architect database in an intermediate repository so that one tracker package
 * can be synchronized with a model view coming from another facade. LoadModel must run first: it
 * reads the whole database, keeps the connection open for later writes and records the baseline
 * revision. GetMappingConfiguration stores the tracker package guid, and Migrate and
 * TakeChangesFrom both read it; Migrate also builds the Facade that TakeChangesFrom uses.
 * TakeChangesFrom merges the other view into this one and gets the change counts from a save run
 * whose confirmation handler answers false. Save then repeats the write with confirmation enabled,
 * and ClearModel drops all state.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Configuration;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaProfile;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using NLog;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml;
using CYRIVEL.DataAccess.UniqueMint.Facades;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Backend
{
    /// <summary>
    /// Holds one loaded model at a time; the connection, view and revisions are shared state
    /// between the public calls, so they only work in the order LoadModel, GetMappingConfiguration,
    /// Migrate, TakeChangesFrom, Save.
    /// </summary>
    class EnterpriseArchitectWrapper
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private readonly string _connectionString;
        /// <summary>
        /// Set by GetMappingConfiguration; Migrate uses it to leave the tracker package alone, and
        /// TakeChangesFrom uses it to find and copy that package.
        /// </summary>
        private string _trackerPackageGuid;
        private ConnectionInfo _connectionInfo;
        /// <summary>
        /// Opened in LoadModel and kept open after reading, because every later Save builds its
        /// writer on it; only ClearModel closes it.
        /// </summary>
        private DbConnection _repositorySourceConnection;
        /// <summary>
        /// Revision right after the initial read; each Save compares it against _revisionOfChanges.
        /// </summary>
        private ObjectId _revisionOfBaseline;
        private ObjectId _revisionOfChanges;
        /// <summary>
        /// Handed back by ConfirmChangesHandler as its answer to the writer, so Save(false) counts
        /// changes and Save(true) confirms them.
        /// </summary>
        private bool _saveEnabled;
        /// <summary>
        /// These three counts are filled only inside ConfirmChangesHandler and read back by
        /// GetCountsOfChanges.
        /// </summary>
        private int _updateCount;
        private int _createCount;
        private int _deleteCount;
        private IIntermediateRepository _repository;
        private IModelView _modelView;

        public ObjectId Original => _revisionOfChanges;

        public ObjectId Changed => _revisionOfBaseline;

        public IIntermediateRepository Repository => _repository;

        public IUniqueMintFactory Facade { get; set; }

        public bool IsLoaded { get; private set; }

        public EnterpriseArchitectWrapper(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Confirmation callback given to EaDbWriter; it receives the planned update, create and
        /// delete tasks, records how many item-level changes they represent, and answers with the
        /// current _saveEnabled flag.
        /// </summary>
        private bool ConfirmChangesHandler(IEnumerable<IWriteTask> updateTasks, IEnumerable<IWriteTask> createTasks, IEnumerable<IWriteTask> deleteTasks)
        {
            // Update and create tasks count as item changes only when their CbType info tag is one
            // of these values, whereas every delete task is counted whatever its tag.
            var interestingUmlTypes = new HashSet<string>() { "Tracker", "TrackerItem", "_placeholder" };
            var updateCbTasks = updateTasks.Where(t => interestingUmlTypes.Contains(t.MetaInfo.GetInfoTag("CbType"))).ToList();
            var createCbTasks = createTasks.Where(t => interestingUmlTypes.Contains(t.MetaInfo.GetInfoTag("CbType"))).ToList();
            var deleteCbTasks = deleteTasks.ToList();
            // Note: The i-guid refers to either the element with the CbType tag or to the first element with an ImportedValues-tag below that.
            var tasksCbHash = updateCbTasks.Concat(createCbTasks).Concat(deleteCbTasks).Select(t => t.IntermediateObjectGuid).ToHashSet();

            // Tasks writing to these tagged-value and property tables are counted separately,
            // because a change to a tag is reported as a change of the object that owns it.
            var interestingEaTables = new HashSet<string>() { "t_objectproperties", "t_taggedvalue", "t_connectortag", "t_operationtag", "t_attributetag" };
            var updateTvTasks = updateTasks.Where(t => interestingEaTables.Contains(t.MetaInfo.GetInfoTag("EaTable"))).ToList();
            var createTvTasks = createTasks.Where(t => interestingEaTables.Contains(t.MetaInfo.GetInfoTag("EaTable"))).ToList();
            var deleteTvTasks = deleteTasks.Where(t => interestingEaTables.Contains(t.MetaInfo.GetInfoTag("EaTable"))).ToList();
            _logger.Debug("UpdateCbCount: {0}, CreateCbCount: {1}, DeleteCbCount: {2}", updateCbTasks.Count, createCbTasks.Count, deleteCbTasks.Count);
            _logger.Debug("UpdateTvCount: {0}, CreateTvCount: {1}, DeleteTvCount: {2}", updateTvTasks.Count, createTvTasks.Count, deleteTvTasks.Count);

            // To avoid doublications, we ignore tasks that refer to objects with known cb-guids.
            var relevantTvTasks = updateTvTasks.Concat(createTvTasks).Concat(deleteTvTasks) // Only concern relevant tag value tasks
                .GroupBy(t => t.IntermediateObjectOwnerGuid).Where(g => !tasksCbHash.Contains(g.Key)); // Ignore tasks that refer to objects with known cb-guids.
            // The tagged-value groups are keyed by owner, so each owner adds at most one update.
            // For example, three tag updates on owner X (not in tasksCbHash) and one on owner Y
            // (in tasksCbHash) add exactly 1.
            _updateCount = updateCbTasks.Count + relevantTvTasks.Count();
            _createCount = createCbTasks.Count;
            _deleteCount = deleteCbTasks.Count;
            _logger.Debug("UpdateCount: {0}, CreateCount: {1}, DeleteCount: {2}", _updateCount, _createCount, _deleteCount);

            return _saveEnabled;
        }

        /// <summary>
        /// Dry run: sets the changes revision, saves with confirmation disabled and returns
        /// whatever counts the handler stored during that save.
        /// </summary>
        private void GetCountsOfChanges(ObjectId revisionOfChanges, out int updateCount, out int createCount, out int deleteCount)
        {
            _revisionOfChanges = revisionOfChanges;
            Save(false);
            updateCount = _updateCount;
            createCount = _createCount;
            deleteCount = _deleteCount;
        }

        /// <summary>
        /// A new writer is built for each save, over the open source connection, with a converter
        /// factory and ConfirmChangesHandler as its confirmation step; the repository writes the
        /// difference between the baseline and the changes revision.
        /// </summary>
        private void Save(bool saveEnabled)
        {
            _saveEnabled = saveEnabled;
            var eaDbWriter = new EaDbWriter(_connectionInfo.ProviderName, _repositorySourceConnection,
                sourceRepository => new ToEaDbConverter(sourceRepository), ConfirmChangesHandler);
            _repository.Save(_revisionOfBaseline, _revisionOfChanges, eaDbWriter);
        }

        /// <summary>
        /// Uses the changes revision stored by the last GetCountsOfChanges call, so TakeChangesFrom
        /// must have run before.
        /// </summary>
        public void Save()
        {
            Save(true);
        }

        /// <summary>
        /// Creates a fresh repository, loads the profiles into its profile store before the model
        /// is read, then reads the complete database and makes the resulting revision the baseline.
        /// </summary>
        public void LoadModel()
        {
            _logger.Debug("loading EA model to UM.");
            _repository = IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml");
            new EaProfileReader(_repository.UmlProfileStore).LoadProfilesIntoStore();
            _connectionInfo = EaDbConnectionProvider.ResolveConnectionString(null, _connectionString);
            // The connection is not disposed here; it outlives the reader and is reused by later
            // saves.
            _repositorySourceConnection = EaDbConnectionProvider.OpenNewDbConnection(_connectionInfo);
            using (var sourceModelReader = new EaDbWholeModelReader(_connectionInfo.ProviderName, _repositorySourceConnection))
            {
                // The reader is disposed at the end of the using block, but the view and revision
                // it produced stay in the repository.
                var readRevision = _repository.Read(new ToUmlConverter(sourceModelReader));
                _modelView = _repository.GetView(readRevision);
                _revisionOfBaseline = _modelView.CurrentRevision;
                IsLoaded = true;
            }
            _logger.Debug("done.");
        }

        /// <summary>
        /// Replaces numeric identifiers by guids obtained from the codebeamer wrapper and adds a
        /// cb_id tag to elements that already have guids, then builds Facade over the resulting
        /// view.
        /// </summary>
        public void Migrate(CodebeamerWrapper codebeamer)
        {
            // postorder must be used for DeleteObject to work (deleting reference targets isn't allowed)
            foreach (var ioElement in _modelView.CachedElementsPostorder().OfType<IIntermediateObject>().Where(iio => iio.GetUmlType() != AllUmlTypes.TaggedValue).ToList())
            {
                var guid = ioElement.Identifier;
                // Only ids without a leading brace that parse as an int are converted, e.g. "1234"
                // is migrated while "{A1...}" or "Req" falls to the else branch.
                if (!guid.Id.StartsWith("{") && int.TryParse(guid.Id, out _)) // non-numeric ids (text only) are assumed to be already converted ones
                {
                    var newGuid = codebeamer.CbIdToEaGuid(guid.Id);
                    // The new object keeps its old numeric id as the cb_id tag, so the link to the
                    // tracker item survives the guid change.
                    var ioElementChanged = ioElement.WithIdentifier(newGuid).AddOrUpdateTag("cb_id", guid.Id);
                    _modelView.AddObject(ioElementChanged);
                    _modelView.SetOwner(newGuid, _modelView.GetOwner(guid));
                    // Captured before the in-references are moved, so it lists only the references
                    // that existed at this point.
                    var outReferences = _modelView.GetOutReferences(guid).ToList();
                    // Move in-references
                    foreach (var inReference in _modelView.GetInReferences(guid).ToList())
                    {
                        // A reference pointing at the element itself is redirected to the new
                        // guid; other targets stay as they are.
                        _modelView.AddReference(inReference.Source, inReference.GroupName, inReference.Target == guid ? newGuid : inReference.Target);
                        // In-references carrying the MarkDelete constraint are not deleted here,
                        // so the old reference stays next to the new one.
                        if ((inReference.Constraints & ReferenceConstraints.MarkDelete) == 0) // Consider reference constraint
                        {
                            _modelView.DeleteReference(inReference.Source, inReference.GroupName, inReference.Target);
                        }
                    }
                    // Move out-references
                    foreach (var outReference in outReferences)
                    {
                        _modelView.AddReference(newGuid, outReference.GroupName, outReference.Target == guid ? newGuid : outReference.Target);
                        _modelView.DeleteReference(outReference.Source, outReference.GroupName, outReference.Target);
                    }
                    // DeleteObject must be at the end!
                    _modelView.DeleteObject(guid);
                }
                else if (ioElement.Identifier.Id != _trackerPackageGuid) // Ensure that Root tag is not added to Tracker
                {
                    string cbGuid = codebeamer.EaGuidToCbId(ioElement.Identifier.Id);
                    // Elements without a matching codebeamer id are left unchanged.
                    if (cbGuid is { })
                    {
                        _modelView.AddObject(ioElement.AddOrUpdateTag("cb_id", cbGuid));
                    }
                }
            }

            // Facade is built only after migration, so lookups by guid see the converted
            // identifiers.
            Facade = MyUmlFacadeFactory.CreateFactory(_modelView);
        }

        /// <summary>
        /// A failure while clearing the repository is only logged, so the connection is still
        /// closed and the fields are reset either way.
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
                _logger.Error(e, "Clearing of the EnterpriseArchitect UM Repository failed.");
            }

            _repositorySourceConnection?.Close();

            _logger.Debug("Resetting variables");
            _modelView = null;
            Facade = null;
            _repository = null;

            _logger.Debug("Garbage-collection");
            // Collect, wait for finalizers, then collect again, so objects released by finalizers
            // are also reclaimed before the next load.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.WaitForFullGCComplete();
            GC.Collect();
            _logger.Debug("Garbage-collection done");

            IsLoaded = false;
        }

        /// <summary>
        /// Reads the mapping configuration and the direction from tags on the tracker package and
        /// stores the guid for later calls. A missing package returns null with isExportToCb false;
        /// a present package without either tag throws.
        /// </summary>
        public string GetMappingConfiguration(string trackerPackageGuid, out bool isExportToCb)
        {
            _trackerPackageGuid = trackerPackageGuid;
            isExportToCb = false;
            string mappingConfiguration = null;
            _logger.Debug("Get configuration from package {0}", _trackerPackageGuid);
            var selectedPackage = _modelView.GetObject(_trackerPackageGuid);
            if (selectedPackage == null)
            {
                _logger.Debug("Configuration package not found {0}", _trackerPackageGuid);
            }
            else
            {
                var configurationTag = selectedPackage.GetTag("configuration");
                // A tag whose Name is null is treated the same as a missing tag.
                if (configurationTag == null || configurationTag.Name == null)
                    throw new ApplicationException("Configuration not found!");
                mappingConfiguration = configurationTag.Value;
                _logger.Debug("Configuration: {0}", mappingConfiguration);

                var directionTag = selectedPackage.GetTag("direction");
                if (directionTag == null || directionTag.Name == null)
                    throw new ApplicationException("Direction not found!");
                // Only the exact value "FromEa" means export; any other direction value gives
                // false.
                isExportToCb = directionTag.Value == "FromEa";
                _logger.Debug("Direction: {0}", directionTag.Value);
            }
            return mappingConfiguration;
        }

        /// <summary>
        /// Merges the other facade's view into this view: the root and tracker package are copied
        /// additively, EA-only values are carried over first and owners restored afterwards, then
        /// the change counts are computed by a dry-run save.
        /// </summary>
        public void TakeChangesFrom(IUniqueMintFactory cbFacade, out int updateCount, out int createCount, out int deleteCount)
        {
            _logger.Debug("copy codebeamer items to UM.");

            // The reference root is copied only when the other model contains it.
            if (cbFacade.GetModelObjectByGuid(ReferenceData.Instance.Root.Id) != null)
                cbFacade.ModelView.CopyToAdditive(_modelView, new List<Identifier> { ReferenceData.Instance.Root }, new List<Identifier>(), null);

            // Looked up through Facade, so Migrate must have run.
            var packageToReplaceInEa = Facade.GetModelObjectByGuid(_trackerPackageGuid) as IMyPackage;
            // Remove artificial diagram-owners which will prevent the overwriting of the imported diagram-owner.
            RemoveArtificialDiagramOwnerItems(packageToReplaceInEa, cbFacade.ModelView);
            // Get rid of all ea stereotype assignments: fixing R 75722
            GetRidOfStereotypeAssignments(cbFacade.ModelView);

            // Must run before the copies below, because it records the owners in this view before
            // copying can overwrite them.
            var usedTemporaryOwnerships = TakeoverNonImportedValues(cbFacade.ModelView, _modelView).ToList();
            
            // Fixed identifier of the placeholder package; its subtree is copied only when at
            // least one child has children of its own.
            var eaPlaceholder = cbFacade.GetModelObjectByGuid("{D9700015-6EFB-475E-AFB6-1FD740E9B6ED}") as IMyNamedElement;
            if (eaPlaceholder is not null && eaPlaceholder.OwnedElements.Any(p => p.OwnedElements.Any()))
                cbFacade.ModelView.CopyToAdditive(_modelView, new List<Identifier> { "{D9700015-6EFB-475E-AFB6-1FD740E9B6ED}" }, new List<Identifier>(), null);

            // we need this call to make sure that the tracker package is in the additive model:
            cbFacade.ModelView.CopyToAdditive(_modelView, new List<Identifier> { _trackerPackageGuid }, new List<Identifier>(), packageToReplaceInEa?.Owner.Guid);

            // restore previous owners which have influenced the temporary QDM display-diagram ownerships.
            foreach (var intermediateReference in usedTemporaryOwnerships)
                _modelView.SetOwner(intermediateReference.Source, intermediateReference.Target);
            
            // Ensure that placeholders will be deleted (CT00000372-3)
            eaPlaceholder = Facade.GetModelObjectByGuid("{D9700015-6EFB-475E-AFB6-1FD740E9B6ED}") as IMyNamedElement;
            // After the copy, placeholder children without children of their own are deleted, and
            // the placeholder itself is deleted once it owns nothing.
            if (eaPlaceholder is not null)
            {
                foreach (var child in eaPlaceholder.OwnedElements)
                    if (!child.OwnedElements.Any())
                        child.OwningFactory.DeleteModelObjects(child);
                if (!eaPlaceholder.OwnedElements.Any())
                    eaPlaceholder.OwningFactory.DeleteModelObjects(eaPlaceholder);
            }


            // Counts are taken against the current revision of the facade view, which includes
            // every change made above.
            GetCountsOfChanges(Facade.ModelView.CurrentRevision, out updateCount, out createCount, out deleteCount);

            _logger.Debug("done.");
        }

        /// <summary>
        /// For each element of the other view marked by a CbType tag or by
        /// CreatedByCodeBeamerConversion = "true", removes both stereotype references from the
        /// matching element in this view and empties its stereotype string tag; elements missing
        /// here are skipped.
        /// </summary>
        private void GetRidOfStereotypeAssignments(IModelView cbModelView)
        { // Fixing R 75722
            foreach (var guid in cbModelView.CachedElements().OfType<IIntermediateObject>().Where(o => !string.IsNullOrEmpty(o.MetaInfo.GetInfoTag("CbType")) || o.MetaInfo.GetInfoTag("CreatedByCodeBeamerConversion") == "true").Select(o => o.Identifier.Id).ToList())
            {
                var ioCbElement = _modelView.GetObject(guid);
                if (ioCbElement is not null)
                {
                    _modelView.DeleteReferences(guid, "Stereotype");
                    _modelView.DeleteReferences(guid, "PrimaryStereotype");
                    _modelView.AddObject(ioCbElement.AddOrUpdateTag("EA Specifics 1.0::StereotypeString", ""));
                }
            }
        }

        /// <summary>
        /// Walks the owner chain to the topmost owner and compares it with the placeholder
        /// identifier; the placeholder itself also returns true, because it has no owner.
        /// </summary>
        private static bool IsPlaceholder(Identifier identifier, IModelView view)
        {
            Identifier childId = identifier;
            while ((identifier = view.GetOwner(childId)) is not null)
                childId = identifier;
            return childId.Id == "{D9700015-6EFB-475E-AFB6-1FD740E9B6ED}";
        }

        /// <summary>
        /// For elements present in both views, writes this model's values into toModelView.
        /// Elements under the placeholder take all properties and tags from fromModelView, while
        /// tracker elements merge them through the overload below. Returns the original owners of
        /// the placeholder elements so that TakeChangesFrom can restore them.
        /// </summary>
        static IEnumerable<IntermediateReference> TakeoverNonImportedValues(IModelView toModelView, IModelView fromModelView)
        {
            var temporaryUsedOwnerships = new List<IntermediateReference>();
            foreach (var element in toModelView.CachedElements().OfType<IIntermediateObject>())
            {
                var elementByGuid = fromModelView.GetObject(element.Identifier);
                if (elementByGuid is not null)
                {
                    if (IsPlaceholder(element.Identifier, toModelView))
                    {
                        // The owner comes from fromModelView, captured before the element is
                        // rewritten in the other view.
                        temporaryUsedOwnerships.Add(new IntermediateReference(elementByGuid.Identifier, fromModelView.GetOwner(elementByGuid.Identifier), "Owner"));
                        var nType = elementByGuid.MetaInfo.GetInfoTag("NType");
                        // Keeps the element's own meta info except NType, which is taken over from
                        // the other view together with all its properties and tags.
                        toModelView.AddObject(new IntermediateObject(element.MetaInfo.WithMetaTag("NType", nType), element.Identifier, elementByGuid.PropertyBag.ToArray(), elementByGuid.Tags.ToArray()));
                    }
                    else if (!string.IsNullOrEmpty(element.MetaInfo.GetInfoTag("CbType")) || element.MetaInfo.GetInfoTag("CreatedByCodeBeamerConversion") == "true")
                    {
                        var completeIo = TakeoverNonImportedValues(element, elementByGuid);
                        toModelView.AddObject(completeIo);
                    }
                }
            }
            return temporaryUsedOwnerships;
        }
        /// <summary>
        /// Starts from fromIo's values and overwrites only those listed in toIo's ImportedValues
        /// tag. For example, "Name,T:Priority" copies the MyUml property Name and the tag Priority
        /// from toIo. Missing values become "", and without the tag all values come from fromIo.
        /// </summary>
        static IntermediateObject TakeoverNonImportedValues(IIntermediateObject toIo, IIntermediateObject fromIo)
        {
            var nType = fromIo.MetaInfo.GetInfoTag("NType");
            var importedValues = toIo.MetaInfo.GetInfoTag("ImportedValues")?.Split(',');
            if (importedValues is not null)
                foreach (var importedValue in importedValues)
                    if (importedValue.StartsWith("T:", StringComparison.Ordinal))
                    {
                        var tagName = importedValue.Substring(2);
                        var value = toIo.GetTagValue(tagName, "");
                        fromIo = fromIo.AddOrUpdateTag(tagName, value);
                    }
                    else
                    {
                        var value = toIo.GetPropertyValue(importedValue, "MyUml", "");
                        fromIo = fromIo.AddOrUpdateProperty(importedValue, "MyUml", value);
                    }
            // The result keeps toIo's identifier and meta info, with NType taken from fromIo.
            var complete = new IntermediateObject(toIo.MetaInfo.WithMetaTag("NType", nType), toIo.Identifier, fromIo.PropertyBag.ToArray(), fromIo.Tags.ToArray());
            return complete;
        }

        /// <summary>
        /// Deletes from the other view every diagram found below the tracker package of this model,
        /// matched by guid.
        /// </summary>
        static void RemoveArtificialDiagramOwnerItems(IMyPackage eaTrackerPackage, IModelView cbModelView)
        {
            foreach (var diagram in eaTrackerPackage.GetDescendants().OfType<IMyDiagram>())
                cbModelView.DeleteObject(diagram.Guid);
        }
    }
}
