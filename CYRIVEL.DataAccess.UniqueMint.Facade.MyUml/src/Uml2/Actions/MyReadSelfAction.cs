/*
 * Facade for a read-self action whose only member is a result output pin, read through
 * GetSingleReference and set under the reference name "Result".
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal class MyReadSelfAction : MyAction, IMyReadSelfAction
    {
        public MyReadSelfAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) { }

        public IMyOutputPin Result
        {
            get => GetSingleReference<IMyOutputPin>("Result");
            set => AddReference("Result", value);
        }
    }
}
