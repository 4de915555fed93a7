/*
 * Adds a duplicates flag, stored as text under the "MyUml" key, and a RemoveAt input pin, held as
 * the "ActionRemoveAt" reference, to a write-structural-feature action.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{


	internal class MyRemoveStructuralFeatureValueAction : MyWriteStructuralFeatureAction, IMyRemoveStructuralFeatureValueAction
	{
		 public MyRemoveStructuralFeatureValueAction (IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
				: base(intermediateObject, factory)
		{
		}


		public bool IsRemoveDuplicates
		{
			 get 
			 {
				bool value;
				// If the stored text is null or is not a boolean word, TryParse leaves value
				// false, so any such text reads as false.
				bool.TryParse(IntermediateObject.GetPropertyValue("IsRemoveDuplicates", "MyUml"), out value);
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
				  // The getter and setter must agree on the reference name "ActionRemoveAt".
				  return GetNullableSingleReference<IMyInputPin> ("ActionRemoveAt");
			 }
			set
			{
				  AddReference("ActionRemoveAt", value);
			}
		}
	}
}
