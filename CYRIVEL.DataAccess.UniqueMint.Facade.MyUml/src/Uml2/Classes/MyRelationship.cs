/*
 * Provides an abstract relationship facade over a persisted connection: its related elements come
 * from the Source and Target references, or from its owned connection ends when either reference
 * is missing.
 */
using System.Collections.Generic;
using System.Linq;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    /// <summary>
    /// Represents a relationship.
    /// </summary>
    internal abstract class MyRelationship : ConnectionBase ,IMyRelationship
    {
        public MyRelationship(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Computed properties

        /// <summary>
        /// Gets the related elements.
        /// </summary>
        public IEnumerable<IMyNamedElement> RelatedElements
        {
            get
            {
                var target = GetNullableSingleReference<IMyNamedElement>("Target");
                var source = GetNullableSingleReference<IMyNamedElement>("Source");
                // When both references resolve, this yields exactly two elements, source first;
                // otherwise each owned connection end contributes its connected element, and
                // OfType drops nulls and non-named elements.
                return target == null || source == null
                    ? OwnedElements.OfType<IConnectionEnd>().Select(connectionEnd => connectionEnd.ConnectedElement).OfType<IMyNamedElement>()
                    : new[] {source, target};
            }
        }

        #endregion
    }
}
