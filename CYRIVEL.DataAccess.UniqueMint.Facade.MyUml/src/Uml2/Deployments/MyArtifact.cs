/*
 * Exposes a deployment artifact over an intermediate model object. The file name is stored as a
 * property in the MyUml namespace. Nested artifacts are filtered from owned elements, and
 * manifestations are filtered from connections.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Deployments
{
    internal class MyArtifact : MyClassifier, IMyArtifact
    {
        public MyArtifact(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        public IEnumerable<CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyOperation> OwnedOperations => this.GetOwnedOperations();
        public string FileName
        {
            // An absent value reads back as an empty string rather than null.
            get => IntermediateObject.GetProperty("FileName", "MyUml").Value ?? "";
            set => SetPropertyValue("FileName", "MyUml", value);
        }
        /// <summary>
        /// Both sequences are lazy type filters, so they reflect the current owned elements and
        /// connections each time they are enumerated.
        /// </summary>
        public IEnumerable<IMyArtifact> NestedArtifacts => OwnedElements.OfType<IMyArtifact>();
        public IEnumerable<IMyManifestation> Manifestations => Connections.OfType<IMyManifestation>();
    }
}
