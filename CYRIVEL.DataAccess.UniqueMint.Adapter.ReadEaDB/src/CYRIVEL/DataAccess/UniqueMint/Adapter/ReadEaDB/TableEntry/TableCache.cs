/*
 * Caches table rows in two layers of dictionaries. The Guid2Id maps turn an Identifier into an
 * integer row id, and the entry maps turn that id into a parsed TableEntryBase subclass.
 * GetTableEntry joins the two layers for six entry types: it looks up the id first, then reads the
 * entry under a lock on the entry map. No field here has an initialiser, so each dictionary stays
 * null until something assigns it, and GetTableEntry throws for a handled type whose entry map is
 * still null.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using NLog;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader;
using CYRIVEL.DataModels.EaDb;
using App.Text;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry {
	public class TableCache {
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
		#region cache for id to guid replacements
		/// <summary>
		/// Each map in this region goes from an Identifier to the integer id of the same row.
		/// GetTableEntry only reads the Objects, Connectors, Diagrams, Attributes, Operations and
		/// OperationParams maps.
		/// </summary>
		internal Dictionary<Identifier, int> Stereotypes2IdDictionary;
		internal Dictionary<Identifier, int> XRef2IdDictionary;
		internal Dictionary<Identifier, int> PackagesGuid2IdDictionary;
		internal Dictionary<Identifier, int> ObjectsGuid2IdDictionary;
		internal Dictionary<Identifier, int> ObjectTagsGuid2IdDictionary;
		internal Dictionary<Identifier, int> AttributesGuid2IdDictionary;
		internal Dictionary<Identifier, int> AttributeTagsGuid2IdDictionary;
		internal Dictionary<Identifier, int> OperationsGuid2IdDictionary;
		internal Dictionary<Identifier, int> OperationTagsGuid2IdDictionary;
		internal Dictionary<Identifier, int> OperationParamsGuid2IdDictionary;
		internal Dictionary<Identifier, int> TaggedValueGuid2IdDictionary;
		internal Dictionary<Identifier, int> ConnectorsGuid2IdDictionary;
		internal Dictionary<Identifier, int> ConnectorTagsGuid2IdDictionary;
		internal Dictionary<Identifier, int> DiagramsGuid2IdDictionary;
		internal Dictionary<Identifier, int> DiagramObjectsGuid2IdDictionary;
		internal Dictionary<Identifier, int> DiagramLinksGuid2IdDictionary;
		#endregion

		#region cache for id to table entries
		/// <summary>
		/// Each map here goes from a row id to its entry. The int key must equal the value stored
		/// in the matching Guid2Id map, so both maps have to be filled from the same rows for a
		/// lookup to succeed.
		/// </summary>
		internal Dictionary<int, LookupEntryTypes.StereotypeEntry> StereotypesTableEntries;
		internal Dictionary<int, LookupEntryTypes.XRefEntry> XRefTableEntries;
		internal Dictionary<int, LookupEntryTypes.PackageEntry> PackageTableEntries;
		internal Dictionary<int, EntryTypes.ObjectEntry> ObjectTableEntries;
		internal Dictionary<int, EntryTypes.ObjectTagEntry> ObjectTagTableEntries;
		internal Dictionary<int, EntryTypes.AttributeEntry> AttributeTableEntries;
		internal Dictionary<int, EntryTypes.AttributeTagEntry> AttributeTagTableEntries;
		internal Dictionary<int, LookupEntryTypes.OperationEntry> OperationTableEntries;
		internal Dictionary<int, LookupEntryTypes.OperationTagEntry> OperationTagTableEntries;
		internal Dictionary<int, EntryTypes.OperationParamEntry> OperationParamTableEntries;
		internal Dictionary<int, LookupEntryTypes.TaggedValueEntry> TaggedValueTableEntries;
		internal Dictionary<int, EntryTypes.ConnectorEntry> ConnectorTableEntries;
		internal Dictionary<int, EntryTypes.ConnectorTagEntry> ConnectorTagTableEntries;
		internal Dictionary<int, EntryTypes.DiagramEntry> DiagramTableEntries;
		internal Dictionary<int, EntryTypes.DiagramObjectEntry> DiagramObjectTableEntries;
		internal Dictionary<int, DiagramLinkTableEntry> DiagramLinkTableEntries;

		/// <summary>
		/// These maps hold a list per key, so several entries can share one integer id.
		/// </summary>
		internal Dictionary<int, IList<EntryTypes.AttributeConstraintEntry>> AttributeConstraintTableEntries;
		internal Dictionary<int, IList<EntryTypes.ConnectorConstraintEntry>> ConnectorConstraintTableEntries;
		internal Dictionary<int, IList<EntryTypes.ObjectConstraintEntry>> ObjectConstraintTableEntries;
		internal Dictionary<int, IList<LookupEntryTypes.OperationPresEntry>> OperationPresTableEntries;
		internal Dictionary<int, IList<EntryTypes.ObjectFileEntry>> ObjectFileTableEntries;
		internal Dictionary<int, IList<EntryTypes.ObjectRequiresEntry>> ObjectRequiresTableEntries;
		internal Dictionary<string, EntryTypes.DocumentEntry> DocumentTableEntries;
		internal Dictionary<int, EntryTypes.ImageEntry> ImageTableEntries;
		internal Dictionary<int, IList<EntryTypes.ObjectScenarioEntry>> ObjectScenarioTableEntries;

		/// <summary>
		/// TrxTypes is keyed by int, while the type and option tables after it are keyed by string;
		/// GetTableEntry reads none of them.
		/// </summary>
		internal Dictionary<int, LookupEntryTypes.TrxTypeEntry> TrxTypesTableEntries;
		internal Dictionary<string, LookupEntryTypes.StatusTypeEntry> StatusTypesTableEntries;
		internal Dictionary<string, EntryTypes.GenOptEntry> GenOptTableEntries;
		internal Dictionary<string, EntryTypes.ConstraintTypeEntry> ConstraintTypesTableEntries;
		internal Dictionary<string, LookupEntryTypes.RequireTypeEntry> RequireTypesTableEntries;
		internal Dictionary<string, LookupEntryTypes.ScenarioTypeEntry> ScenarioTypesTableEntries;
		#endregion

		/// <summary>
		/// Returns the cached entry of type T for an Identifier, or null when the Identifier is not
		/// mapped or T is none of the six handled types. Example: if ObjectsGuid2IdDictionary maps
		/// G to 42, then GetTableEntry&lt;EntryTypes.ObjectEntry&gt;(G) returns
		/// ObjectTableEntries[42].
		/// </summary>
		internal T GetTableEntry<T>(Identifier guid) where T : TableEntryBase
		{
			T result = null;

			// Each branch repeats the same steps with its own pair of maps: throw if the entry map
			// is null, find the row id, then read the entry under a lock.
			if (typeof(T) == typeof(EntryTypes.ObjectEntry))
			{
				// A null entry map throws rather than yielding null, which keeps "table not
				// loaded" apart from "Identifier not found".
				if (ObjectTableEntries == null) throw new System.Exception(StringDecoder.GetString350());
				if (ObjectsGuid2IdDictionary.ContainsKey(guid))
				{
					// Only the read from the entry map is locked, on that map itself; the
					// ContainsKey lookup above runs outside the lock.
					lock (ObjectTableEntries)
					{
						// If the id is mapped but has no entry, the indexer throws
						// KeyNotFoundException. The as-cast succeeds for any stored entry, because
						// T equals the stored type in this branch.
						result = ObjectTableEntries[ObjectsGuid2IdDictionary[guid]] as T;
					}
				}
				else
				{
				    // An unknown Identifier is not an error: the type name and the Identifier are
				    // traced, and null is returned.
				    _logger.Trace(string.Format(StringDecoder.GetString351(), typeof(T).Name, guid));
                }
			}
			else if (typeof(T) == typeof(EntryTypes.ConnectorEntry))
			{
				if (ConnectorTableEntries == null) throw new System.Exception(StringDecoder.GetString352());
				if (ConnectorsGuid2IdDictionary.ContainsKey(guid))
				{
					lock (ConnectorTableEntries)
					{
						result = ConnectorTableEntries[ConnectorsGuid2IdDictionary[guid]] as T;
					}
				}
				else
				{
                    _logger.Trace(string.Format(StringDecoder.GetString351(), typeof(T).Name, guid));
                }
			}
			else if (typeof(T) == typeof(EntryTypes.DiagramEntry))
			{
				if (DiagramTableEntries == null) throw new System.Exception(StringDecoder.GetString353());
				if (DiagramsGuid2IdDictionary.ContainsKey(guid))
				{
					lock (DiagramTableEntries)
					{
						result = DiagramTableEntries[DiagramsGuid2IdDictionary[guid]] as T;
					}
				}
				else
				{
					_logger.Trace(string.Format(StringDecoder.GetString351(), typeof(T).Name, guid));
                }
			}
			else if (typeof(T) == typeof(EntryTypes.AttributeEntry))
			{
				if (AttributeTableEntries == null) throw new System.Exception(StringDecoder.GetString354());
				if (AttributesGuid2IdDictionary.ContainsKey(guid))
				{
					lock (AttributeTableEntries)
					{
						result = AttributeTableEntries[AttributesGuid2IdDictionary[guid]] as T;
					}
				}
				else
				{
                    _logger.Trace(string.Format(StringDecoder.GetString351(), typeof(T).Name, guid));
                }
			}
			else if (typeof(T) == typeof(LookupEntryTypes.OperationEntry))
			{
				if (OperationTableEntries == null) throw new System.Exception(StringDecoder.GetString355());
				if (OperationsGuid2IdDictionary.ContainsKey(guid))
				{
					lock (OperationTableEntries)
					{
						result = OperationTableEntries[OperationsGuid2IdDictionary[guid]] as T;
					}
				}
				else
				{
                    _logger.Trace(string.Format(StringDecoder.GetString351(), typeof(T).Name, guid));
                }
			}
			else if (typeof(T) == typeof(EntryTypes.OperationParamEntry))
			{
				if (OperationParamTableEntries == null) throw new System.Exception(StringDecoder.GetString356());
				if (OperationParamsGuid2IdDictionary.ContainsKey(guid))
				{
					lock (OperationParamTableEntries)
					{
						result = OperationParamTableEntries[OperationParamsGuid2IdDictionary[guid]] as T;
					}
				}
				else
				{
                    _logger.Trace(string.Format(StringDecoder.GetString351(), typeof(T).Name, guid));
                }
			}

			// result stays null for unmapped Identifiers and for any T that no branch handles.
			return result;
		}
	}
}
