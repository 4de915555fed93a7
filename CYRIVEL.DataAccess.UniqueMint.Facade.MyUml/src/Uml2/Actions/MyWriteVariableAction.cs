/*
 * Exposes a write-variable action's Value input pin by storing it as the "ActionValue" reference
 * on the underlying intermediate object, with the target variable inherited from the
 * variable-action base.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{



	internal class MyWriteVariableAction : MyVariableAction, IMyWriteVariableAction
	{
		 public MyWriteVariableAction (IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
				: base(intermediateObject, factory)
		{
		}


		/// <summary>
		/// Value pin written to the variable; null when none is stored.
		/// </summary>
		public IMyInputPin Value
		{
			 get 
			 {
				  return GetNullableSingleReference<IMyInputPin> ("ActionValue");
			 }
			set
			{
				  // Shares the "ActionValue" reference name with the structural-feature write
				  // action's Value pin.
				  AddReference("ActionValue", value);
			}
		}
	}
}
