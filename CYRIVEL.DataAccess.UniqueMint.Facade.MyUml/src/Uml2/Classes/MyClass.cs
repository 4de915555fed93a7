/*
 * Makes a behaviored classifier a class. Owned operations come from ElementsQueries. The active
 * flag is kept as a string property in the "MyUml" namespace: it is written with an invariant
 * conversion and read back with bool.TryParse.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyClass : MyBehavioredClassifier, IMyClass
    {
        #region Constructors

        public MyClass(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #endregion

        #region IMyClass implementation

        public IEnumerable<IMyOperation> OwnedOperations
            => ElementsQueries.GetOwnedOperations(this);

        public bool IsActive
        {
            set
            {
                SetPropertyValue("IsActive", "MyUml", value.ToInvariantString());
            }

            // A null property value reads as false, and so does any text that bool.TryParse
            // rejects. For example, "False" and "1" both give false.
            get
            {
                var p = IntermediateObject.GetProperty("IsActive", "MyUml");
                if (p.Value == null) return false;

                bool value;
                bool.TryParse(p.Value, out value);
                return value;
            }
        }
        #endregion
    }
}
