/*
 * Extends an artifact with deployment and execution location strings, both stored as MyUml
 * properties on the intermediate object.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Deployments
{
    internal class MyDeploymentSpecification : MyArtifact, IMyDeploymentSpecification
    {
        public MyDeploymentSpecification(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        public string DeploymentLocation
        {
            // An unset location reads as an empty string, not null.
            get => IntermediateObject.GetProperty("DeploymentLocation", "MyUml").Value ?? "";
            set => SetPropertyValue("DeploymentLocation", "MyUml", value);
        }
        public string ExecutionLocation
        {
            get => IntermediateObject.GetProperty("ExecutionLocation", "MyUml").Value ?? "";
            set => SetPropertyValue("ExecutionLocation", "MyUml", value);
        }

        /// <summary>
        /// An auto-property, so the value is kept only on this wrapper instance and is not written
        /// to the intermediate object's properties.
        /// </summary>
        public IMyDeployment? Deployment { get; set; }
    }
}
