/*
 * Adds a Value input pin and a Result output pin to the Object and StructuralFeature inherited
 * from MyStructuralFeatureAction; MyRemoveStructuralFeatureValueAction derives from it.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{



	internal class MyWriteStructuralFeatureAction : MyStructuralFeatureAction, IMyWriteStructuralFeatureAction
	{
		 public MyWriteStructuralFeatureAction (IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
				: base(intermediateObject, factory)
		{
		}


		public IMyInputPin Value
		{
			 get 
			 {
				  // Stored under "ActionValue" and read with the nullable lookup, as Result is
				  // below.
				  return GetNullableSingleReference<IMyInputPin> ("ActionValue");
			 }
			set
			{
				  AddReference("ActionValue", value);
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
