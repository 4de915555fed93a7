/*
 * Enumeration classifier that adds nothing of its own. Its attributes, flags, diagrams and
 * template data all come from the classifier base class.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyEnumeration : MyClassifier, IMyEnumeration
    {
        #region constructors

        public MyEnumeration(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        #endregion constructors
    }
}
