/*
 * Presents a package that exposes the diagrams among its owned elements and an optional composite
 * diagram. The CompositeDiagram setter keeps the HasCompositeDiagram flag in step with the
 * reference it writes.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyPackage : MyNamedElement, IMyPackage
    {
        public MyPackage(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        public virtual IEnumerable<IMyDiagram> OwnedDiagrams => OwnedElements.OfType<IMyDiagram>();

        public virtual bool HasCompositeDiagram
        {
            // Stored as text under "MyUmlExt", and a missing value reads as false.
            get {var result = IntermediateObject.GetProperty("HasCompositeDiagram", "MyUmlExt"); if (result.Value == null) { return false; }
										bool value;
										bool.TryParse(result.Value, out value);
										return value; }
            set => SetPropertyValue("HasCompositeDiagram", "MyUmlExt", value.ToInvariantString());
        }

        public virtual IMyDiagram CompositeDiagram
        {
            get => GetNullableSingleReference<IMyDiagram>("CompositeDiagram");
            // Writes the reference first and then sets the flag, so a null diagram clears
            // HasCompositeDiagram and any other diagram sets it.
            set {AddReference("CompositeDiagram", value);
										HasCompositeDiagram = value != null;}
        }
    }
}
