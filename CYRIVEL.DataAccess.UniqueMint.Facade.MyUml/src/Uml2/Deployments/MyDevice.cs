/*
 * Wraps an intermediate model object as a device, a node subtype that adds no members to what it
 * inherits from the node class.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Deployments
{
    internal class MyDevice : MyNode, IMyDevice
    {
        public MyDevice(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
    }
}
