/*
 * Signal modeled as a classifier with no members of its own. Signal events point to it through
 * their Signal reference.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MySignal : MyClassifier, IMySignal
  {
    public MySignal(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }
  }
}
