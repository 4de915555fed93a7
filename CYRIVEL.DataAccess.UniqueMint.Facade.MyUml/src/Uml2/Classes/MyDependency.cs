/*
 * Dependency relationship that maps Client onto the directed relationship's Source and Supplier
 * onto Target. Reads and writes go through those members, so null is rejected and the matching
 * connection end is repointed.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyDependency : MyDirectedRelationship, IMyDependency
    {
        #region constructors

        public MyDependency(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        #endregion constructors

        #region Implementation of IMyDependency

        public IMyNamedElement Client
        {
            get { return Source; }
            set { Source = value; }
        }

        public IMyNamedElement Supplier
        {
            get { return Target; }
            set { Target = value; }
        }

        #endregion Implementation of IMyDependency
    }
}
