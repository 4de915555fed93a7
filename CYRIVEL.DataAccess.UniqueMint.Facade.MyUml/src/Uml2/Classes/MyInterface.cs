/*
 * Interface classifier that adds owned operations on top of the classifier base. The operations
 * are computed by the same ElementsQueries.GetOwnedOperations query that MyDataType uses.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyInterface : MyClassifier, IMyInterface
    {
        #region constructors

        public MyInterface(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        #endregion constructors

        #region IOperationOwner Members

        public IEnumerable<IMyOperation> OwnedOperations
        {
            get { return ElementsQueries.GetOwnedOperations(this); }
        }

        #endregion
    }
}
