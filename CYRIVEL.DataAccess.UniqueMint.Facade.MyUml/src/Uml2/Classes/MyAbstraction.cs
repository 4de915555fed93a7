/*
 * Wraps an intermediate model object as an abstraction element; it declares no members, so
 * construction and all behaviour are inherited from MyDependency.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyAbstraction : MyDependency, IMyAbstraction
    {
        #region Constructors

        public MyAbstraction(IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
                : base(intermediateObject, factory)
        {
        }

        #endregion
    }
}
