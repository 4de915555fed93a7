/*
 * Wraps a string literal whose text is stored in the "Value" property and reads as empty when
 * unset. Only the string view carries that text; the integer, real, boolean and unlimited-natural
 * views return fixed zero or false.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MyLiteralString : MyLiteralSpecification, IMyLiteralString
  {
    public MyLiteralString(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }

    public string Value
    {
      get
      {
        var value = IntermediateObject.GetProperty("Value", "MyUml");
        return value.Value ?? "";
      }

      set => SetPropertyValue("Value", "MyUml", value);
    }

    public override int IntegerValue => 0;

    public override double RealValue => 0;

    public override bool BooleanValue => false;

    /// <summary>
    /// Returns the same text as Value, so an unset literal yields an empty string.
    /// </summary>
    public override string StringValue => Value;

    public override decimal UnlimitedNatural => decimal.Zero;

    public override bool IsNull => Value == null;
  }
}
