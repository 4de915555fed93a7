/*
 * Occurrence-specification fragment that finds the lifeline it covers, and its general orderings,
 * through named outgoing references.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    internal class MyOccurrenceSpecification : MyInteractionFragment, IMyOccurrenceSpecification
    {
        public MyOccurrenceSpecification(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        public IMyLifeline? Covered
        {
            // An explicit Covered reference wins; without one, the owner is used if it is a
            // lifeline, otherwise the result is null.
            get => GetNullableSingleReference<IMyLifeline>("Covered") ?? Owner as IMyLifeline;
            set => AddReference("Covered", value);
        }
        /// <summary>
        /// The ToAfter and ToBefore reference kinds are read independently, one for each property.
        /// </summary>
        public IEnumerable<IMyGeneralOrdering> ToAfters => GetOutReferences<IMyGeneralOrdering>("ToAfter");
        public IEnumerable<IMyGeneralOrdering> ToBefores => GetOutReferences<IMyGeneralOrdering>("ToBefore");
    }
}
