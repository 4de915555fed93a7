/*
 * Abstract base for observations, a named element with no members of its own. The protected
 * constructor means only derived types, such as the duration observation, create it.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal abstract class MyObservation : MyNamedElement, IMyObservation
  {
    protected MyObservation(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }
  }
}
