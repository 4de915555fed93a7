/*
 * Reads the EA diagram table into intermediate objects, then replaces each diagram's numeric
 * parent ids with GUID-based references. ReadAllTableEntries must run first. It stores two fresh
 * dictionaries in the TableCache (diagram id to entry, and identifier to diagram id) and fills
 * them row by row, while handing each built object to the reader.
 * ResolveIdToGuidReferencesUsingCache runs once the object, package and connector caches are also
 * filled. It gives each diagram one Owner reference, falling back to a lost-and-found surrogate,
 * and rewrites the object and connector ids inside StyleEx as GUIDs.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    public sealed class DiagramsTableReader : TableReaderBase, ITableReader
    {
        private static readonly Regex ObjectIdRegex = new Regex(@"(?<=@SE:)(\d*)", RegexOptions.Compiled);
        private static readonly Regex ConnectorIdRegex = new Regex(@"(?<=@SC:ConID_)(\d*)", RegexOptions.Compiled);

        /// <summary>
        /// The table name passed to the base becomes TableName, which the missing-owner errors in
        /// ResolveIdToGuidReferencesUsingCache report together with the connection's data source.
        /// </summary>
        internal DiagramsTableReader(ISqlFactory sqlFactory) : base(EaTable.t_diagram.ToInvariantString(), sqlFactory) { }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // Both dictionaries are put into the cache before reading, so the cache holds the same
            // instances that ReadData fills; rows rejected in ReadData never appear in either.
            var allTableEntries = new Dictionary<int, DiagramEntry>();
            tableCache.DiagramTableEntries = allTableEntries;
            var guidIdDictionary = new Dictionary<Identifier, int>();
            tableCache.DiagramsGuid2IdDictionary = guidIdDictionary;
            ReadData(allTableEntries, guidIdDictionary, reader);
        }

        /// <summary>
        /// Needs the diagram, object and package caches filled (checked below), and the connector
        /// cache too, because the StyleEx rewrite reads tableCache.ConnectorTableEntries directly.
        /// The owner is chosen in this order: parent object, then the package or its element, then
        /// a surrogate.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var docEntries = tableCache.DiagramTableEntries;
            var objEntries = tableCache.ObjectTableEntries;
            var packageEntries = tableCache.PackageTableEntries;

            if (docEntries == null) { throw new ArgumentException("tableCache.DiagramTableEntries must be not null, but it is. Read the table entries from the DB first."); }
            if (objEntries == null) { throw new ArgumentException("tableCache.ObjectTableEntries must be not null, but it is. Read the table entries from the DB first."); }
            if (packageEntries == null) { throw new ArgumentException("tableCache.PackageTableEntries must not be null. Read the table entries from the DB first."); }

            // Each iteration adds exactly one Owner reference, either to a resolved owner or to
            // the surrogate, plus at most one missing-reference error.
            foreach (var dia in docEntries.Values)
            {
                var packageFound = packageEntries.TryGetValue(dia.ParentPackageId, out var pack);

                // An object match wins over a package match even when both lookups succeed.
                var objectFound = objEntries.TryGetValue(dia.ParentObjectId, out var obj);

                Identifier ownerGuid = null;

                if (objectFound)
                {
                    ownerGuid = obj.Identifier;

                    // Only a diagram whose parent object is found gets this extra ReverseUpdate
                    // reference from the diagram to that object; package-owned diagrams get none.
                    reader.AddEntry(new IntermediateReference(dia.Identifier, obj.Identifier, "ReverseUpdate"));
                }
                else if (packageFound)
                {
                    // A PackageObjectId of -1 or below marks a package without its own element
                    // row, so the package itself is the owner. Otherwise the owner is the object
                    // that represents the package: PackageObjectId 42 resolves to object 42's
                    // identifier.
                    var packageHasNoObject = pack.PackageObjectId <= -1;

                    if (packageHasNoObject)
                    {
                        ownerGuid = pack.Identifier;
                    }
                    else
                    {
                        var packageObjectFound = objEntries.TryGetValue(pack.PackageObjectId, out var packageObject);

                        if (packageObjectFound)
                        {
                            ownerGuid = packageObject.Identifier;
                        }
                        else
                        {
                            // The package's element id has no cached object, so a missing Owner
                            // error is recorded; ownerGuid stays null, and the surrogate branch
                            // below still gives the diagram an owner.
                            reader.AddEntry(dia.Identifier, new MissingReferenceErrorInfo("Owner", pack.PackageObjectId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                        }
                    }
                }
                else
                {
                    // Neither the parent object nor the package exists; the error reports the
                    // package id, and the surrogate owner is used below.
                    reader.AddEntry(dia.Identifier, new MissingReferenceErrorInfo("Owner", dia.ParentPackageId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                }

                if (ownerGuid != null)
                {
                    reader.AddEntry(new IntermediateReference(dia.Identifier, ownerGuid, "Owner"));
                }
                else
                {
                    // The LostAndFound singleton supplies the surrogate object whose identifier
                    // becomes the owner, so no diagram is left without an Owner reference.
                    var missingGuid = LostAndFound.Instance.GetSurrogate(CYRIVEL.DataModels.MyUml.Uml2.AllUmlTypes.ea_Diagram /*Not really true, but let's take that, because it's closest*/);
                    reader.AddEntry(new IntermediateReference(dia.Identifier, missingGuid.Identifier, "Owner"));
                }

                // The object was added to the reader in ReadData with the trimmed StyleEx. If it
                // cannot be fetched or has no StyleEx, the rewrite is skipped, which also means
                // diaObject is non-null at the AddEntry below.
                var diaObject = reader.GetObject(dia.Identifier);
                var styleExProperty = diaObject?.GetPropertyValue("StyleEx", "EADB", "");

                if (!string.IsNullOrEmpty(styleExProperty))
                {
                    // Replace all ids with guids:
                    // Example value: @SE:4666;@CONNECTOR:eaconn-dotted;@ER:600000358;@ER:500000003;@ER:700000074;@ER:500000005;@ER:600000352;@ER:600000353;
                    var res = ObjectIdRegex.Replace(styleExProperty, m =>
                                                                         {
                                                                             // Ids that do not parse or have no cached object are
                                                                             // left as they are. With object 4666 cached under
                                                                             // GUID G, "@SE:4666;" becomes "@SE:G;", while
                                                                             // "@SE:9;" for an unknown 9 stays the same.
                                                                             if (int.TryParse(m.Value, out var id) && tableCache.ObjectTableEntries.TryGetValue(id, out var toReplace))
                                                                             {
                                                                                 // replace id of an object with its guid
                                                                                 return toReplace.Identifier.Id;
                                                                             }

                                                                             // keep unrecognized value as is; whatever it is
                                                                             return m.Value;
                                                                         }
                                              );

                    // Runs on the output of the object pass; the two patterns have different
                    // prefixes, so each pass touches only its own ids.
                    res = ConnectorIdRegex.Replace(res, m =>
                                                        {
                                                            if (int.TryParse(m.Value, out var id) && tableCache.ConnectorTableEntries.TryGetValue(id, out var toReplace))
                                                            {
                                                                // replace id of a connector with its guid
                                                                return toReplace.Identifier.Id;
                                                            }

                                                            // keep unrecognized value as is; whatever it is
                                                            return m.Value;
                                                        }
                                       );

                    // AddOrUpdateProperty returns the updated object, which is given back to the
                    // reader so that it holds the rewritten StyleEx.
                    reader.AddEntry(diaObject.AddOrUpdateProperty("StyleEx", "EADB", res));
                }
            }
        }

        /// <summary>
        /// Runs the t_diagram query and turns each row into an intermediate object plus cache
        /// entries. A row is dropped with a Fatal error when Diagram_ID or Package_ID does not
        /// parse, or when the reader rejects its GUID as a duplicate; in those cases nothing
        /// reaches either dictionary.
        /// </summary>
        private void ReadData(IDictionary<int, DiagramEntry> allTableEntries, IDictionary<Identifier, int> guid2IdDictionary, EaDbReaderBase dbReader, string whereClause = null)
        {
            // A non-empty whereClause is appended after one space to the provided statement, and
            // the boolean tells the factory whether a clause is absent.
            var sqlSt = SqlFactory.ProvideSqlStatement(SqlStatements.t_diagram, string.IsNullOrEmpty(whereClause));

            if (!string.IsNullOrEmpty(whereClause))
            {
                sqlSt = $"{sqlSt} {whereClause}";
            }

            SqlFactory.ExecuteQueryReadingFunc(sqlSt, reader =>
                                                      {
                                                          // ea_guid becomes the identity of the built object
                                                          // and, for accepted rows, the key in
                                                          // guid2IdDictionary.
                                                          var eaGuid = reader["ea_guid"].ToInvariantString(); // NOT NULL

                                                          var intermediateObject = new IntermediateObjectBuilder(eaGuid);

                                                          // Ids are kept as strings here and parsed further
                                                          // down, after all properties are collected, so parse
                                                          // failures can be reported against the object's
                                                          // identifier.
                                                          var diagId    = reader["Diagram_ID"].ToInvariantString();
                                                          var parentId  = reader["ParentID"].ToInvariantString();
                                                          var packageId = reader["Package_ID"].ToInvariantString();
                                                          var styleEx   = reader["StyleEx"].ToInvariantString();

                                                          // The value for StyleEx if set to 'EA_SaveTag=<random-GUID>;' is maintained by the tool itself (i.e. Enterprise
                                                          // Architect) and values passed will be ignored and overwritten (in save). So it should be save to remove it and
                                                          // store the value in memory only.
                                                          var indexOfSaveTagProperty = styleEx.IndexOf("EA_SaveTag=", StringComparison.InvariantCulture);
                                                          // Removes "EA_SaveTag=...;" up to and including the
                                                          // next semicolon. Example: "A=1;EA_SaveTag=x;B=2;"
                                                          // becomes "A=1;B=2;", because the cut starts at
                                                          // "EA_SaveTag=".
                                                          if (indexOfSaveTagProperty >= 0)
                                                          {
                                                              // If no semicolon follows the tag, the value is left
                                                              // untouched; only the first EA_SaveTag occurrence is
                                                              // removed.
                                                              var indexOfNextSemiColon = styleEx.IndexOf(";", indexOfSaveTagProperty, StringComparison.InvariantCulture);
                                                              if (indexOfNextSemiColon >= 0)
                                                              {
                                                                  // The second Substring takes everything after the
                                                                  // semicolon; its length, Length - index - 1, is
                                                                  // exactly the remaining characters, so a tag at the
                                                                  // end of the string leaves an empty tail.
                                                                  styleEx = styleEx.Substring(0, indexOfSaveTagProperty) + styleEx.Substring(indexOfNextSemiColon + 1, styleEx.Length - indexOfNextSemiColon - 1);
                                                              }
                                                          }

                                                          // Diagram_Type and Stereotype are written into the
                                                          // meta info here, before CalculateEaType runs
                                                          // further down.
                                                          var metInfo = intermediateObject.MetaInfo;
                                                          metInfo.AddEaTableInfoTag(EaTable.t_diagram);
                                                          metInfo.AddInfoTagFromRecord("Diagram_Type", reader);
                                                          metInfo.AddInfoTagFromRecord("Stereotype", reader);

                                                          intermediateObject.AddInvariantStringFromRecord("Name", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("Notes", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("cx", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("cy", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("Orientation", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("Scale", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("Stereotype", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("TPos", reader);
                                                          // StyleEx comes from the trimmed local value rather
                                                          // than the record, so the save tag never reaches the
                                                          // intermediate object.
                                                          intermediateObject.AddStringProperty("StyleEx", styleEx); // use modified StyleEx value
                                                          intermediateObject.AddInvariantStringFromRecord("Swimlanes", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("Author", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("Version", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("Locked", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("ShowDetails", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("ShowForeign", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("ShowPackageContents", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("AttPri", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("AttPro", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("AttPub", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("PDATA", reader);
                                                          // Package_ID is stored from the string read above;
                                                          // its integer form is checked only later.
                                                          intermediateObject.AddStringProperty("Package_ID", packageId);
                                                          intermediateObject.AddInvariantStringFromRecord("CreatedDate", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("ModifiedDate", reader);

                                                          // A non-numeric Diagram_ID is fatal: the row is
                                                          // abandoned, and the builder with all its collected
                                                          // properties is discarded.
                                                          if (!int.TryParse(diagId, out var diagIdInt))
                                                          {
                                                              dbReader.AddError(intermediateObject.Identifier, new UnexpectedTypeReadErrorInfo("Diagram_ID", diagId, typeof(int), Category.Fatal));
                                                              return;
                                                          }

                                                          // An empty ParentID means no parent element and
                                                          // becomes -1. A non-numeric one is only a Reading
                                                          // error: int.TryParse then leaves 0 in parentIdInt,
                                                          // and the row goes on with that value.
                                                          var parentIdInt = -1;
                                                          if (!string.IsNullOrEmpty(parentId))
                                                          {
                                                              if (!int.TryParse(parentId, out parentIdInt))
                                                              {
                                                                  dbReader.AddError(intermediateObject.Identifier, new UnexpectedTypeReadErrorInfo("ParentID", parentId, typeof(int), Category.Reading));
                                                              }
                                                          }

                                                          // Package_ID is required, so a non-numeric value is
                                                          // fatal and ends the row just like a bad Diagram_ID.
                                                          if (!int.TryParse(packageId, out var packageIdInt))
                                                          {
                                                              dbReader.AddError(intermediateObject.Identifier, new UnexpectedTypeReadErrorInfo("Package_ID", packageId, typeof(int), Category.Fatal));
                                                              return;
                                                          }

                                                          // Reached only by rows whose ids parsed, after all
                                                          // info tags are in place.
                                                          metInfo.CalculateEaType();

                                                          // The entry keeps the numeric ids that
                                                          // ResolveIdToGuidReferencesUsingCache later looks up
                                                          // in the object and package caches.
                                                          var diagramEntry = new DiagramEntry(intermediateObject.Identifier, diagIdInt, parentIdInt, packageIdInt);

                                                          // The reader signals a rejected object by returning
                                                          // false, which is treated as a duplicate GUID; the
                                                          // entry is then left out of both dictionaries, so
                                                          // they describe only objects the reader holds.
                                                          if (!dbReader.AddEntry(intermediateObject.ToIntermediateObject()))
                                                          {
                                                              dbReader.AddError(intermediateObject.Identifier, new DuplicateGuidErrorInfo(EaTable.t_diagram.ToString(), ErrorCode.DuplicateGuid, Category.Fatal));
                                                              return;
                                                          }

                                                          // Dictionary.Add throws if the same Diagram_ID or
                                                          // identifier is already present.
                                                          allTableEntries.Add(diagIdInt, diagramEntry);
                                                          guid2IdDictionary.Add(intermediateObject.Identifier, diagIdInt);
                                                      }
            );
        }
    }
}
