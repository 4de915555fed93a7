using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
    /// <summary>
    /// MyUml2
    /// </summary>
	public interface IMyInstanceSpecification : IMyDeployedArtifact
	{
        /// <summary>
        /// List of my classifiers that this instance belonging on.
        /// Rose users should be aware that a given instance can have more than one constructor,
        /// so an instance can belong to more than one classifier.
        /// </summary>
        IEnumerable<IMyClassifier> Classifiers { get; }
	}
}
