namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
	///<summary>
	///
	///</summary>    
	public interface IMyFeature : IMyNamedElement
	{

		///<summary>
		///
		///</summary>
		[PropertyBagItem("IsStatic", "false")]
		bool IsStatic { get; set; }

	}
}
