/*
 * Data store node that adds nothing to the central buffer node it extends, so it shares that
 * class's object node behavior entirely.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal class MyDataStoreNode : MyCentralBufferNode, IMyDataStoreNode
    {
        public MyDataStoreNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
    }
}
