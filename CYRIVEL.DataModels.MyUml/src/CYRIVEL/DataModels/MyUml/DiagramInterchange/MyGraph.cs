using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.StringConstants;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.DiagramInterchange
{
    /// <summary>
    /// A diagram keeps its settings as named property bag entries, and each attribute's string is
    /// the default when an entry is missing. For example, a fresh diagram is 800 by 1100 at scale
    /// 100. A string default must parse as the property's type, so Orientation's "None" has to stay
    /// a member name of DiagramOrientationKinds.
    /// </summary>
    public interface IMyDiagram : IMyNamedElement, IConnectable
    {
        /// <summary>
        ///     Get/set the diagram type of this diagram.
        /// </summary>
        DiagramTypes DiagramType { get; set; }

        /// <summary>
        ///     Get/set the width of this diagram.
        /// </summary>
        [PropertyBagItem("Cx", "800")]
        int Cx { get; set; }

        /// <summary>
        ///     Get/set the height of this diagram.
        /// </summary>
        [PropertyBagItem("Cy", "1100")]
        int Cy { get; set; }

        /// <summary>
        ///     Get/set the zoom factor of this diagram.
        /// </summary>
        [PropertyBagItem("Scale", "100")]
        long Scale { get; set; }

        /// <summary>
        ///     Get/set the orientation of this diagram.
        /// </summary>
        [PropertyBagItem("Orientation", "None")]
        DiagramOrientationKinds Orientation { get; set; }

        /// <summary>
        ///     Get/set whether this diagram is locked or not.
        /// </summary>
        [PropertyBagItem("IsLocked", "false")]
        bool IsLocked { get; set; }

        /// <summary>
        ///     Get/set whether this diagram must highlight imports or not.
        /// </summary>
        [PropertyBagItem("HighlightImports", "false")]
        bool HighlightImports { get; set; }

        /// <summary>
        ///     Get/set whether to show details or not.
        /// </summary>
        [PropertyBagItem("ShowDetails", "true")]
        bool ShowDetails { get; set; }

        /// <summary>
        ///     Get/set whether to show contents of a package or not.
        /// </summary>
        [PropertyBagItem("ShowPackageContents", "true")]
        bool ShowPackageContents { get; set; }

        /// <summary>
        ///     Get/set whether to show private contents in a diagram or not.
        /// </summary>
        [PropertyBagItem("ShowPrivate", "true")]
        bool ShowPrivate { get; set; }

        /// <summary>
        ///     Get/set whether to show protected contents in a diagram or not.
        /// </summary>
        [PropertyBagItem("ShowProtected", "true")]
        bool ShowProtected { get; set; }

        /// <summary>
        ///     Get/set whether to show public contents in a diagram or not.
        /// </summary>
        [PropertyBagItem("ShowPublic", "true")]
        bool ShowPublic { get; set; }

        /// <summary>
        ///     Get the graph nodes in this diagram.
        /// </summary>
        IEnumerable<IMyGraphNode> GraphNodes { get; }

        /// <summary>
        ///     Get the graph edges in this diagram.
        /// </summary>
        IEnumerable<IMyGraphEdge> GraphEdges { get; }
    }

    /// <summary>
    /// The four rectangle edges are stored separately under the Rect* keys and all default to 0, so
    /// a node that was never placed has an empty rectangle at the origin. Width is Right minus
    /// Left, for example 300 - 100 = 200. Hyperlink is stored in the MyUmlExt namespace and
    /// defaults to an empty string.
    /// </summary>
    public interface IMyGraphNode : IMyNamedElement, IConnectable
    {
        /// <summary>
        ///     Get/set the element of this graph node.
        /// </summary>
        IMyNamedElement Element { get; set; }

        /// <summary>
        ///     Get/set the connection of this graph node (if any).
        /// </summary>
        IConnection Connection { get; set; }

        /// <summary>
        ///     Get/set the bottom corner of this graph node.
        /// </summary>
        [PropertyBagItem("RectBottom", "0")]
        long Bottom { get; set; }

        /// <summary>
        ///     Get/set the left corner of this graph node.
        /// </summary>
        [PropertyBagItem("RectLeft", "0")]
        long Left { get; set; }

        /// <summary>
        ///     Get/set the right corner of this graph node.
        /// </summary>
        [PropertyBagItem("RectRight", "0")]
        long Right { get; set; }

        /// <summary>
        ///     Get/set the top corner of this graph node.
        /// </summary>
        [PropertyBagItem("RectTop", "0")]
        long Top { get; set; }

        /// <summary>
        ///     Get/set the z order of this graph node.
        /// </summary>
        [PropertyBagItem("ZOrder", "0")]
        long ZOrder { get; set; }

        /// <summary>
        ///     Get/set the hyperlink for this graph node.
        /// </summary>
        [PropertyBagItem(MyUmlExt.HYPERLINK, "", Namespace = MyUmlExt.MYUML_EXT)]
        string Hyperlink { get; set; }

        /// <summary>
        ///     Find the element being hyperlinked. Only valid if the hyperlink is a fully qualified name
        ///     of a model element within the lifeline's model.
        /// </summary>
        IMyNamedElement HyperlinkedElement { get; }

        /// <summary>
        ///     Get/set the image for this graph node.
        /// </summary>
        IMyClass Image { get; set; }
    }

    /// <summary>
    /// Each way point is a collection of doubles, one per bend of the edge. IsHidden is stored in
    /// the MyUmlExt namespace, not the UML one, and defaults to false.
    /// </summary>
    public interface IMyGraphEdge : IMyNamedElement, IConnectable
    {
        /// <summary>
        ///     Get/set the element of this graph edge.
        /// </summary>
        IMyNamedElement Element { get; set; }

        /// <summary>
        ///     Get/set whether this graph edge is hidden or not.
        /// </summary>
        [PropertyBagItem(MyUmlExt.IS_HIDDEN, "false", Namespace = MyUmlExt.MYUML_EXT)]
        bool IsHidden { get; set; }

        /// <summary>
        ///     Get the way points of this graph edge.
        /// </summary>
        IEnumerable<ICollection<double>> WayPoints { get; }
    }
}
