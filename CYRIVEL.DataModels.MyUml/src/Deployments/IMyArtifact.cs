/*
 * An artifact combines classifier, deployed-artifact, diagram and operation ownership with a file
 * name. It also lists nested artifacts and manifestations, both read-only.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.Deployments
{
    public interface IMyArtifact :
        IMyClassifier,
        IMyDeployedArtifact,
        IDiagramOwner,
        IOperationOwner
    {
        /// <summary>
        /// Stored under the FileName attribute key.
        /// </summary>
        [PropertyBagItemAttribute("FileName", "")]
        string FileName { get; set; }
        IEnumerable<IMyArtifact> NestedArtifacts { get; }
        IEnumerable<IMyManifestation> Manifestations { get; }
    }
}
