/*
 * Reads t_connectorconstraint rows into intermediate objects and attaches each one to the
 * connector that owns it. Constraints have no id of their own in the cache. They are grouped into
 * lists keyed by ConnectorID, and each gets an identifier built from the row's ea_guid value and
 * its constraint text. ResolveIdToGuidReferencesUsingCache runs after the read, and it also needs
 * the connector table to be cached, because GetParentObjectCore looks owners up in
 * ConnectorTableEntries. An owner that cannot be resolved is reported as an error and replaced by
 * a connector surrogate.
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
	public sealed class ConnectorConstraintsTableReader : ITableReader
	{
		/// <summary>
		/// Used both to run the query and to supply the data source name in error reports.
		/// </summary>
		public ISqlFactory SqlFactory { get; set; }

		public ConnectorConstraintsTableReader(ISqlFactory sqlFactory)
		{
			this.SqlFactory = sqlFactory;
		}

		public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
		{
			Dictionary<int, IList<ConnectorConstraintEntry>> connectorConstraintTableEntries = new Dictionary<int, IList<ConnectorConstraintEntry>>();
			tableCache.ConnectorConstraintTableEntries = connectorConstraintTableEntries;

			ReadData(connectorConstraintTableEntries, reader);
		}

		private void ReadData(Dictionary<int, IList<ConnectorConstraintEntry>> allTableEntries, EaDbReaderBase dbReader, string whereClause = null)
		{
			string sql = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_connectorconstraint, string.IsNullOrEmpty(whereClause));
			if (!string.IsNullOrEmpty(whereClause))
			{
				sql = sql + " " + whereClause;
			}

			this.SqlFactory.ExecuteQueryReadingFunc(sql, reader =>
			{
				string connectorIdTxt = reader["ConnectorID"].ToInvariantString();
				string connectorIdGuid = reader["ea_guid"].ToInvariantString();
				string constraint = reader["Constraint"].ToInvariantString();
				string constraintType = reader["ConstraintType"].ToInvariantString();

				// Without an ea_guid no identifier can be built, so the error is filed under
				// ConnectorID and the constraint text joined by an underscore. For example, "17"
				// and "c1" give "17_c1". The row is then skipped.
				if (string.IsNullOrEmpty(connectorIdGuid))
				{
					dbReader.HandleError((Identifier)(connectorIdTxt + "_" + constraint),
						new MissingReferenceErrorInfo("Owner", connectorIdTxt),
						this.SqlFactory.DbConnection.DataSource, EaTable.t_connectorconstraint.ToInvariantString());
					return;
				}

				// The identifier is generated from a fixed "ConnectorConstraint" prefix, the
				// ea_guid value and the constraint text.
				string localGuid = GuidGenerator.GetGuid("ConnectorConstraint", connectorIdGuid, constraint);

				IntermediateObjectBuilder intermediateObjectBuilder = new IntermediateObjectBuilder((Identifier)localGuid);
				MetaInfoBuilder metaInfoBuilder = intermediateObjectBuilder.MetaInfo;
				metaInfoBuilder.AddEaTableInfoTag(EaTable.t_connectorconstraint);
				metaInfoBuilder.AddOrUpdateInfoTag("ConstraintType", constraintType);

				intermediateObjectBuilder.AddStringProperty("ConnectorID", connectorIdTxt);
				intermediateObjectBuilder.AddStringProperty("Constraint", constraint);
				intermediateObjectBuilder.AddInvariantStringFromRecord("Notes", reader);
				intermediateObjectBuilder.AddStringProperty("ConstraintType", constraintType);

				int connectorId;
				// The properties have already been added, but a ConnectorID that is not an integer
				// drops the whole row. It is neither cached nor handed on.
				if (!Int32.TryParse(connectorIdTxt, out connectorId))
				{
					dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("ConnectorID", connectorIdTxt, typeof(int), Category.Error));
					return;
				}
				metaInfoBuilder.CalculateEaType();

				ConnectorConstraintEntry tableEntry = new ConnectorConstraintEntry(intermediateObjectBuilder.Identifier) { ParentId = connectorId };

				// The first constraint for a connector creates its list and later ones append to
				// it. For example, two constraints on connector 17 give a single key 17 holding a
				// list of two entries.
				IList<ConnectorConstraintEntry> list;
				if (allTableEntries.TryGetValue(connectorId, out list))
				{
					list.Add(tableEntry);
				}
				else
				{
					list = new List<ConnectorConstraintEntry>();
					list.Add(tableEntry);
					allTableEntries.Add(connectorId, list);
				}

				dbReader.HandleIntermediateObject(intermediateObjectBuilder.ToIntermediateObject());
			});
		}

		public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
		{
			Dictionary<int, IList<ConnectorConstraintEntry>> tableEntries = tableCache.ConnectorConstraintTableEntries;
			// This method must run after ReadAllTableEntries, otherwise the grouped entries are
			// missing.
			if (tableEntries == null)
			{
				throw new ArgumentException("tableCache.ConnectorConstraintTableEntries must be not null, but it is. Read the table entries from the DB first.");
			}

			foreach (IList<ConnectorConstraintEntry> tableEntry in tableEntries.Values)
			{
				foreach (ConnectorConstraintEntry ownTableEntry in tableEntry)
				{
					Identifier parentObjectId = GetParentObjectCore(tableCache, reader, ownTableEntry);
					// An Owner reference is added only when a non-null identifier comes back.
					if (parentObjectId != null)
					{
						reader.HandleIntermediateReference(new IntermediateReference(ownTableEntry.Identifier, parentObjectId, "Owner"));
					}
				}
			}
		}

		/// <summary>
		/// Returns the owning connector's identifier when it is cached. Otherwise it reports an
		/// error through the reader and returns a connector surrogate's identifier, so the caller
		/// always gets a target to link to.
		/// </summary>
		private Identifier GetParentObjectCore(TableCache tableCache, EaDbReaderBase reader, ConnectorConstraintEntry ownTableEntry)
		{
			// Both 0 and -1 mean the ParentId was never set. Any other id that is not in
			// ConnectorTableEntries is reported as a missing reference that names that id.
			if (ownTableEntry.ParentId != 0 && ownTableEntry.ParentId != -1)
			{
				ConnectorEntry connectorTableEntry;
				if (tableCache.ConnectorTableEntries.TryGetValue(ownTableEntry.ParentId, out connectorTableEntry))
				{
					return connectorTableEntry.Identifier;
				}
				else
				{
					IErrorInfo missingReferenceErrorInfo = new MissingReferenceErrorInfo(Category.Error, "Owner", ownTableEntry.ParentId.ToInvariantString());
					reader.HandleError(ownTableEntry.Identifier,
										missingReferenceErrorInfo,
										this.SqlFactory.DbConnection.DataSource,
										EaTable.t_connectorconstraint.ToInvariantString());

					IIntermediateObject surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Connector);
					return surrogate.Identifier;
				}
			}
			else
			{
				IErrorInfo referenceNotSetErrorInfo = new ReferenceNotSetErrorInfo(Category.Error, "Owner", "ParentId", ErrorCode.EaDb | ErrorCode.Reader);
				reader.HandleError(ownTableEntry.Identifier, 
									referenceNotSetErrorInfo, 
									this.SqlFactory.DbConnection.DataSource, 
									EaTable.t_connectorconstraint.ToInvariantString());

				// An unset owner gets the same connector surrogate treatment as a missing one, but
				// it is reported with a ReferenceNotSetErrorInfo instead.
				IIntermediateObject surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Connector);
				return surrogate.Identifier;
			}
		}
	}
}
