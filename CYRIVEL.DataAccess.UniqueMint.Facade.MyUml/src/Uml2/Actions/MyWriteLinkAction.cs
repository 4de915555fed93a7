/*
 * An abstract write-link layer with no members of its own; it only passes the intermediate object
 * and factory on to MyLinkAction.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{



	internal abstract class MyWriteLinkAction : MyLinkAction, IMyWriteLinkAction
	{
		 public MyWriteLinkAction (IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
				: base(intermediateObject, factory)
		{
		}


	}
}
