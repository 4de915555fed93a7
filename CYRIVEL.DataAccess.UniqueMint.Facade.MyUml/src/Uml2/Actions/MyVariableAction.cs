/*
 * An abstract base for variable actions that supplies the Variable reference used by the
 * read-variable action.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{



	internal abstract class MyVariableAction : MyAction, IMyVariableAction
	{
		 protected MyVariableAction (IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
				: base(intermediateObject, factory)
		{
		}


		public IMyVariable Variable
		{
			 get 
			 {
				  // The getter and setter must keep the reference name "Variable_Action_Variable"
				  // in step.
				  return GetNullableSingleReference<IMyVariable> ("Variable_Action_Variable");
			 }
			set
			{
				  AddReference("Variable_Action_Variable", value);
			}
		}
	}
}
