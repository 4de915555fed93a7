/*
 * Wraps a time constraint with one boolean flag, FirstEvent, stored as text that reads false when
 * missing or unparseable. Its specification is the single time interval among its owned elements,
 * and a second owned time interval would make the getter throw.
 */
using System;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MyTimeConstraint : MyIntervalConstraint, IMyTimeConstraint
  {
    public MyTimeConstraint(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }

    public bool FirstEvent
    {
      get
      {
        IntermediateProperty value = IntermediateObject.GetProperty("FirstEvent", "MyUml");
        return value.Value != null && bool.TryParse(value.Value, out var tmp) && tmp;
      }
      set => SetPropertyValue("FirstEvent", "MyUml", value.ToInvariantString());
    }

    public IMyTimeInterval Specification
    {
      get => OwnedElementsUnordered.OfType<IMyTimeInterval>().SingleOrDefault();
      // Rejects null, deletes a current interval whose guid differs from the new one through the
      // owning factory, then makes this constraint the new interval's owner.
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException();
        }

        if (Specification?.Guid is string guid && value.Guid != guid)
        {
          OwningFactory.DeleteModelObjects(guid);
        }

        if (value != null)
        {
          value.Owner = this;
        }
      }
    }
  }
}
