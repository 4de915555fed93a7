/*
 * An artifact that records where a deployment is placed and executed as two text locations, with a
 * link back to its deployment.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;


namespace CYRIVEL.DataModels.MyUml.Uml2.Deployments
{
    public interface IMyDeploymentSpecification :
        IMyArtifact
    {
        [PropertyBagItemAttribute("DeploymentLocation", "")]
        string DeploymentLocation { get; set; }

        [PropertyBagItemAttribute("ExecutionLocation", "")]
        string ExecutionLocation { get; set; }
        /// <summary>
        /// Settable here, while IMyDeployment.Configurations is read-only.
        /// </summary>
        IMyDeployment Deployment { get; set; }
    }
}
