/*
 * State-invariant fragment whose constraint is its single owned constraint element. Its covered
 * lifeline comes only from the Covered reference, with no fallback to the owner.
 */
using System;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    internal class MyStateInvariant : MyInteractionFragment, IMyStateInvariant
    {
        public MyStateInvariant(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        public IMyConstraint Invariant
        {
            // SingleOrDefault throws if more than one constraint is owned, and returns null when
            // none is.
            get => OwnedElementsUnordered.OfType<IMyConstraint>().SingleOrDefault();
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                // Setting a different constraint deletes the current one from the model before the
                // new one is owned here; assigning the same constraint deletes nothing and just
                // re-sets its owner.
                var guidInvariant = Invariant?.Guid;
                if (guidInvariant != null)
                {
                    if (value?.Guid != guidInvariant)
                    {
                        OwningFactory.DeleteModelObjects(new[] { guidInvariant });
                    }
                }
                if (value != null)
                {
                    value.Owner = this;
                }
            }
        }
        public IMyLifeline? Covered
        {
            get => GetNullableSingleReference<IMyLifeline>("Covered");
            set => AddReference("Covered", value);
        }
    }
}
