/*
 * Wraps an interval whose type is a single named-element reference and whose Min and Max bounds
 * are free-form text stored under "MyUml".
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MyInterval : MyNamedElement, IMyInterval
  {
    public MyInterval(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }

    public IMyNamedElement Type
    {
      get => GetNullableSingleReference<IMyNamedElement>("Type");
      set => AddReference("Type", value);
    }

    public string Min
    {
      get
      {
        var value = IntermediateObject.GetProperty("Min", "MyUml");
        // A missing bound reads as an empty string rather than null, so callers can compare or
        // concatenate it without a null check.
        return value.Value ?? "";
      }
      set => SetPropertyValue("Min", "MyUml", value);
    }

    public string Max
    {
      get
      {
        var value = IntermediateObject.GetProperty("Max", "MyUml");
        return value.Value ?? "";
      }
      set => SetPropertyValue("Max", "MyUml", value);
    }
  }
}
