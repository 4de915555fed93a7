/*
 * Narrows a property's type to a stereotype, so an extension end reports the stereotype it
 * connects.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Profiles
{
    internal sealed class MyExtensionEnd : Classes.MyProperty, IMyExtensionEnd
    {
        // constructor
        #region Constructor
        public MyExtensionEnd(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyExtensionEnd Members

        public new IMyStereotype Type 
        {
            // The `as` cast gives null when the stored type is not a stereotype, rather than
            // throwing.
            get { return base.Type as IMyStereotype; }
            set { base.Type = value; }
        }

        #endregion
    }
}
