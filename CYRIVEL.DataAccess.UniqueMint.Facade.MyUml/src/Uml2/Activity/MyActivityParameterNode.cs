/*
 * Object node that links to a parameter through the "Parameter" reference on the underlying
 * intermediate object.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal class MyActivityParameterNode : MyObjectNode, IMyActivityParameterNode
    {
        public MyActivityParameterNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        } 
        public IMyParameter Parameter
        {
            // Reads through the nullable single-reference lookup, whereas edge endpoints use the
            // plain single-reference one.
            get => GetNullableSingleReference<IMyParameter>("Parameter");
            set => AddReference("Parameter", value);
        }
    }
}
