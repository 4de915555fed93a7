/*
 * A value-specification action facade that holds a textual Value property under the "MyUml" key
 * and a Result output pin reference.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{



	internal class MyValueSpecificationAction : MyAction, IMyValueSpecificationAction
	{
		 public MyValueSpecificationAction (IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
				: base(intermediateObject, factory)
		{
		}


		public string Value
		{
			 get 
			 {
				IntermediateProperty property = IntermediateObject.GetProperty("Value", "MyUml");
				// An unset value reads as an empty string, so this getter never returns null.
				if (property.Value == null)
					return "";
				else
					return property.Value;
			 }
			set
			{
				// Unlike the boolean properties elsewhere, the string is passed on without any
				// conversion.
				SetPropertyValue("Value", "MyUml", value);
			}
		}
		public IMyOutputPin Result
		{
			 get 
			 {
				  return GetNullableSingleReference<IMyOutputPin> ("Result");
			 }
			set
			{
				  AddReference("Result", value);
			}
		}
	}
}
