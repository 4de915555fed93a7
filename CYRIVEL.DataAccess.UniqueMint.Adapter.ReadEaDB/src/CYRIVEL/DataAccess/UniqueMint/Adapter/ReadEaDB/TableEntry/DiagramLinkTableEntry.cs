/*
 * Row record for a diagram link that keeps its own id, its diagram's id and the id of the
 * connector it shows; each id stays -1 when only the identifier constructor is used.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry {
	public sealed class DiagramLinkTableEntry : TableEntryBase {
		internal int DiagramLinkId = -1;
		internal int DiagramId = -1;
		internal int RepresentedConnectorId = -1;

		internal DiagramLinkTableEntry(Identifier e) : base(e) { }

		internal DiagramLinkTableEntry(Identifier e, int diagLinkID, int diagID, int relatedConnectorID) : base(e) {
			DiagramLinkId = diagLinkID;
			DiagramId = diagID;
			RepresentedConnectorId = relatedConnectorID;
		}
	}
}
