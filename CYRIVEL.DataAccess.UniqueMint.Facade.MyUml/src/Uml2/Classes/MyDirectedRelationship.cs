/*
 * A relationship with one source and one target, each held as a single named reference. Setting
 * either end also repoints the owned end currently attached to the old element. That end's
 * "ConnectedObject" and "Type" references then lead to the new element, keeping the connection
 * ends consistent with Source and Target.
 */
using System;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyDirectedRelationship : MyRelationship, IMyDirectedRelationship
    {
        #region constructors

        public MyDirectedRelationship(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        #endregion constructors

        #region Implementation of IMyDirectedRelationship

        public IMyNamedElement Source
        {
            get { return GetSingleReference<IMyNamedElement>("Source"); }
            set
            {
                // Null is rejected before any reference is touched, so a failed assignment leaves
                // the relationship unchanged.
                if (value == null) throw new ArgumentNullException();

                // Reads the current Source before it is overwritten, so the end attached to the
                // old source can still be found. If no end matches, or the factory is not an
                // IUniqueMintFactory, only the "Source" reference is replaced.
                var existing = OwnedEnds.FirstOrDefault(oe => oe.ConnectedElement == Source) as IMyNamedElement;
                if (existing != null && OwningFactory is IUniqueMintFactory)
                {
                    (OwningFactory as IUniqueMintFactory).ModelView.AddReference(
                            existing.Guid, "ConnectedObject", value.Guid);

                    (OwningFactory as IUniqueMintFactory).ModelView.AddReference(
                        existing.Guid, "Type", value.Guid);
                }

                AddReference("Source", value);
            }
        }

        public IMyNamedElement Target
        {
            get { return GetSingleReference<IMyNamedElement>("Target"); }
            set
            {
                if (value == null) throw new ArgumentNullException();

                // Mirrors the Source setter: the end attached to the old target is found before
                // the "Target" reference is replaced, then both of that end's references are
                // pointed at the new element.
                var existing = OwnedEnds.FirstOrDefault(oe => oe.ConnectedElement == Target) as IMyNamedElement;
                if (existing != null && OwningFactory is IUniqueMintFactory)
                {
                    (OwningFactory as IUniqueMintFactory).ModelView.AddReference(
                            existing.Guid, "ConnectedObject", value.Guid);

                    (OwningFactory as IUniqueMintFactory).ModelView.AddReference(
                        existing.Guid, "Type", value.Guid);
                }

                AddReference("Target", value);
            }
        }

        #endregion Implementation of IMyDirectedRelationship
    }
}
