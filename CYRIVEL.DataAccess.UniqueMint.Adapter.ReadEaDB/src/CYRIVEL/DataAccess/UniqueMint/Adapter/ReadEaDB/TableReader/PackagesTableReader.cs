using System;
using System.Collections.Generic;
using System.Data;
using App.DataUtilities;
using EntryTypes;
using LookupEntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;
using NLog;
using IIntermediatePackage = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;
using IIntermediateType = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Class containing the logic to fetch a specific table ("<see cref="Enum"/>")
    /// from the EA-DB. 
    /// </summary>
    public sealed class PackagesTableReader : TableReaderBase, ITableReader
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="PackagesTableReader"/> class.
        /// </summary>
        /// <param name="sqlFactory">The sql factory.</param>
        internal PackagesTableReader(ISqlFactory sqlFactory)
            : base(EaTable.t_package.ToInvariantString(), sqlFactory)
        {
        }

        /// <summary>
        /// Reads all table entries into given dictionary database.
        /// Also generates Guid->Id dictionary.
        /// </summary>
        /// <param name="tableCache">The table cache.</param>
        /// <param name="reader">The reader.</param>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var allTableEntries = new Dictionary<int, PackageEntry>();
            tableCache.PackageTableEntries = allTableEntries;

            var guid2IdDictionary = new Dictionary<Identifier, int>();
            tableCache.PackagesGuid2IdDictionary = guid2IdDictionary;

            ReadData(allTableEntries, guid2IdDictionary, reader);

            // Parent links are resolved right after reading, because both ends live in this same
            // table; ResolveIdToGuidReferencesUsingCache therefore has nothing to do.
            foreach (var packageEntry in allTableEntries.Values)
            {
                // Only 0 means "no parent" here, marking a root package; -1 would be looked up and
                // reported as missing.
                if (packageEntry.ParentPackageId != 0)
                {
                    if (allTableEntries.TryGetValue(packageEntry.ParentPackageId, out var parentId))
                    {
                        reader.AddIntermediateReference(new IntermediateReference(packageEntry.Identifier, parentId.Identifier, nameof(IIntermediatePackage.Owner)));
                    }
                    else
                    {
                        // An unknown parent is replaced by the package surrogate and reported, so
                        // the package still has an Owner.
                        var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                        reader.AddIntermediateReference(new IntermediateReference(packageEntry.Identifier, surrogate.Identifier, nameof(IIntermediatePackage.Owner)));
                        reader.AddError(packageEntry.Identifier, new MissingReferenceErrorInfo(nameof(IIntermediatePackage.Owner), packageEntry.ParentPackageId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
            }
        }

        /// <summary>
        /// For each stored object the references to other objects are stored as Id, instead of as Guid.
        /// This method resolves these references and adds Intermediate References to the collection in the ModelBluePrint.
        /// </summary>
        /// <param name="tableCache">The table cache.</param>
        /// <param name="reader">The reader.</param>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            _logger.Warn("Package Table has no references, the method call is useless (ResolveIdToGuidReferencesUsingCache).");
        }

        /// <summary>
        /// Reads data from table in given case and
        /// adds intermediate objects to Model Repository.
        /// </summary>
        /// <param name="allTableEntries">The all table entries.</param>
        /// <param name="guid2IdDictionary">The Guid 2 id dictionary.</param>
        /// <param name="dbReader">The db reader.</param>
        /// <param name="whereClause">The where clause.</param>
        private void ReadData(IDictionary<int, PackageEntry> allTableEntries, IDictionary<Identifier, int> guid2IdDictionary, EaDbReaderBase dbReader, string whereClause = null)
        {
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_package, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                sql = sql + " " + whereClause;
            }

            SqlFactory.ExecuteQueryReadingFunc(sql,
                reader =>
                {
                    var guid = ((IDataRecord)reader)["ea_guid"].ToInvariantString();
                    var intermediateObjectBuilder = new IntermediateObjectBuilder((Identifier)guid);

                    var pMetaInfoBuilder = intermediateObjectBuilder.MetaInfo;
                    pMetaInfoBuilder.AddEaTableInfoTag(EaTable.t_package);

                    var strPackageId = ((IDataRecord)reader)["Package_ID"].ToInvariantString();
                    var strParentId = ((IDataRecord)reader)["Parent_ID"].ToInvariantString();

                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediatePackage.Name), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediatePackage.Notes), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediatePackage.CodePath), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediatePackage.Namespace), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediatePackage.PackageFlags), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediatePackage.TPos), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediatePackage.IsControlled), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediatePackage.XMLPath), reader);
                    // Parent_ID is kept as a raw string property under its column name.
                    intermediateObjectBuilder.AddStringProperty("Parent_ID", strParentId);

                    // A row whose Package_ID or Parent_ID is not an integer is reported and
                    // skipped entirely.
                    if (!int.TryParse(strPackageId, out var packageId))
                    {
                        dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Package_ID", strPackageId, typeof(int), Category.Reading));
                        return;
                    }

                    if (!int.TryParse(strParentId, out var parentId))
                    {
                        dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Parent_ID", strParentId, typeof(int), Category.Reading));
                        return;
                    }

                    pMetaInfoBuilder.CalculateEaType();

                    var pPackageEntry = new PackageEntry(intermediateObjectBuilder.Identifier, packageId, parentId);
                    // Both Add calls throw on a duplicate Package_ID or a duplicate guid, aborting
                    // the read.
                    allTableEntries.Add(packageId, pPackageEntry);

                    guid2IdDictionary.Add(intermediateObjectBuilder.Identifier, packageId);

                    dbReader.AddIntermediateObject(intermediateObjectBuilder.ToIntermediateObject());
                });
        }

        /// <summary>
        /// For each package entry the entries from the <see cref="ObjectTableReader"/> are added.
        /// </summary>
        /// <param name="tableCache">The table cache.</param>
        /// <param name="reader">The reader.</param>
        /// <exception cref="System.ArgumentException">
        /// tableCache.ObjectTableEntries must be not null, but it is. Read the table entries from the DB first.
        /// or
        /// tableCache.PackageTableEntries must be not null, but it is. Read the table entries from the DB first.
        /// </exception>
        internal void MergePackageIntoCorrespondingObject(TableCache tableCache, EaDbReaderBase reader)
        {
            var pObjectTableEntries = tableCache.ObjectTableEntries;
            var pPackageTableEntries = tableCache.PackageTableEntries;
            if (pObjectTableEntries == null)
            {
                throw new ArgumentException("tableCache.ObjectTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }
            if (pPackageTableEntries == null)
            {
                throw new ArgumentException("tableCache.PackageTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }

            // Guid mismatches must be fixed first, since that step changes the
            // ObjectsGuid2IdDictionary consulted in the loop below.
            CheckPackagesForDifferentObjectGuid(tableCache, reader);

            foreach (var packageEntry in pPackageTableEntries.Values)
            {
                // The root package gets default type properties; Scope is "Public" and the others
                // are empty strings.
                if (packageEntry.ParentPackageId == 0)
                {
                    // The Root Package needs to have some properties
                    var intermediatePackage = reader.GetObject(packageEntry.Identifier);
                    intermediatePackage = intermediatePackage.WithStringProperty(nameof(IIntermediateType.Alias), "");
                    intermediatePackage = intermediatePackage.WithStringProperty(nameof(IIntermediateType.Scope), "Public");
                    intermediatePackage = intermediatePackage.WithStringProperty(nameof(IIntermediateType.Stereotype), "");
                    intermediatePackage = intermediatePackage.WithStringProperty(nameof(IIntermediateType.Abstract), "");
                    intermediatePackage = intermediatePackage.WithStringProperty(nameof(IIntermediateType.IsActive), "");
                    reader.ReplaceIntermediateObject(intermediatePackage);
                }
                else if (!tableCache.ObjectsGuid2IdDictionary.ContainsKey(packageEntry.Identifier))
                {
                    // A non-root package with no matching object row gets the same defaults, and
                    // the gap is only logged, not reported as an error.
                    var intermediatePackage = reader.GetObject(packageEntry.Identifier);
                    intermediatePackage = intermediatePackage.WithStringProperty(nameof(IIntermediateType.Alias), "");
                    intermediatePackage = intermediatePackage.WithStringProperty(nameof(IIntermediateType.Scope), "Public");
                    intermediatePackage = intermediatePackage.WithStringProperty(nameof(IIntermediateType.Stereotype), "");
                    intermediatePackage = intermediatePackage.WithStringProperty(nameof(IIntermediateType.Abstract), "");
                    intermediatePackage = intermediatePackage.WithStringProperty(nameof(IIntermediateType.IsActive), "");
                    reader.ReplaceIntermediateObject(intermediatePackage);
                    _logger.Info("Corresponding Object Table Entry of Non-Root Package wasn't found. Package Guid: {0}", packageEntry.Identifier);
                }
            }
        }

        /// <summary>
        /// Checks if two corresponding objects of two different packages have a different guid.
        /// </summary>
        /// <param name="tableCache">The table cache.</param>
        /// <param name="reader">The reader.</param>
        private void CheckPackagesForDifferentObjectGuid(TableCache tableCache, EaDbReaderBase reader)
        {
            // Maps each object row to the package it claims to represent when their guids differ.
            var toUpdatedEntries = new Dictionary<ObjectEntry, PackageEntry>();
            var identifiersOfCorrectElements = new HashSet<Identifier>();

            // Check all Objects where the Package Id (Corresponding Package Id) and Guid don't match
            // i.e. a different Guid was assigned to the package during the creation in the modeling tool
            foreach (KeyValuePair<int, ObjectEntry> pObjectTableEntry in tableCache.ObjectTableEntries)
            {
                // CorrespondingPackageId 0 and -1 mean the object is not a package; unknown
                // package ids are skipped without error.
                if (pObjectTableEntry.Value.CorrespondingPackageId != 0 && pObjectTableEntry.Value.CorrespondingPackageId != -1
                    && tableCache.PackageTableEntries.ContainsKey(pObjectTableEntry.Value.CorrespondingPackageId))
                {
                    var packageEntry = tableCache.PackageTableEntries[pObjectTableEntry.Value.CorrespondingPackageId];
                    if (packageEntry.Identifier != pObjectTableEntry.Value.Identifier)
                    {
                        // The mismatch is reported against the package guid, naming the object
                        // guid it disagrees with.
                        reader.AddError(packageEntry.Identifier, new GuidMismatchErrorInfo(pObjectTableEntry.Value.Identifier));
                        identifiersOfCorrectElements.Add(packageEntry.Identifier);
                        toUpdatedEntries.Add(pObjectTableEntry.Value, packageEntry);
                    }
                }
            }

            foreach (KeyValuePair<ObjectEntry, PackageEntry> toUpdatedEntry in toUpdatedEntries)
            {
                // Gets the Package Surrogate and add the Guid of the corresponding object to the meta info object
                var intermPackageSurrogate = reader.GetObject(toUpdatedEntry.Value.Identifier);
                // Both objects record the object guid as a meta tag, so the original object guid
                // stays traceable after the merge.
                intermPackageSurrogate = intermPackageSurrogate.WithMetaTag("AdditionalObjectGuid", toUpdatedEntry.Key.Identifier.Id);

                // Object whose Guid should be assigned to the package
                var intermObject = reader.GetObject(toUpdatedEntry.Key.Identifier);
                intermObject = intermObject.WithMetaTag("AdditionalObjectGuid", toUpdatedEntry.Key.Identifier.Id);

                // Get all property of the surrogate package and assigned them the object entry. afterwards they can be deleted
                var intermObjBuilder = intermObject.ToBuilder();
                // Package properties override object properties of the same name and namespace.
                foreach (IntermediateProperty property in intermPackageSurrogate.PropertyBag)
                {
                    intermObjBuilder.AddOrUpdateProperty(property.Name, property.Namespace, property.Value);
                }

                // The package object is stored with its new meta tag before it is overwritten by
                // the merged object below.
                reader.ReplaceIntermediateObject(intermPackageSurrogate);
                // The set holds the package guids collected in the first loop, so an object is
                // removed here unless its guid is one of them.
                if (!identifiersOfCorrectElements.Contains(intermObject.Identifier))
                {
                    reader.RemoveFromModelStore(intermObject);
                }

                // take the surrogate, add all properties from the object an change the identifier to the one from
                // the corresponding package
                reader.ReplaceIntermediateObject(intermObjBuilder.ToIntermediateObject().WithIdentifier(toUpdatedEntry.Value.Identifier));

                // update the guid -> id dictionary
                tableCache.ObjectsGuid2IdDictionary.Remove(toUpdatedEntry.Key.Identifier);
                // The object's id is now reachable under the package guid; the old object guid key
                // is dropped so lookups find only the merged identity.
                if (tableCache.ObjectsGuid2IdDictionary.ContainsKey(toUpdatedEntry.Value.Identifier))
                {
                    tableCache.ObjectsGuid2IdDictionary[toUpdatedEntry.Value.Identifier] = toUpdatedEntry.Key.ObjectId;
                }
                else
                {
                    tableCache.ObjectsGuid2IdDictionary.Add(toUpdatedEntry.Value.Identifier, toUpdatedEntry.Key.ObjectId);
                }

                // Finally change the identifier of the object entry
                toUpdatedEntry.Key.Identifier = toUpdatedEntry.Value.Identifier;
                _logger.Trace("IntermediateObject for entry from t_object and objectTableEntry corrected, metainfo tag for additional object guid added.");
            }
        }
    }
}
