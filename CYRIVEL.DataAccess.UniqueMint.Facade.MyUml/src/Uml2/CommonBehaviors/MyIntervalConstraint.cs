/*
 * Wraps an interval constraint whose specification is the single interval among its owned
 * elements. SingleOrDefault yields null when none is owned and throws when more than one is.
 */
using System;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MyIntervalConstraint : MyConstraint, IMyIntervalConstraint
  {
    public MyIntervalConstraint(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }

    public IMyInterval Specification
    {
      get => OwnedElementsUnordered.OfType<IMyInterval>().SingleOrDefault();
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException();
        }

        // If the current interval has guid "A" and the new one has "B", "A" is deleted through the
        // owning factory. If both are "A", nothing is deleted. Either way, this constraint becomes
        // the new interval's owner.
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
