namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
	///<summary>
	///
	///</summary>    
	public interface IMyMultiplicityElement
	{

		///<summary>
		///
		///</summary>
		[PropertyBagItem("LowerBound", "1")]
		string LowerBound { get; set; }

		///<summary>
		///
		///</summary>
		[PropertyBagItem("UpperBound", "1")]
		string UpperBound { get; set; }
	}
}
