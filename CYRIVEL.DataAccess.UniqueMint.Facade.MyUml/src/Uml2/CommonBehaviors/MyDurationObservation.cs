/*
 * Wraps a duration observation. First and Second are boolean flags stored as text properties under
 * "MyUml". FirstEvent and SecondEvent are single references to named elements, stored under
 * matching reference names. Each getter reads back exactly what its setter wrote.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MyDurationObservation : MyObservation, IMyDurationObservation
  {
    public MyDurationObservation(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }

    public bool First
    {
      get
      {
        IntermediateProperty value = IntermediateObject.GetProperty("First", "MyUml");
        // A missing or unparseable value reads as false, and so does "False". For example, "true"
        // in any letter case gives true and "1" gives false.
        return value.Value != null && bool.TryParse(value.Value, out var tmp) && tmp;
      }
      set => SetPropertyValue("First", "MyUml", value.ToInvariantString());
    }

    public bool Second
    {
      get
      {
        IntermediateProperty value = IntermediateObject.GetProperty("Second", "MyUml");
        return value.Value != null && bool.TryParse(value.Value, out var tmp) && tmp;
      }
      set => SetPropertyValue("Second", "MyUml", value.ToInvariantString());
    }

    public IMyNamedElement FirstEvent
    {
      get => GetNullableSingleReference<IMyNamedElement>("FirstEvent");
      set => AddReference("FirstEvent", value);
    }

    public IMyNamedElement SecondEvent
    {
      get => GetNullableSingleReference<IMyNamedElement>("SecondEvent");
      set => AddReference("SecondEvent", value);
    }
  }
}
