/*
 * Facade for destroying an object: two boolean options kept as string properties in the "MyUml"
 * namespace, plus the target input pin under "ActionTarget".
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal sealed class MyDestroyObjectAction : MyAction, IMyDestroyObjectAction
    {
        public MyDestroyObjectAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) { }

        public bool IsDestroyLinks
        {
            get
            {
                // An absent value reads as false; a present one goes through bool.TryParse, which
                // ignores case, so "True" and "true" both give true and anything unparsable gives
                // false.
                var value = IntermediateObject.GetProperty("IsDestroyLinks", "MyUml");
                if (value.Value == null)
                    return false;
                bool.TryParse(value.Value, out var isDestroyLinks);
                return isDestroyLinks;
            }
            set => SetPropertyValue("IsDestroyLinks", "MyUml", value.ToInvariantString());
        }
        public bool IsDestroyOwnedObjects
        {
            get
            {
                // Same read rule as IsDestroyLinks on its own property; the two flags are
                // independent, so both, either or neither may be true.
                var value = IntermediateObject.GetProperty("IsDestroyOwnedObjects", "MyUml");
                if (value.Value == null)
                    return false;
                bool.TryParse(value.Value, out var isDestroyOwnedObjects);
                return isDestroyOwnedObjects;
            }
            set => SetPropertyValue("IsDestroyOwnedObjects", "MyUml", value.ToInvariantString());
        }
        public IMyInputPin Target
        {
            get => GetNullableSingleReference<IMyInputPin>("ActionTarget");
            set => AddReference("ActionTarget", value);
        }
    }
}
