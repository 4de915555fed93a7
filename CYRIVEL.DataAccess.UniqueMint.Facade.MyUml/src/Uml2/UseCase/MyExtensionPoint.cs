/*
 * Wraps an intermediate object as an extension point whose use case is its owner.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.UseCase;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.UseCase
{
    /// <summary>
    /// Class IExtensionPoint single-inheritance.
    /// </summary>
    /// <seealso cref="IMyExtensionPoint" />
    internal class MyExtensionPoint : MyNamedElement, IMyExtensionPoint
    {
        public MyExtensionPoint(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        public IMyUseCase UseCase
        {
            // Yields null when the owner is not a use case.
            get => Owner as IMyUseCase;
            set
            {
                // Unlike the Owner-based setters in the template classes, a null use case is
                // rejected. A non-null one re-parents this element in the repository by GUID.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                Repository.SetOwner(Guid, value.Guid);
            }
        }
    }
}
