/*
 * A test-identity action facade with two input pins, First and Second, and a Result output pin,
 * each kept as a named reference on the intermediate object.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{



	internal class MyTestIdentityAction : MyAction, IMyTestIdentityAction
	{
		 public MyTestIdentityAction (IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
				: base(intermediateObject, factory)
		{
		}


		public IMyInputPin First
		{
			 get 
			 {
				  // All three getters in this class use GetSingleReference rather than the
				  // nullable lookup.
				  return GetSingleReference<IMyInputPin> ("ActionFirst");
			 }
			set
			{
				  AddReference("ActionFirst", value);
			}
		}
		public IMyInputPin Second
		{
			 get 
			 {
				  return GetSingleReference<IMyInputPin> ("ActionSecond");
			 }
			set
			{
				  AddReference("ActionSecond", value);
			}
		}
		public IMyOutputPin Result
		{
			 get 
			 {
				  return GetSingleReference<IMyOutputPin> ("Result");
			 }
			set
			{
				  AddReference("Result", value);
			}
		}
	}
}
