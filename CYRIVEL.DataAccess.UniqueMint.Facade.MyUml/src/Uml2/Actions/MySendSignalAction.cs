/*
 * A send-signal action facade whose Signal and Target are single references on the intermediate
 * object, both read with the nullable lookup.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{



	internal class MySendSignalAction : MyInvocationAction, IMySendSignalAction
	{
		 public MySendSignalAction (IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
				: base(intermediateObject, factory)
		{
		}


		public IMySignal Signal
		{
			 get 
			 {
				  // The signal is stored and read under the reference name "Type", not a
				  // signal-specific name.
				  return GetNullableSingleReference<IMySignal> ("Type");
			 }
			set
			{
				  AddReference("Type", value);
			}
		}
		public IMyInputPin Target
		{
			 get 
			 {
				  // The target input pin is kept under "ActionTarget".
				  return GetNullableSingleReference<IMyInputPin> ("ActionTarget");
			 }
			set
			{
				  AddReference("ActionTarget", value);
			}
		}
	}
}
