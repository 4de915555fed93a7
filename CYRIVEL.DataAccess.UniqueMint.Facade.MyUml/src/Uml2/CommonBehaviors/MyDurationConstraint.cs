/*
 * Wraps an intermediate object as a duration constraint. Its two boolean flags are stored as text
 * properties under "MyUml". Its specification is the one duration interval among its owned
 * elements. The setter replaces the specification by deleting the previous interval through the
 * owning factory and then taking ownership of the new one.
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
  internal class MyDurationConstraint : MyIntervalConstraint, IMyDurationConstraint
  {
    public MyDurationConstraint(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }

    public bool FirstEvent
    {
      // Reads false when the property is missing or can't be parsed. bool.TryParse ignores letter
      // case, so "True" and "TRUE" read as true, while "yes" reads as false.
      get
      {
        IntermediateProperty value = IntermediateObject.GetProperty("FirstEvent", "MyUml");
        return value.Value != null && bool.TryParse(value.Value, out var tmp) && tmp;
      }
      set => SetPropertyValue("FirstEvent", "MyUml", value.ToInvariantString());
    }

    public bool SecondEvent
    {
      get
      {
        IntermediateProperty value = IntermediateObject.GetProperty("SecondEvent", "MyUml");
        return value.Value != null && bool.TryParse(value.Value, out var tmp) && tmp;
      }
      set => SetPropertyValue("SecondEvent", "MyUml", value.ToInvariantString());
    }

    public IMyDurationInterval Specification
    {
      get => OwnedElementsUnordered.OfType<IMyDurationInterval>().SingleOrDefault();
      // Throws on null. Deletes the old interval only when its guid differs from the new one, so
      // assigning the same interval again keeps it.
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
