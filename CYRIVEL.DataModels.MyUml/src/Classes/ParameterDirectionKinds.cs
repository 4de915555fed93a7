/*
 * Parameter directions numbered from None = 0; IMyParameter's bag default names In (1).
 */
namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
	///<summary>
	///
	///</summary>	
	public enum ParameterDirectionKinds : int
	{
	    None = 0,
        In,
        InOut,
        Out,
        Return,
    }
}
