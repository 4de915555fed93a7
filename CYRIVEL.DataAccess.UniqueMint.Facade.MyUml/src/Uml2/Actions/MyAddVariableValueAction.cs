/*
 * Facade for adding a value to a variable, storing a replace-all flag as a string property in the
 * "MyUml" namespace and an insert-at pin reference.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal sealed class MyAddVariableValueAction : MyWriteVariableAction, IMyAddVariableValueAction
    {
        public MyAddVariableValueAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}

        public bool IsReplaceAll
        {
            get
            {
                // A missing value and an unparsable one both read as false: for example "true"
                // gives true, while "yes" fails bool.TryParse, which leaves the out value false.
                var value = IntermediateObject.GetProperty("IsReplaceAll", "MyUml");
                if (value.Value == null)
                    return false;
                bool.TryParse(value.Value, out var isReplaceAll);
                return isReplaceAll;
            }
            set => SetPropertyValue("IsReplaceAll", "MyUml", value.ToInvariantString());
        }

        public IMyInputPin InsertAt
        {
            get => GetNullableSingleReference<IMyInputPin>("ActionInsertAt");
            set => AddReference("ActionInsertAt", value);
        }
    }
}
