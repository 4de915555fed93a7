/*
 * Presents a package as a profile that lists the stereotypes it contains.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Profiles
{
    class MyProfile : Classes.MyPackage, IMyProfile
    {
        // constructor
        #region Constructor
        public MyProfile(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyProfile interface implementation
        public IEnumerable<IMyStereotype> OwnedStereotypes 
        { 
            // Stereotypes are found from the reference side: each IMyStereotype that links to this
            // profile through a reference named "Profile".
            get { return GetInReferences<IMyStereotype>("Profile"); }
        }
        #endregion
    }
}
