/*
 * Adds a duplicates flag and a RemoveAt input pin to a write-variable action; both are stored on
 * the intermediate object under the same names as the structural-feature variant.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{

	internal sealed class MyRemoveVariableValueAction : MyWriteVariableAction, IMyRemoveVariableValueAction
	{
		 public MyRemoveVariableValueAction (IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
				: base(intermediateObject, factory)
		{
		}


		public bool IsRemoveDuplicates
		{
			 get 
			 {
				  IntermediateProperty property = IntermediateObject.GetProperty("IsRemoveDuplicates", "MyUml");
				  // If no value is stored, the getter returns false at once; text that is not a
				  // boolean also ends as false, because TryParse sets value to false on failure.
				  if (property.Value == null)
						return false;

				  bool value;
				  bool.TryParse(property.Value, out value);
				  return value;
			 }
			set
			{
				SetPropertyValue("IsRemoveDuplicates", "MyUml", value.ToInvariantString());
			}
		}
		public IMyInputPin RemoveAt
		{
			 get 
			 {
				  return GetNullableSingleReference<IMyInputPin> ("ActionRemoveAt");
			 }
			set
			{
				  // Uses the same "ActionRemoveAt" reference name as
				  // MyRemoveStructuralFeatureValueAction.
				  AddReference("ActionRemoveAt", value);
			}
		}
	}
}
