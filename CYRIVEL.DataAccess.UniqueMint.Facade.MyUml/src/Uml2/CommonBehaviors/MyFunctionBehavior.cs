/*
 * Function behavior with no members of its own, so its bodies and languages come from the opaque
 * behavior it extends.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MyFunctionBehavior : MyOpaqueBehavior, IMyFunctionBehavior
  {
    public MyFunctionBehavior(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }
  }
}
