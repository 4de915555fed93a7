using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
    /// <summary>
    /// A relationship is a connection among model elements. Relationship is an abstract concept that also represent
    /// a box (that we can see in a diagram) that connects elements. Many subclasses of Relationship that actually
    /// connects elements. A box even will allow the in-diagram representation to be compared do others.
    /// </summary>
    public interface IMyRelationship : IMyNamedElement, IConnection
    {
        /// <summary>
        /// All elements related to this element through a relationship.
        /// </summary>
        IEnumerable<IMyNamedElement> RelatedElements { get; }
    }
}
