using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
	///<summary>
	///
	///</summary>    
	public interface IMyNamedElement : IConnectable, IMyNamedElementExt
	{
        /// <summary>
        /// Name of the element.
        /// </summary>
		[PropertyBagItem("Name", "")]
		string Name { get; set; }

		/// <summary>
		/// Recursive concatenation of ownedMember, starting on root model (which do not have owner)
		/// </summary>
		string QualifiedName { get; }

		/// <summary>
		/// Element documentation string. The doc appears in the Notes section in Rose, and is containerd in the Documentation element in Umbrello.
		/// </summary>
		[PropertyBagItem("Documentation", "")]
		string Documentation { get; set; }

        /// <summary>
        /// Owner of the element. In Rose its always a package or component, in Umbello it can also be a class
        /// </summary>
        IMyNamedElement Owner { get; set; }

        /// <summary>
        /// All elements related to this element through OwnedElement relationship
        /// </summary>
        IEnumerable<IMyNamedElement> OwnedElements { get; }

        /// <summary>
        /// Visibility of the element to the outside world
        /// </summary>
        [PropertyBagItem("Visibility", "Public")]
        VisibilityKinds Visibility { get; set; }

	}
}
