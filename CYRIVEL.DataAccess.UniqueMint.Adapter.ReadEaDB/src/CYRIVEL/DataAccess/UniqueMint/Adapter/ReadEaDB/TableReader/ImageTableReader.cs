/*
 * Reads the t_image table in two passes. For each row, ReadData reads the binary Image column and
 * builds an image object keyed by Name and a wrapper keyed by ImageID that shares its MetaInfo. It
 * records an ImageEntry under the numeric ImageID, then adds both objects plus references that
 * link them. ResolveIdToGuidReferencesUsingCache later makes each cached image an Owner child of
 * the model root. The cache dictionary is set before reading, and the resolve pass throws if it is
 * null.
 */
using System.Collections.Generic;
using System.Data;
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
    /// Each image row yields two objects: the image keyed by Name and a wrapper keyed by ImageID
    /// that shares the same MetaInfo.
    /// </summary>
    public sealed class ImageTableReader : TableReaderBase, ITableReader
    {
        /// <summary>
        /// The base receives the table name and the SQL factory that ReadData uses for its query.
        /// </summary>
        internal ImageTableReader(ISqlFactory sqlFactory) : base(EaTable.t_image.ToInvariantString(), sqlFactory) { }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var allTableEntries = new Dictionary<int, ImageEntry>();
            // The dictionary is stored in the cache before reading, so the cache holds it even if
            // reading stops partway.
            tableCache.ImageTableEntries = allTableEntries;

            ReadData(allTableEntries, reader);
        }

        private void ReadData(IDictionary<int, ImageEntry> allTableEntries, EaDbReaderBase dbReader, string whereClause = null)
        {
            // No where clause is passed from ReadAllTableEntries, so the flag is true and no text
            // is appended.
            var sqlSt = SqlFactory.ProvideSqlStatement(SqlStatements.t_image, string.IsNullOrEmpty(whereClause));

            if (!string.IsNullOrEmpty(whereClause))
            {
                sqlSt = $"{sqlSt} {whereClause}";
            }

            SqlFactory.ExecuteQueryReadingFunc(sqlSt, reader =>
                                                      {
                                                          // A DB-null image is stored as an empty string, not
                                                          // left out.
                                                          var content = string.Empty;

                                                          // The ordinal is looked up once and used for both
                                                          // the DB-null check and the binary read.
                                                          var ordinal = reader.GetOrdinal("Image");
                                                          var notNull = !reader.IsDBNull(ordinal);
                                                          if (notNull)
                                                          {
                                                              // ReadBinaryData turns the column into the string
                                                              // stored as the Image property.
                                                              content = ReadBinaryData(reader, ordinal);
                                                          }

                                                          var name   = reader["Name"].ToInvariantString();
                                                          var type   = reader["Type"].ToInvariantString();
                                                          // The raw ImageID text feeds both the wrapper GUID
                                                          // and the ImageID property, before it is checked as
                                                          // an int.
                                                          var extId  = ((IDataRecord)reader)["ImageID"].ToString();

                                                          // Keyed by name, so images with equal names share a
                                                          // GUID.
                                                          var guid  = GuidGenerator.GetGuid("t_image", name);
                                                          var image = new IntermediateObjectBuilder(guid);

                                                          // The wrapper is keyed by the ImageID text, not the
                                                          // name. Two rows named "logo" with ImageIDs 5 and 6
                                                          // share an image GUID but get different wrapper
                                                          // GUIDs.
                                                          var guidMetaInfoWrapper = GuidGenerator.GetGuid("t_image", extId);
                                                          // Shares the MetaInfo instance by reference, so tags
                                                          // added to metInfo below show on both objects.
                                                          var imageMetaInfo       = new IntermediateObjectBuilder(guidMetaInfoWrapper) { MetaInfo = image.MetaInfo };

                                                          var metInfo = image.MetaInfo;

                                                          // Declared outside the block so the value parsed
                                                          // inside it is available to the duplicate check and
                                                          // dictionary insert below.
                                                          int imageId;
                                                          {
                                                              metInfo.AddEaTableInfoTag(EaTable.t_image);
                                                              // These properties are set before the ImageID check.
                                                              // If the check fails, the builders are discarded and
                                                              // nothing reaches the reader.
                                                              image.AddStringProperty("Image", content);
                                                              image.AddStringProperty("ImageID", extId);

                                                              // A non-numeric ImageID drops the row; the error is
                                                              // filed under the wrapper GUID because imageId is
                                                              // unknown.
                                                              if (!int.TryParse(extId, out imageId))
                                                              {
                                                                  dbReader.AddError(guidMetaInfoWrapper, new UnexpectedTypeReadErrorInfo("ImageID", extId, typeof(int), Category.Fatal));
                                                                  return;
                                                              }

                                                              // Name and Type are added only once ImageID has
                                                              // parsed.
                                                              image.AddStringProperty("Name", name);
                                                              image.AddStringProperty("Type", type);

                                                              // Because MetaInfo is shared, the wrapper carries
                                                              // the same docDocument EA type tag.
                                                              metInfo.AddOrUpdateInfoTag(/*EA Type*/ "EaType", AllEaTypes.docDocument.ToInvariantString());
                                                          }

                                                          // The entry keeps only the image identifier, which
                                                          // is all the resolve pass needs.
                                                          var imageEntry = new ImageEntry(image.Identifier);

                                                          // A repeated ImageID is reported and the later row
                                                          // is dropped before any entry is added.
                                                          if (allTableEntries.ContainsKey(imageId))
                                                          {
                                                              // Filed under the image GUID, with no explicit
                                                              // category argument, unlike the fatal ImageID error
                                                              // above.
                                                              dbReader.AddError(image.Identifier, new DuplicateGuidErrorInfo("Image", ErrorCode.EaDb | ErrorCode.DuplicateGuid));
                                                              return;
                                                          }

                                                          // The cache entry is added before the objects, and
                                                          // all four reader entries below follow only when the
                                                          // row passed every check.
                                                          allTableEntries.Add(imageId, imageEntry);

                                                          dbReader.AddEntry(image.ToIntermediateObject());
                                                          dbReader.AddEntry(imageMetaInfo.ToIntermediateObject());
                                                          // Links the two objects both ways: the image names
                                                          // the wrapper as Doppelganger, and the wrapper is
                                                          // owned by the image.
                                                          dbReader.AddEntry(new IntermediateReference(image.Identifier, imageMetaInfo.Identifier, "Doppelganger"));
                                                          dbReader.AddEntry(new IntermediateReference(imageMetaInfo.Identifier, image.Identifier, "Owner"));
                                                      }
            );
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var imageEntries = tableCache.ImageTableEntries;
            // Guards the order of calls: ReadAllTableEntries must have stored the dictionary
            // before references are resolved.
            if (imageEntries == null) { throw new System.ArgumentException("tableCache.ImageTableEntries must be not null, but it is. Read the table entries from the DB first."); }

            // The root identifier is read once and reused for each image.
            var modelGuid = ReferenceData.Instance.Root;
            // Only the image, not the wrapper, is owned by the model root.
            foreach (var image in imageEntries.Values)
            {
                // Each image already owns its wrapper from ReadData; this adds the image's own
                // Owner link to the root.
                reader.AddEntry(new IntermediateReference(image.Identifier, modelGuid, "Owner"));
            }
        }
    }
}
