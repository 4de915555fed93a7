using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
	///<summary>
	///
	///</summary>    
	public interface IMyArgument : IMyNamedElement, IConnectable
	{
		///<summary>
		///
		///</summary>
		IMyParameter Parameter { get; set; }

		///<summary>
		///
		///</summary>
		IMyValueSpecification ValueSpecification { get; set; }

	}
}
