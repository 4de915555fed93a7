using System;
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Migrations
{
    /// <summary>
    /// Per-element state passed to a migration method; one instance is created for each element and
    /// each migration, so Modifications starts at zero every time.
    /// </summary>
    public class MigrationArguments
    {
        /// <summary>
        /// The M1 object targeted by the currently applying migration.
        /// </summary>
        public IIntermediateObject Object { get; set; }
        /// <summary>
        /// The owner of the M1 object targeted by the currently applying migration. Value can be null if the object do not have an owner. (Connection points are no owners.)
        /// </summary>
        public Lazy<IIntermediateObject> Owner { get; set; }
        /// <summary>
        /// The amount of modifications executed to the M1 element by the currently applied migration. Do not forget to increment this variable when modifying the M1 element with they migration method.
        /// </summary>
        public int Modifications { get; set; }

        /// <summary>
        /// Modifications is reset to zero here so the applicator's count covers only this element
        /// and this migration.
        /// </summary>
        public MigrationArguments(IIntermediateObject @object, Lazy<IIntermediateObject> owner)
        {
            Object = @object;
            Owner = owner;
            Modifications = 0;
        }
    }
}
