/*
 * Instance specification that also plays the deployed-artifact and deployment-target roles. Its
 * classifiers are the elements reached through its "Type" references. Deployments and
 * DeployedElements return a new empty collection on every read, so adding to what they return
 * never changes the model.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
using IMyDeployment = CYRIVEL.DataModels.MyUml.Uml2.Deployments.IMyDeployment;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyInstanceSpecification : MyNamedElement, IMyInstanceSpecification, IMyDeployedArtifact, IMyDeploymentTarget
    {


        public MyInstanceSpecification(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Implementation of IMyDeployedArtifact

        public IEnumerable<IMyClassifier> Classifiers{get { return GetOutReferences<IMyClassifier>("Type"); }}

        public IEnumerable<IMyDeployment> Deployments
        { get { return new System.Collections.ObjectModel.Collection<IMyDeployment>(); } }

        public IEnumerable<IMyNamedElement> DeployedElements
        { get { return new System.Collections.ObjectModel.Collection<IMyNamedElement>(); } }


        #endregion
    }
}
