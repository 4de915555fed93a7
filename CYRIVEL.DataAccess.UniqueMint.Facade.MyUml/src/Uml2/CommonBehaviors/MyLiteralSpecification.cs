/*
 * Abstract base for literal value specifications. It adds no members of its own, and concrete
 * literals such as the string literal supply the typed value overrides.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal abstract class MyLiteralSpecification : MyValueSpecification, IMyLiteralSpecification
  {
    public MyLiteralSpecification(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }
    
  }
}
