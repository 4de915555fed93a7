/*
 * Base for every cached row entry. It carries only the Identifier required by IIdentifiable; the
 * protected internal constructor sets it, and callers may replace it later through the public
 * setter.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using App.DataUtilities;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry {
	public abstract class TableEntryBase : IIdentifiable {
		public Identifier Identifier { get; set; }

		protected internal TableEntryBase(Identifier identifier) {
			this.Identifier = identifier;
		}
	}
}
