/*
 * Wraps a signal event whose signal is one reference stored under "SignalEventReference". The
 * getter reads back what the setter adds under that name.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MySignalEvent : MyEvent, IMySignalEvent
  {
    public MySignalEvent(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }

    public IMySignal Signal
    {
      get => GetNullableSingleReference<IMySignal>("SignalEventReference");
      set => AddReference("SignalEventReference", value);
    }
  }
}
