/*
 * Adds the Result output pin, held as the "Result" reference, to the Object and StructuralFeature
 * references inherited from MyStructuralFeatureAction.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{



	internal class MyReadStructuralFeatureAction : MyStructuralFeatureAction, IMyReadStructuralFeatureAction
	{
		 public MyReadStructuralFeatureAction (IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
				: base(intermediateObject, factory)
		{
		}


		public IMyOutputPin Result
		{
			 get 
			 {
				  // Reads with GetSingleReference, while MyReadVariableAction reads the same
				  // reference name with GetNullableSingleReference.
				  return GetSingleReference<IMyOutputPin> ("Result");
			 }
			set
			{
				  AddReference("Result", value);
			}
		}


	}
}
