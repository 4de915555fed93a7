/*
 * Abstract base for value specifications as named elements. Each subclass supplies its content in
 * every supported form (integer, real, boolean, string, unlimited natural) and says whether it is
 * null.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
    internal abstract class MyValueSpecification : MyNamedElement, IMyValueSpecification
    {
        #region Constructors

        public MyValueSpecification(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        #endregion

        #region IMyValueSpecification implementation

        /// <summary>
        /// These properties are read-only here. Each concrete subclass decides how its stored value
        /// maps to each form.
        /// </summary>
        public abstract int IntegerValue { get; }
        public abstract double RealValue { get; }
        public abstract bool BooleanValue { get; }
        public abstract string StringValue { get; }
        public abstract decimal UnlimitedNatural { get; }
        public abstract bool IsNull { get; }
        #endregion
    }
}
