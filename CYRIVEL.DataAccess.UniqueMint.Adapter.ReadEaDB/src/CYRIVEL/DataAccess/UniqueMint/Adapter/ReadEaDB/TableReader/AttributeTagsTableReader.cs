/*
 * Reads the rows of the t_attributetag table into intermediate objects and links each one to the
 * attribute that owns it. ReadAllTableEntries puts two new dictionaries on the shared TableCache,
 * one keyed by PropertyID and one by guid, and fills them while passing each row on to the reader
 * as an intermediate object. ResolveIdToGuidReferencesUsingCache is called later and needs the
 * attribute table to be cached as well, because it looks up each tag's owner id among the
 * attribute entries. A tag whose owner is unset or cannot be found still gets an Owner reference,
 * pointed at a class surrogate, and an error is reported for it.
 */
using System;
using System.Collections.Generic;

using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
	public sealed class AttributeTagsTableReader : TableReaderBase, ITableReader
	{
		internal AttributeTagsTableReader(ISqlFactory sqlFactory)
			: base(EaTable.t_attributetag.ToInvariantString(), sqlFactory)
		{ }

		public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
		{
			// The cache holds the same dictionary instances that ReadData fills, so nothing needs
			// to be copied back after reading.
			Dictionary<int, AttributeTagEntry> tableEntries = new Dictionary<int, AttributeTagEntry>();
			tableCache.AttributeTagTableEntries = tableEntries;

			Dictionary<Identifier, int> guid2IdDictionary = new Dictionary<Identifier, int>();
			tableCache.AttributeTagsGuid2IdDictionary = guid2IdDictionary;

			ReadData(tableEntries, guid2IdDictionary, reader);
		}

		public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
		{
			Dictionary<int, AttributeTagEntry> attributeTagTableEntries = tableCache.AttributeTagTableEntries;
			Dictionary<int, AttributeEntry> attributeTableEntries = tableCache.AttributeTableEntries;

			// Both caches must already be filled; without the read pass there is nothing to
			// resolve against.
			if (attributeTagTableEntries == null)
			{
				throw new ArgumentException(
					"tableCache.AttributeTagTableEntries must be not null, but it is. Read the table entries from the DB first.");
			}
			if (attributeTableEntries == null)
			{
				throw new ArgumentException(
					"tableCache.AttributeTableEntries must be not null, but it is. Read the table entries from the DB first.");
			}

			foreach (AttributeTagEntry attributeTagTableEntry in attributeTagTableEntries.Values)
			{
				// Both 0 and -1 count as "no owner set". For example, ParentId 0 takes the else
				// branch and gets a ReferenceNotSetErrorInfo, while ParentId 42 with no attribute
				// entry 42 gets a MissingReferenceErrorInfo that names "42".
				if (attributeTagTableEntry.ParentId != 0 && attributeTagTableEntry.ParentId != -1)
				{
					AttributeEntry attributeTableEntry;
					if (attributeTableEntries.TryGetValue(attributeTagTableEntry.ParentId, out attributeTableEntry))
					{
						reader.HandleIntermediateReference(new IntermediateReference(
							attributeTagTableEntry.Identifier,
							attributeTableEntry.Identifier,
							"Owner"));
					}
					else
					{
						// The owner could not be found, but the tag still gets an Owner reference,
						// aimed at a class surrogate, so the link is never left dangling.
						IIntermediateObject surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Class);
						reader.HandleIntermediateReference(new IntermediateReference(
							attributeTagTableEntry.Identifier,
							surrogate.Identifier,
							"Owner"));
						IErrorInfo missingReferenceErrorInfo =
							new MissingReferenceErrorInfo(Category.Error, "Owner",
							                              attributeTagTableEntry.ParentId.ToInvariantString());
						reader.HandleError(attributeTagTableEntry.Identifier,
						                   missingReferenceErrorInfo,
						                   this.SqlFactory.DbConnection.DataSource,
						                   TableName);
					}
				}
				else
				{
					IIntermediateObject surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Class);
					reader.HandleIntermediateReference(new IntermediateReference(
						attributeTagTableEntry.Identifier,
						surrogate.Identifier,
						"Owner"));
					IErrorInfo referenceNotSetErrorInfo =
						new ReferenceNotSetErrorInfo(Category.Error, "Owner", "ParentId",
						                             ErrorCode.EaDb | ErrorCode.Reader);
					reader.HandleError(attributeTagTableEntry.Identifier,
					                   referenceNotSetErrorInfo,
					                   this.SqlFactory.DbConnection.DataSource,
					                   TableName);
				}
			}
		}

		private void ReadData(IDictionary<int, AttributeTagEntry> allTableEntries, IDictionary<Identifier, int> guid2IdDictionary,
		                      EaDbReaderBase dbReader, string whereClause = null)
		{
			// The flag passed on says whether no where clause is given. Any clause is appended
			// after a space, and ReadAllTableEntries never passes one.
			string sql = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_attributetag,
			                                                 string.IsNullOrEmpty(whereClause));
			if (!string.IsNullOrEmpty(whereClause))
			{
				sql = sql + " " + whereClause;
			}

			this.SqlFactory.ExecuteQueryReadingFunc(sql, reader =>
			{
				string guid = reader["ea_guid"].ToInvariantString();

				IntermediateObjectBuilder intermediateObjectBuilder = new IntermediateObjectBuilder((Identifier)guid);
				MetaInfoBuilder metaInfoBuilder = intermediateObjectBuilder.MetaInfo;
				metaInfoBuilder.AddEaTableInfoTag(EaTable.t_attributetag);

				intermediateObjectBuilder.AddInvariantStringFromRecord("Property", reader);
				intermediateObjectBuilder.AddInvariantStringFromRecord("Notes", reader);
				intermediateObjectBuilder.AddInvariantStringFromRecord("Value", reader);

				string elementId = reader["ElementID"].ToInvariantString();
				string propertyId = reader["PropertyID"].ToInvariantString();

				int propertyIdAsInt;
				// A row whose PropertyID or ElementID is not an integer is reported through
				// AddError and then dropped. It produces no cache entry and no intermediate
				// object.
				if (!Int32.TryParse(propertyId, out propertyIdAsInt))
				{
					dbReader.AddError(intermediateObjectBuilder.Identifier,
					                  new UnexpectedTypeReadErrorInfo("PropertyID", propertyId, typeof (int),
					                                                  Category.Error));
					return;
				}

				int elementIdAsInt;
				if (!Int32.TryParse(elementId, out elementIdAsInt))
				{
					dbReader.AddError(intermediateObjectBuilder.Identifier,
					                  new UnexpectedTypeReadErrorInfo("ElementID", elementId, typeof (int),
					                                                  Category.Error));
					return;
				}

				metaInfoBuilder.CalculateEaType();

				// The entry keeps the row's guid identifier and its numeric ElementID, which the
				// resolve pass later matches against attribute ids.
				AttributeTagEntry tableEntry =
					new AttributeTagEntry(intermediateObjectBuilder.Identifier, elementIdAsInt);

				// If a guid appears again, the cache keeps the first row, but every row is still
				// handed on below. Dictionary.Add throws if a new guid arrives with a PropertyID
				// that is already present.
				if (!guid2IdDictionary.ContainsKey(intermediateObjectBuilder.Identifier))
				{
					allTableEntries.Add(propertyIdAsInt, tableEntry);
					guid2IdDictionary.Add(intermediateObjectBuilder.Identifier, propertyIdAsInt);
				}
				dbReader.HandleIntermediateObject(intermediateObjectBuilder.ToIntermediateObject());
			});
		}
	}
}
