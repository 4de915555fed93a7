/*
 * A read-variable action facade that adds the Result output pin to the Variable reference
 * inherited from MyVariableAction.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{



	internal sealed class MyReadVariableAction : MyVariableAction, IMyReadVariableAction
	{
		 public MyReadVariableAction (IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
				: base(intermediateObject, factory)
		{
		}
		

		public IMyOutputPin Result
		{
			 get 
			 {
				  // Uses the nullable lookup for "Result", unlike the read-structural-feature
				  // action's getter.
				  return GetNullableSingleReference<IMyOutputPin> ("Result");
			 }
			set
			{
				  AddReference("Result", value);
			}
		}
	}
}
