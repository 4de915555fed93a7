using System;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
	///<summary>
	///
	///</summary>    
	public interface IMyTypedElement : IMyNamedElement, IConnectable
	{
	    /// <summary>
	    /// References a type of the element, i.e. return type of a method, type of properties, etc.
	    /// </summary>
	    IMyNamedElement Type { get; set; }
	}
}
