using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
	///<summary>
	///
	///</summary>    
	public interface IMyConstraint : IMyNamedElement, IConnectable, IMyConstraintExt
	{
		///<summary>
		///
		///</summary>
		string Specification { get; set; }

		///<summary>
		///
		///</summary>
		IEnumerable<IMyNamedElement> ConstrainedElements{ get; }

	}

    /// <summary>
    /// Extension values kept apart from the core constraint contract. ConstraintKind sits in the
    /// MyUmlExt tag namespace, while ConstraintWeight and ConstraintStatus use the default
    /// namespace, so renaming a namespace changes where importers and generators look up these
    /// tags.
    /// </summary>
    public interface IMyConstraintExt
    {
        /// <summary>
        /// Normally this MyUmlExt tagged value will appear only once taking no more memory. 
        /// </summary>
        [PropertyBagItem("ConstraintKind", "", Namespace="MyUmlExt")]
        string ConstraintKind { get; set; }

        /// <summary>
        /// Tagged value can normally appear only once, but we have no control over it because it is user defined.
        /// Tag ConstraintWeight can appear multiple times. (in Rhapsody, for example)
        /// </summary>
        [PropertyBagItem("ConstraintWeight", "0")]
        long ConstraintWeight { get; set; }

        /// <summary>
        /// In sequenece diagram end state of the constraint related to direction.
        /// </summary>
        [PropertyBagItem("ConstraintStatus", "")]
        string ConstraintStatus { get; set; }
    }

}
