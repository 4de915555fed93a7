/*
 * Data type classifier that keeps all classifier behavior and adds owned operations. It gets these
 * from the shared ElementsQueries.GetOwnedOperations query rather than from its own stored
 * references.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyDataType : MyClassifier, IMyDataType
    {
        #region constructors

        public MyDataType(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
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
