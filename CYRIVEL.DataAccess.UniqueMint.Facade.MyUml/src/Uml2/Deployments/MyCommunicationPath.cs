/*
 * Wraps an intermediate model object as a communication path and adds nothing beyond the
 * association base class, which receives the object and factory unchanged.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Deployments
{
    internal class MyCommunicationPath : MyAssociation, IMyCommunicationPath
    {
        public MyCommunicationPath(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
    }
}
