/*
 * Facade for testing whether an object is classified by a classifier, with the classifier, object
 * pin and result pin as single references and an IsDirect flag as a string property.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal class MyReadIsClassifiedObjectAction : MyAction, IMyReadIsClassifiedObjectAction
    {
        public MyReadIsClassifiedObjectAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}

        public IMyClassifier Classifier
        {
            // References here go through GetSingleReference rather than the nullable variant used
            // by most sibling actions.
            get => GetSingleReference<IMyClassifier>("Type");
            set => AddReference("Type", value);
        }
        public bool IsDirect
        {
            // A missing property passes null to bool.TryParse, which fails, so the flag defaults
            // to false; only text parsing as true yields true.
            get => bool.TryParse(IntermediateObject.GetPropertyValue("IsDirect", "MyUml", (string)null), out var result) && result;
            set => SetPropertyValue("IsDirect", "MyUml", value.ToInvariantString());
        }
        public IMyInputPin Object
        {
            get => GetSingleReference<IMyInputPin>("ActionObject");
            set => AddReference("ActionObject", value);
        }
        public IMyOutputPin Result
        {
            get => GetSingleReference<IMyOutputPin>("Result");
            set => AddReference("Result", value);
        }
    }
}
