/*
 * Wraps a time event whose time-providing property is a reference named "EventProperty" and whose
 * When text is a property stored under "MyUml".
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MyTimeEvent : MyEvent, IMyTimeEvent, IMyTimeEventExt
  {
    public MyTimeEvent(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }

    public IMyProperty TimeProviderProperty
    {
      get => GetNullableSingleReference<IMyProperty>("EventProperty");
      set => AddReference("EventProperty", value);
    }

    public string When
    {
      // The typed null default makes an unset When read as null, unlike the other stored text
      // properties here, which fall back to an empty string.
      get => IntermediateObject.GetPropertyValue("When", "MyUml", (string)null);
      set => SetPropertyValue("When", "MyUml", value);
    }
  }
}
