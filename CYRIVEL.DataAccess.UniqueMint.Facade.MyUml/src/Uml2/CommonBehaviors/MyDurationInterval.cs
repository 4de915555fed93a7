/*
 * Wraps a duration interval. Its Min and Max are duration references named "DurationMin" and
 * "DurationMax", and they hide the string bounds inherited from the base interval.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MyDurationInterval : MyInterval, IMyDurationInterval
  {
    public MyDurationInterval(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }

    public IMyDuration Min
    {
      get => GetNullableSingleReference<IMyDuration>("DurationMin");
      // Writes the reference under the same name the getter reads back.
      set => AddReference("DurationMin", value);
    }

    public IMyDuration Max
    {
      get => GetNullableSingleReference<IMyDuration>("DurationMax");
      set => AddReference("DurationMax", value);
    }
  }
}
