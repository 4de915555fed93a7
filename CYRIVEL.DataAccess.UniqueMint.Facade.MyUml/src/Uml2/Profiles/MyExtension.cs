/*
 * Exposes a stereotype extension as an association. OwnedEnd is the one extension end among the
 * association's owned ends. MetaClass finds the class typed on the other connected end, so it
 * depends on OwnedEnd being found first. Both setters throw NotSupportedException, so neither link
 * can be changed through this object.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Profiles
{
    internal sealed class MyExtension : Classes.MyAssociation, IMyExtension
    {
        // constructor
        #region Constructor
        public MyExtension(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyExtension Members

        public IMyExtensionEnd OwnedEnd
        {
            // SingleOrDefault returns null when there is no extension end and throws when there is
            // more than one.
            get { return OwnedEnds.OfType<IMyExtensionEnd>().SingleOrDefault(); }
            set { throw new System.NotSupportedException(); }
        }
       
        public IMyClass MetaClass
        {
            get 
            {
                // Without an extension end there is no end to exclude, so the metaclass is
                // reported as null.
                if (this.OwnedEnd != null)
                {
                    // Each connection end yields its connected element. The extension end's own
                    // element is excluded by Guid, and the class type of what remains is returned.
                    // OwnedEnd is re-read for each element checked. More than one class type left
                    // makes SingleOrDefault throw.
                    return
                        OwnedElements.OfType<IConnectionEnd>()
                            .Select(e => e.ConnectedElement)
                            .OfType<IMyTypedElement>()
                            .Where(e => e.Guid != OwnedEnd.Guid)
                            .Select(e => e.Type)
                            .OfType<IMyClass>()
                            .SingleOrDefault();
                }

                return null;
            }
            set { throw new System.NotSupportedException(); }
        }
        #endregion
    }
}
