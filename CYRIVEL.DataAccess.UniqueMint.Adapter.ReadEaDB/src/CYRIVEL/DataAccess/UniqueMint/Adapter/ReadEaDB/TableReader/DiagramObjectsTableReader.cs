/*
 * Reads diagram object rows in two phases. ReadData turns each row into an intermediate object
 * carrying its rectangle, its rebuilt ObjectStyle and a Sequence value from a per-diagram
 * OverlapBitmap. It pulls any ImageID out of the style and records a DiagramObjectEntry, keyed by
 * Instance_ID, in the cache. ResolveIdToGuidReferencesUsingCache then needs the diagram, object
 * and image tables already cached and resolves each entry's ids. Where both the diagram and the
 * represented object resolve, it re-keys the stored object under an identifier derived from that
 * pair and adds Owner, Represents and, if one was found, Image references.
 */
using System;
using System.Collections.Generic;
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
    /// <summary>
    /// This class reads the t_diagramobjects.
    /// </summary>
    public sealed class DiagramObjectsTableReader : TableReaderBase, ITableReader
    {
        internal DiagramObjectsTableReader(ISqlFactory sqlFactory)
            : base(EaTable.t_diagramobjects.ToInvariantString(), sqlFactory)
        {
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var diagramObjectTableEntries = new Dictionary<int, DiagramObjectEntry>();
            tableCache.DiagramObjectTableEntries = diagramObjectTableEntries;
            // A fresh empty dictionary is installed on each read; ReadData does not fill it.
            tableCache.DiagramObjectsGuid2IdDictionary = new Dictionary<Identifier, int>();
            ReadData(diagramObjectTableEntries, reader);
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var diagramObjectTableEntries = tableCache.DiagramObjectTableEntries;
            var diagramTableEntries = tableCache.DiagramTableEntries;
            var objectTableEntries = tableCache.ObjectTableEntries;
            var imageTableEntries = tableCache.ImageTableEntries;

            // These four checks enforce call order: the diagram, object and image tables must
            // already be in the cache.
            if (diagramObjectTableEntries == null)
            {
                throw new ArgumentException("tableCache.DiagramObjectTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }
            if (diagramTableEntries == null)
            {
                throw new ArgumentException("tableCache.DiagramTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }
            if (objectTableEntries == null)
            {
                throw new ArgumentException("tableCache.ObjectTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }
            if (imageTableEntries == null)
            {
                throw new ArgumentException("tableCache.ImageTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }

            foreach (var diagramObjectTableEntry in diagramObjectTableEntries.Values)
            {
                Identifier diagramGuid = null;
                // 0 and -1 both mean no diagram and give a ReferenceNotSet error. An id missing
                // from the diagram cache gives a MissingReference error carrying that id.
                if ((diagramObjectTableEntry.DiagramId != 0) && (diagramObjectTableEntry.DiagramId != -1))
                {
                    DiagramEntry diagramTableEntry;
                    if (diagramTableEntries.TryGetValue(diagramObjectTableEntry.DiagramId, out diagramTableEntry))
                    {
                        diagramGuid = diagramTableEntry.Identifier;
                    }
                    else
                    {
                        reader.AddError(diagramObjectTableEntry.Identifier,
                            new MissingReferenceErrorInfo(Category.Model, "Owner", diagramObjectTableEntry.DiagramId.ToInvariantString()),
                            SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    reader.AddError(diagramObjectTableEntry.Identifier,
                        new ReferenceNotSetErrorInfo(Category.Model, "Owner", "DiagramId", ErrorCode.EaDb | ErrorCode.Reader),
                        SqlFactory.DbConnection.DataSource, TableName);
                }

                Identifier imageGuid = null;
                // The image is optional, so 0 and -1 are skipped without any error. Only an id
                // absent from the image cache is reported, and it is reported as ReferenceNotSet
                // rather than MissingReference.
                if ((diagramObjectTableEntry.ImageId != 0) && (diagramObjectTableEntry.ImageId != -1))
                {
                    ImageEntry imageTableEntry;
                    if (imageTableEntries.TryGetValue(diagramObjectTableEntry.ImageId, out imageTableEntry))
                    {
                        imageGuid = imageTableEntry.Identifier;
                    }
                    else
                    {
                        reader.AddError(diagramObjectTableEntry.Identifier,
                            new ReferenceNotSetErrorInfo(Category.Model, "Image", "ImageID", ErrorCode.EaDb | ErrorCode.Reader),
                            SqlFactory.DbConnection.DataSource, TableName);
                    }
                }

                Identifier guidObject = null;
                if ((diagramObjectTableEntry.RepresentedObjectId != 0) && (diagramObjectTableEntry.RepresentedObjectId != -1))
                {
                    ObjectEntry objectTableEntry;
                    if (objectTableEntries.TryGetValue(diagramObjectTableEntry.RepresentedObjectId, out objectTableEntry))
                    {
                        guidObject = objectTableEntry.Identifier;
                    }
                    else
                    {
                        reader.AddError(diagramObjectTableEntry.Identifier,
                            new MissingReferenceErrorInfo(Category.Model, "Represents", diagramObjectTableEntry.RepresentedObjectId.ToInvariantString()),
                            SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    reader.AddError(diagramObjectTableEntry.Identifier,
                        new ReferenceNotSetErrorInfo(Category.Model, "Represents", "RepresentedObjectId", ErrorCode.EaDb | ErrorCode.Reader),
                        SqlFactory.DbConnection.DataSource, TableName);
                }

                // Only the image may be missing. Without both a diagram and a represented object,
                // the entry keeps its row-based identifier and gets no references.
                if ((diagramGuid != null) && (guidObject != null))
                {
                    var newGuid = CreateDiagramObjectGuid(diagramGuid, guidObject);
                    // The swap follows the same order as for diagram links: the cache entry takes
                    // the new identifier first, the old object is removed, and the re-keyed copy
                    // is added before the references that point from it.
                    var diagramObject = reader.AddAndLoadIntermediate(diagramObjectTableEntry.Identifier);
                    diagramObjectTableEntry.Identifier = newGuid;
                    reader.RemoveFromModelStore(diagramObject);
                    reader.AddAndLoadIntermediate(diagramObject.WithIdentifier(newGuid));
                    reader.AddAndLoadReference(new IntermediateReference(newGuid, diagramGuid, "Owner"));
                    reader.AddAndLoadReference(new IntermediateReference(newGuid, guidObject, "Represents"));
                    if (imageGuid != null)
                    {
                        reader.AddAndLoadReference(new IntermediateReference(newGuid, imageGuid, "Image"));
                    }
                }
            }
        }

        private void ReadData(IDictionary<int, DiagramObjectEntry> allTableEntries, EaDbReaderBase dbReader, string whereClause = null)
        {
            // The flag is true only when no where clause is given, and ReadAllTableEntries never
            // passes one. A given clause is appended after a space.
            var query = SqlFactory.ProvideSqlStatement(SqlStatements.t_diagramobjects, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                query = String.Format("{0} {1}", query, whereClause);
            }
            // posForCurrent, lastParent and overlapBitmap live across callback invocations so that
            // consecutive rows of one diagram share one bitmap.
            int posForCurrent = 1;
            string lastParent = "";
            OverlapBitmap overlapBitmap = new OverlapBitmap();
            SqlFactory.ExecuteQueryReadingFunc(query, reader =>
            {
                var instanceIdStr = reader["Instance_ID"].ToInvariantString();
                var diagramIdStr = reader["Diagram_ID"].ToInvariantString();
                var connectorIdStr = reader["Object_ID"].ToInvariantString();
                var objectObjectBuilder = new IntermediateObjectBuilder((Identifier)GuidGenerator.GetGuid("DiagramObject", instanceIdStr));
                var metaInfo = objectObjectBuilder.MetaInfo;
                metaInfo.AddEaTableInfoTag(EaTable.t_diagramobjects);

                // Overlap handling stuff...
                // Some coordinates are switched
                int rectBottom;
                // TryParse leaves the value at 0 on failure, so a missing or non-numeric
                // coordinate counts as 0 for overlap. The raw text is still stored as a property
                // below.
                int.TryParse(reader["RectBottom"].ToInvariantString(), out rectBottom);
                int rectTop;
                int.TryParse(reader["RectTop"].ToInvariantString(), out rectTop);
                int rectLeft;
                int.TryParse(reader["RectLeft"].ToInvariantString(), out rectLeft);
                int rectRight;
                int.TryParse(reader["RectRight"].ToInvariantString(), out rectRight);

                objectObjectBuilder.AddInvariantStringFromRecord("RectBottom", reader);
                objectObjectBuilder.AddInvariantStringFromRecord("RectLeft", reader);
                objectObjectBuilder.AddInvariantStringFromRecord("RectRight", reader);
                objectObjectBuilder.AddInvariantStringFromRecord("RectTop", reader);


                string objectStyle = reader["ObjectStyle"].ToInvariantString();
                string ObjectStyleMarkup = "ObjectStyle::";
                string  newStyle;

                // The parsed names carry the "ObjectStyle::" prefix, which the loop strips again
                // with Substring when it rebuilds the style string.
                System.Collections.ObjectModel.Collection <Tuple<string, string>> nameValueTuplesObjectStyle = StyleColumnParser.StyleColumn2NameValueTuples(objectStyle, "ObjectStyle", true);
                newStyle = "";
                int imageId = -1;
                foreach (Tuple<string,string> nameValuesObjectStyle in nameValueTuplesObjectStyle)
                {
                    // Matching is exact and case-sensitive against "ObjectStyle::ImageID". If the
                    // value fails to parse, the error is recorded and TryParse sets imageId to 0
                    // instead of -1, which the resolve step also treats as no image.
                    if (nameValuesObjectStyle.Item1  == ObjectStyleMarkup +  "ImageID")
                    {
                        //Special handling for ImageID: kept in the table entry instead of the object style
                        if (!Int32.TryParse(nameValuesObjectStyle.Item2, out imageId))
                        {
                            dbReader.AddError(objectObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo(nameValuesObjectStyle.Item1, nameValuesObjectStyle.Item2, typeof(Int32), Category.InvalidInput));
                        }
                    }
                    else if ((nameValuesObjectStyle.Item2 == "") && (nameValueTuplesObjectStyle.Count == 1))
                    {
                        newStyle = nameValuesObjectStyle.Item1.Substring(ObjectStyleMarkup.Length);
                    }
                    else
                    {
                        // Other entries are rebuilt as name=value; pairs and also become
                        // properties under their prefixed name. For example,
                        // ("ObjectStyle::A","1") and ("ObjectStyle::B","2") give the style
                        // "A=1;B=2;" plus properties "ObjectStyle::A"="1" and
                        // "ObjectStyle::B"="2". An empty value among several gives "A=;".
                        newStyle = newStyle + nameValuesObjectStyle.Item1.Substring(ObjectStyleMarkup.Length) + "=" + nameValuesObjectStyle.Item2 + ";";
                        objectObjectBuilder.AddStringProperty(nameValuesObjectStyle.Item1, nameValuesObjectStyle.Item2);
                    }
                }
                objectObjectBuilder.AddStringProperty("ObjectStyle", newStyle);

                // Convert string values to other datatypes as neccessary (no validation here)
                int instanceId;
                // An unparseable id stops the row after the style work, including any ImageID
                // error. No entry or object is created, and the sequence tracking does not
                // advance.
                if (!Int32.TryParse(instanceIdStr, out instanceId))
                {
                    dbReader.AddError(objectObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Instance_ID", instanceIdStr, typeof(Int32), Category.Model));
                    return;
                }
                int diagramId;
                if (!Int32.TryParse(diagramIdStr, out diagramId))
                {
                    dbReader.AddError(objectObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Diagram_ID", diagramIdStr, typeof(Int32), Category.Model));
                    return;
                }
                int objectId;
                if (!Int32.TryParse(connectorIdStr, out objectId))
                {
                    dbReader.AddError(objectObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Object_ID", connectorIdStr, typeof(Int32), Category.Model));
                    return;
                }

                // Calculate Sequence
                if (lastParent != diagramIdStr)
                {
                    posForCurrent = 1;
                    overlapBitmap = new OverlapBitmap();
                }
                else
                {
                    posForCurrent++;
                }
                // Left and right go first, then top and bottom with their signs flipped. The
                // returned number is stored as the Sequence property's text.
                UInt32 BitmapSequnce = overlapBitmap.AddRectangleWithShadow(rectLeft, rectRight, -rectTop, -rectBottom);
                objectObjectBuilder.AddStringProperty("Sequence", BitmapSequnce.ToInvariantString());                

                lastParent = diagramIdStr; // next loop could be for a new diagram id

                // Calculate EA Type
                metaInfo.CalculateEaType();

                var diagramObjectTableEntry = new DiagramObjectEntry(objectObjectBuilder.Identifier, instanceId, diagramId, objectId, imageId);
                // Dictionary.Add throws if the same Instance_ID appears twice.
                allTableEntries.Add(instanceId, diagramObjectTableEntry);
                dbReader.AddAndLoadIntermediate(objectObjectBuilder.ToIntermediateObject());
            });
        }
        
        internal Identifier CreateDiagramObjectGuid(Identifier diagramGuid, Identifier representedObjectGuid)
        {
            // The result depends only on the fixed first string and the Ids of the diagram and the
            // represented object, so two entries with the same pair pass identical inputs.
            return Identifier.Create(GuidGenerator.GetGuid("{DCAF6F74-2027-44CC-B9C8-5C6C45D301D1}", diagramGuid.Id, representedObjectGuid.Id));
        }
    }
}
