/*
 * Loads an EA database into a shared model store. The constructor builds one SQL factory from the
 * provider name and connection, creates the model store, and gives every table reader that same
 * factory. The readers call back concurrently. Objects pass through TryAddToModelStore, where the
 * concurrent identifier set admits each identifier once. References go straight to the store.
 * Errors are recorded and logged with their table. GetRootIdentifiers first runs the subclass's
 * PrepareReading and then keeps the identifiers that have no ownership edge.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader;
using CYRIVEL.DataAccess.UniqueMint.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB
{
    /// <summary>
    /// Base of the EA database readers: holds the SQL factory, one reader per table and the model store the table
    /// readers fill. The table readers run on several threads at once, so every callback goes through the
    /// concurrent store, the concurrent error list or the concurrent identifier set below.
    /// </summary>
    public abstract class EaDbReaderBase : ReaderBase, IDisposable
    {
        /// <summary>
        /// The logger is static, so all reader instances share it. It receives the Trace output of
        /// the traced add methods and the Debug output of AddError.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Identifiers of the objects in the model store; TryAdd makes "add unless the guid is already there" atomic.
        /// </summary>
        private readonly ConcurrentDictionary<Identifier, byte> _identifiers = new ConcurrentDictionary<Identifier, byte>();

        /// <summary>
        /// The factory is set once in the constructor and is the same instance held by every table
        /// reader below.
        /// </summary>
        public ISqlFactory SqlFactory { get; }

        /// <summary>
        /// Called after each object added to the model store (progress reporting).
        /// </summary>
        public Action OnUpdate { get; set; }

        protected EaDbReaderBase(string provider, DbConnection dbConnection)
        {
            // The factory is built from the provider name. The connection is then assigned to it
            // explicitly, and the readers are created only after that, so each one gets a factory
            // that already carries the connection.
            SqlFactory = SqlFactoryProvider.InitializeFactory(provider, dbConnection);
            SqlFactory.DbConnection = dbConnection;
            // The store must exist before any reader callback runs, because TryAddToModelStore and
            // the reference methods write into it without a null check.
            ModelStore = ModelStoreFactory.GetModelStore();

            PackageTableReader = new PackagesTableReader(SqlFactory);
            StereotypesTableReader = new StereotypesTableReader(SqlFactory);
            XRefsTableReader = new XRefsTableReader(SqlFactory);
            ObjectsTableReader = new ObjectsTableReader(SqlFactory);
            ObjectTagsTableReader = new ObjectTagsTableReader(SqlFactory);
            ObjectConstraintTableReader = new ObjectConstraintsTableReader(SqlFactory);
            ObjectFileTableReader = new ObjectFilesTableReader(SqlFactory);
            ObjectRequiresTableReader = new ObjectRequiresTableReader(SqlFactory);
            AttributesTableReader = new AttributesTableReader(SqlFactory);
            AttributeTagsTableReader = new AttributeTagsTableReader(SqlFactory);
            AttributeConstraintsTableReader = new AttributeConstraintsTableReader(SqlFactory);
            OperationsTableReader = new OperationsTableReader(SqlFactory);
            OperationTagsTableReader = new OperationTagsTableReader(SqlFactory);
            OperationPresTableReader = new OperationPresTableReader(SqlFactory);
            OperationParamsTableReader = new OperationParamsTableReader(SqlFactory);
            TaggedValueTableReader = new TaggedValueTableReader(SqlFactory);
            ConnectorsTableReader = new ConnectorsTableReader(SqlFactory);
            ConnectorTagsTableReader = new ConnectorTagsTableReader(SqlFactory);
            ConnectorConstraintTableReader = new ConnectorConstraintsTableReader(SqlFactory);
            DiagramsTableReader = new DiagramsTableReader(SqlFactory);
            DiagramObjectsTableReader = new DiagramObjectsTableReader(SqlFactory);
            DiagramLinksTableReader = new DiagramLinksTableReader(SqlFactory);
            DocumentTableReader = new DocumentTableReader(SqlFactory);
            ImageTableReader = new ImageTableReader(SqlFactory);
            ObjectScenariosTableReader = new ObjectScenariosTableReader(SqlFactory);
            GlossaryTableReader = new GlossaryTableReader(SqlFactory);
            TrxTypesTableReader = new TrxTypesTableReader(SqlFactory);
            StatusTypesTableReader = new StatusTypesTableReader(SqlFactory);
            ScriptsTableReader = new ScriptsTableReader(SqlFactory);
            ScenarioTypesTableReader = new ScenarioTypesTableReader(SqlFactory);
            RequireTypesTableReader = new RequireTypesTableReader(SqlFactory);
            ConstraintTypesTableReader = new ConstraintTypesTableReader(SqlFactory);
            GenOptTableReader = new GenOptTableReader(SqlFactory);
            ListsTableReader = new ListsTableReader(SqlFactory);
            XRefSystemTableReader = new XRefSystemTableReader(SqlFactory);
            PropertyTypesTableReader = new PropertyTypesTableReader(SqlFactory);
            ObjectTestsTableReader = new ObjectTestsTableReader(SqlFactory);
            UsysTableReader = new UsysTableReader(SqlFactory);
            TemplateTableReader = new TemplateTableReader(SqlFactory);
        }

        #region Table readers
        /// <summary>
        /// Each reader is constructed once in the constructor, and all of them share SqlFactory, so
        /// they all use the same connection.
        /// </summary>
        internal PackagesTableReader PackageTableReader { get; }
        internal StereotypesTableReader StereotypesTableReader { get; }
        internal XRefsTableReader XRefsTableReader { get; }
        internal ObjectsTableReader ObjectsTableReader { get; }
        internal ObjectTagsTableReader ObjectTagsTableReader { get; }
        internal ObjectConstraintsTableReader ObjectConstraintTableReader { get; }
        internal ObjectFilesTableReader ObjectFileTableReader { get; }
        internal ObjectRequiresTableReader ObjectRequiresTableReader { get; }
        internal AttributesTableReader AttributesTableReader { get; }
        internal AttributeTagsTableReader AttributeTagsTableReader { get; }
        internal AttributeConstraintsTableReader AttributeConstraintsTableReader { get; }
        internal OperationsTableReader OperationsTableReader { get; }
        internal OperationTagsTableReader OperationTagsTableReader { get; }
        internal OperationPresTableReader OperationPresTableReader { get; }
        internal OperationParamsTableReader OperationParamsTableReader { get; }
        internal TaggedValueTableReader TaggedValueTableReader { get; }
        internal ConnectorsTableReader ConnectorsTableReader { get; }
        internal ConnectorTagsTableReader ConnectorTagsTableReader { get; }
        internal ConnectorConstraintsTableReader ConnectorConstraintTableReader { get; }
        internal DiagramsTableReader DiagramsTableReader { get; }
        internal DiagramObjectsTableReader DiagramObjectsTableReader { get; }
        internal DiagramLinksTableReader DiagramLinksTableReader { get; }
        internal DocumentTableReader DocumentTableReader { get; }
        internal ImageTableReader ImageTableReader { get; }
        internal ObjectScenariosTableReader ObjectScenariosTableReader { get; }
        internal GlossaryTableReader GlossaryTableReader { get; }
        internal TrxTypesTableReader TrxTypesTableReader { get; }
        internal StatusTypesTableReader StatusTypesTableReader { get; }
        internal ScriptsTableReader ScriptsTableReader { get; }
        internal ScenarioTypesTableReader ScenarioTypesTableReader { get; }
        internal RequireTypesTableReader RequireTypesTableReader { get; }
        internal ConstraintTypesTableReader ConstraintTypesTableReader { get; }
        internal GenOptTableReader GenOptTableReader { get; }
        internal ListsTableReader ListsTableReader { get; }
        internal XRefSystemTableReader XRefSystemTableReader { get; }
        internal PropertyTypesTableReader PropertyTypesTableReader { get; }
        internal ObjectTestsTableReader ObjectTestsTableReader { get; }
        internal UsysTableReader UsysTableReader { get; }
        internal TemplateTableReader TemplateTableReader { get; }
        #endregion

        /// <summary>
        /// Fills the model store from the database; called before the roots are handed out.
        /// </summary>
        public abstract void PrepareReading(ReadOptions options);

        /// <summary>
        /// Subclasses must supply this estimate. Nothing in this class computes it.
        /// </summary>
        public abstract override long ApproximateElementCount { get; }

        /// <summary>
        /// The parameterless overload is the same as passing ReadOptions.Default.
        /// </summary>
        public override IEnumerable<Identifier> GetRootIdentifiers() => GetRootIdentifiers(ReadOptions.Default);

        /// <summary>
        /// Reads the database (once), then returns the stored objects that have no owner.
        /// </summary>
        public override IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
        {
            // A null options argument is replaced by ReadOptions.Default, so PrepareReading never
            // receives null from this path.
            PrepareReading(options ?? ReadOptions.Default);
            // The keys are snapshotted and materialized by ToList, so later adds do not change the
            // returned list. An identifier counts as a root when the store reports no OutEdges
            // under OwnershipReference for it. For example, with stored identifiers {A, B} where
            // only B has such an edge, the result is [A].
            return _identifiers.Keys
                .Where(id => !ModelStore.OutEdges(id, Contracts.Metadata.OwnershipReference).Any())
                .ToList();
        }

        /// <summary>
        /// Adds an object for each guid that EA refers to without a row of its own (VirtualObjects), named by its
        /// entry there.
        /// </summary>
        protected void AddVirtualObjects(TableCache tableCache)
        {
            // Each entry's key becomes the identifier and its value the Name property. An entry
            // whose key is already stored is skipped by TryAddToModelStore, so a real object with
            // the same identifier keeps its own data.
            foreach (var virtualObject in VirtualObjects.Objects)
            {
                var builder = new IntermediateObjectBuilder(virtualObject.Key);
                builder.AddStringProperty("Name", virtualObject.Value);
                TryAddToModelStore(builder.ToIntermediateObject());
            }
        }

        #region Objects
        /// <summary>
        /// Adds the object unless an object of the same identifier is stored; false for such a duplicate.
        /// </summary>
        public bool TryAddToModelStore(IIntermediateObject intermediateObject)
        {
            // The identifier set is claimed first and atomically. When two threads add the same
            // identifier, only one passes. The other returns false without touching the store or
            // firing OnUpdate.
            if (!_identifiers.TryAdd(intermediateObject.Identifier, 0))
            {
                return false;
            }

            ModelStore.AddOrUpdate(intermediateObject);
            // OnUpdate fires only for objects actually admitted. Duplicates never raise progress.
            OnUpdate?.Invoke();
            return true;
        }

        /// <summary>
        /// This and the following object-adding aliases all delegate to TryAddToModelStore, so
        /// duplicate rejection and OnUpdate behave identically whichever name a caller uses. The
        /// void variants drop the duplicate indicator.
        /// </summary>
        public bool AddIntermediateObject(IIntermediateObject intermediateObject) => TryAddToModelStore(intermediateObject);

        public bool AddEntry(IIntermediateObject intermediateObject) => TryAddToModelStore(intermediateObject);

        public bool AddTracedObject(IIntermediateObject intermediateObject)
        {
            // The trace message is logged before the duplicate check, so it also appears for
            // rejected objects.
            _logger.Trace("Adding {0}", intermediateObject.Identifier);
            return TryAddToModelStore(intermediateObject);
        }

        public void AddReadedObject(IIntermediateObject intermediateObject) => TryAddToModelStore(intermediateObject);

        public void AddObject(IIntermediateObject intermediateObject) => TryAddToModelStore(intermediateObject);

        public void AddObjects(params IIntermediateObject[] intermediateObjects)
        {
            // Each element is added independently. Duplicates inside the array or already stored
            // are skipped silently, and an empty array does nothing.
            foreach (var intermediateObject in intermediateObjects)
            {
                TryAddToModelStore(intermediateObject);
            }
        }

        public void HandleIntermediateObject(IIntermediateObject intermediateObject) => TryAddToModelStore(intermediateObject);

        public IIntermediateObject AddAndLoadIntermediate(IIntermediateObject intermediateObject)
        {
            // The argument is returned even when it was rejected as a duplicate, so the returned
            // instance may differ from the one held in the store.
            TryAddToModelStore(intermediateObject);
            return intermediateObject;
        }

        /// <summary>
        /// Loads a stored object; null when none is stored under the identifier.
        /// </summary>
        public IIntermediateObject AddAndLoadIntermediate(Identifier identifier) => GetObject(identifier);

        /// <summary>
        /// Stores the object in place of the one of the same identifier.
        /// </summary>
        public void ReplaceIntermediateObject(IIntermediateObject intermediateObject)
        {
            // The result of TryAdd is ignored so that replacement works whether or not the
            // identifier was known. Unlike TryAddToModelStore, this path never raises OnUpdate.
            _identifiers.TryAdd(intermediateObject.Identifier, 0);
            ModelStore.AddOrUpdate(intermediateObject);
        }

        public void RemoveFromModelStore(IIntermediateObject intermediateObject)
        {
            // Both the identifier set and the store are updated, keeping them aligned. A later
            // TryAddToModelStore with the same identifier is then admitted again.
            _identifiers.TryRemove(intermediateObject.Identifier, out _);
            ModelStore.Remove(intermediateObject.Identifier);
        }

        /// <summary>
        /// Removes and returns the stored object; null when none is stored under the identifier.
        /// </summary>
        public IIntermediateObject GetAndRemoveObject(Identifier identifier)
        {
            // The identifier set acts as the gatekeeper. An identifier not in the set yields null,
            // and the store is not consulted.
            if (!_identifiers.TryRemove(identifier, out _))
            {
                return null;
            }

            // The object is fetched before Remove so that it can still be returned after the store
            // drops it.
            var intermediateObject = ModelStore.Get(identifier);
            ModelStore.Remove(identifier);
            return intermediateObject;
        }
        #endregion

        #region References
        /// <summary>
        /// This and the other reference aliases pass the reference to the store unchanged. Unlike
        /// objects, references are not deduplicated here and do not raise OnUpdate.
        /// </summary>
        public void AddIntermediateReference(IntermediateReference reference) => ModelStore.AddReference(reference);

        public void AddReference(IntermediateReference reference) => ModelStore.AddReference(reference);

        public void AddEntry(IntermediateReference reference) => ModelStore.AddReference(reference);

        public void AddReadedObject(IntermediateReference reference) => ModelStore.AddReference(reference);

        public void AddAndLoadReference(IntermediateReference reference) => ModelStore.AddReference(reference);

        public void HandleIntermediateReference(IntermediateReference reference) => ModelStore.AddReference(reference);

        public void AddTracedReference(IntermediateReference reference)
        {
            // The source, target and group name are logged at Trace level before the reference is
            // stored.
            _logger.Trace("Adding reference {0} -> {1} ({2})", reference.Source, reference.Target, reference.GroupName);
            ModelStore.AddReference(reference);
        }
        #endregion

        #region Errors
        /// <summary>
        /// Records the error and logs where (data source and table) it was found.
        /// </summary>
        public void AddError(Identifier identifier, IErrorInfo errorInfo, string dataSource, string tableName)
        {
            // The error is recorded through the two-argument overload first. The Debug log line
            // then adds the data source and table name, which that record does not take.
            AddError(identifier, errorInfo);
            _logger.Debug("{0} [{1}, {2}]: {3}", identifier, dataSource, tableName, errorInfo.ErrorMessage);
        }

        /// <summary>
        /// Both this alias and the two after it forward to the four-argument AddError, so each
        /// records and logs the error identically.
        /// </summary>
        public void AddEntry(Identifier identifier, IErrorInfo errorInfo, string dataSource, string tableName) =>
            AddError(identifier, errorInfo, dataSource, tableName);

        public void HandleError(Identifier identifier, IErrorInfo errorInfo, string dataSource, string tableName) =>
            AddError(identifier, errorInfo, dataSource, tableName);

        public void AddErrorWithExplanation(Identifier identifier, IErrorInfo errorInfo, string dataSource, string tableName) =>
            AddError(identifier, errorInfo, dataSource, tableName);
        #endregion

        public override void Dispose()
        {
            // The null-conditional covers a store that was never assigned. The store is disposed
            // before the base class's own Dispose runs.
            ModelStore?.Dispose();
            base.Dispose();
        }
    }
}
