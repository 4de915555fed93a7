using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
	///<summary>
	///
	///</summary>    
	public interface IMyCallEvent : IMyEvent
	{

		///<summary>
		///
		///</summary>
		IMyOperation Operation { get; set; }
	}
}
