using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
	///<summary>
	///
	///</summary>    
	public interface IMyStructuralFeature : IMyTypedElement, IMyMultiplicityElement, IMyFeature
	{

		///<summary>
		////// Indicates whether an instance of a classifier can modify the value of a feature. 
		///</summary>
		[PropertyBagItem("IsReadOnly", "false")]
		bool IsReadOnly { get; set; }

	}
}
