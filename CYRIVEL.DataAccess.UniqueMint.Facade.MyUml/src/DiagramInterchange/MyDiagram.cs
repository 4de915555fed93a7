/*
 * Exposes a stored diagram as a typed facade by reading and writing its settings as text in the
 * "MyUml" property namespace, while the diagram kind lives in the meta info tag "Diagram_Type".
 * Each setter stores the invariant string form of its value, and each getter converts the stored
 * text back. Some getters parse the raw value directly, while others pass a default to
 * GetPropertyValue. Graph nodes and edges are not stored separately: they are the diagram's owned
 * elements, filtered by interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.DiagramInterchange
{
    internal class MyDiagram : MyNamedElement, IMyDiagram
    {
        public MyDiagram(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        public DiagramTypes DiagramType
        {
            // A missing tag is read as "None", and spaces are stripped before enum conversion, so
            // a tag of "Class Diagram" is matched as "ClassDiagram"; the enum's default value is
            // passed to ToEnum.
            get => (IntermediateObject.MetaInfo.GetInfoTag("Diagram_Type") ?? "None").Replace(" ", "").ToEnum(default(DiagramTypes));
            set => SetInfoTag("Diagram_Type", value.ToInvariantString());
        }

        public int Cx
        {
            // The stored text goes straight to int.Parse with no default, so a value that is not
            // an integer makes int.Parse throw; Cy, Scale and the Show… flags below read the same
            // way.
            get { return int.Parse(IntermediateObject.GetProperty("Cx", "MyUml").Value); }
            set { SetPropertyValue("Cx", "MyUml", value.ToInvariantString()); }
        }

        public int Cy
        {
            get { return int.Parse(IntermediateObject.GetProperty("Cy", "MyUml").Value); }
            set { SetPropertyValue("Cy", "MyUml", value.ToInvariantString()); }
        }

        public long Scale
        {
            get { return long.Parse(IntermediateObject.GetProperty("Scale", "MyUml").Value); }
            set { SetPropertyValue("Scale", "MyUml", value.ToInvariantString()); }
        }

        public DiagramOrientationKinds Orientation
        {
            // Unlike Cx and Cy, a default is supplied: an empty string is passed to
            // GetPropertyValue, and the enum's default value is passed to ToEnum.
            get { return IntermediateObject.GetPropertyValue("Orientation", "MyUml", "").ToEnum(default(DiagramOrientationKinds)); }
            set { SetPropertyValue("Orientation", "MyUml", value.ToInvariantString()); }
        }

        public bool IsLocked
        {
            // Passes false as the default value to GetPropertyValue, unlike the bool.Parse getters
            // below.
            get { return IntermediateObject.GetPropertyValue("IsLocked", "MyUml", false); }
            set { SetPropertyValue("IsLocked", "MyUml", value.ToInvariantString()); }
        }

        public bool HighlightImports
        {
            // bool.Parse accepts "True" or "False" in any letter case, surrounding whitespace
            // allowed; any other text throws.
            get { return bool.Parse(IntermediateObject.GetProperty("HighlightImports", "MyUml").Value); }
            set { SetPropertyValue("HighlightImports", "MyUml", value.ToInvariantString()); }
        }

        public bool ShowDetails
        {
            get { return bool.Parse(IntermediateObject.GetProperty("ShowDetails", "MyUml").Value); }
            set { SetPropertyValue("ShowDetails", "MyUml", value.ToInvariantString()); }
        }

        public bool ShowPackageContents
        {
            get { return bool.Parse(IntermediateObject.GetProperty("ShowPackageContents", "MyUml").Value); }
            set { SetPropertyValue("ShowPackageContents", "MyUml", value.ToInvariantString()); }
        }

        public bool ShowPrivate
        {
            get { return bool.Parse(IntermediateObject.GetProperty("ShowPrivate", "MyUml").Value); }
            set { SetPropertyValue("ShowPrivate", "MyUml", value.ToInvariantString()); }
        }

        public bool ShowProtected
        {
            get { return bool.Parse(IntermediateObject.GetProperty("ShowProtected", "MyUml").Value); }
            set { SetPropertyValue("ShowProtected", "MyUml", value.ToInvariantString()); }
        }

        public bool ShowPublic
        {
            get { return bool.Parse(IntermediateObject.GetProperty("ShowPublic", "MyUml").Value); }
            set { SetPropertyValue("ShowPublic", "MyUml", value.ToInvariantString()); }
        }

        #region My methods

        /// <summary>
        /// Filters OwnedElements by interface each time it is enumerated; GraphEdges works the same
        /// way, so an element implementing both interfaces appears in both.
        /// </summary>
        public IEnumerable<IMyGraphNode> GraphNodes => OwnedElements.OfType<IMyGraphNode>();

        public IEnumerable<IMyGraphEdge> GraphEdges => OwnedElements.OfType<IMyGraphEdge>();

        #endregion
    }
}
