/*
 * Facade for creating an object, exposing the classifier to instantiate and the result pin as
 * single references.
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal class MyCreateObjectAction : MyAction, IMyCreateObjectAction
    {
        public MyCreateObjectAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) { }

        /// <summary>
        /// The classifier is stored under "Type", the shared generic reference name also used for
        /// broadcast signals and classification checks.
        /// </summary>
        public IMyClassifier Classifier
        {
            get => GetNullableSingleReference<IMyClassifier>("Type");
            set => AddReference("Type", value);
        }
        public IMyOutputPin Result
        {
            get => GetNullableSingleReference<IMyOutputPin>("Result");
            set => AddReference("Result", value);
        }
    }
}
