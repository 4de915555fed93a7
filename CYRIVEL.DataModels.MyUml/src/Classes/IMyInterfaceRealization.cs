using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
	///<summary>
	///
	///</summary>    
	public interface IMyInterfaceRealization: IMyRealization
	{

		///<summary>
		///
		///</summary>
		IMyInterface Contract { get; set; }

		///<summary>
		///
		///</summary>
		IMyBehavioredClassifier ImplementingClassifier { get; set; }
	}
}
