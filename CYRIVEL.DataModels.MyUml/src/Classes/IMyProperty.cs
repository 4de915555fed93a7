/*
 * Declares the contract for a UML property that is at once a structural feature, connection end,
 * deployment target and connectable element. Scalar settings carry property-bag keys with string
 * defaults, while links to owners, data type and related properties are plain members. The
 * extension interface adds a read-only kind kept under the MyUmlExt namespace.
 */
using System;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;
using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
	///<summary>
	///
	///</summary>    
	public interface IMyProperty : IMyStructuralFeature, IConnectable, IMyPropertyExt, IConnectionEnd, IMyDeploymentTarget, IMyConnectableElement
	{

		///<summary>
		///
		///</summary>
		[PropertyBagItem("DefaultValue", "")]
		string DefaultValue { get; set; }

		///<summary>
		///
		///</summary>
		[PropertyBagItem("AggregationKind", "None")]
		AggregationKinds AggregationKind { get; set; }

		/// <summary>
		/// The bag default is the string false.
		/// </summary>
		[PropertyBagItem("IsNavigable", "false")]
		bool IsNavigable { get; set; }

		IMyClass Class { get; }

		IMyInterface Interface { get; }

		IMyDataType DataType { get; set; }

		bool IsDerived { get; }

		IEnumerable<IMyProperty> RedefinedProperties { get; }

		IEnumerable<IMyProperty> SubsettedProperties { get; }
	}

    public interface IMyPropertyExt
    {
        /// <summary>
        /// Type of property
        /// </summary>
        [PropertyBagItem("PropertyKind", "None", Namespace = "MyUmlExt")]
        PropertyKinds PropertyKind { get; }

        IMyClassifier OwningClassifier { get; }
    }
}
