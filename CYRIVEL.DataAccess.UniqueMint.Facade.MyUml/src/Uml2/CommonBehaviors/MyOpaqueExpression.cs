/*
 * Wraps an opaque expression. Body and Language are stored under "MyUml" and read as empty when
 * unset. Value, and the StringValue and IsNull views built on it, live only in this object; Value
 * starts as null, so IsNull is true until Value is set.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
  internal class MyOpaqueExpression : MyValueSpecification, IMyOpaqueExpression
  {
    public MyOpaqueExpression(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
      : base(intermediateObject, factory)
    {
    }
    
    /// <summary>
    /// Not read from or written to the intermediate object.
    /// </summary>
    public string Value { get; set; }

    public override int IntegerValue => 0;

    public override double RealValue => 0;

    public override bool BooleanValue => false;

    public override string StringValue => Value;

    public override decimal UnlimitedNatural => decimal.Zero;

    public override bool IsNull => Value == null;

    public string Body
    {
      get => IntermediateObject.GetPropertyValue("Body", "MyUml", string.Empty);
      set => SetPropertyValue("Body", "MyUml", value);
    }

        public string Language
        {
            get => IntermediateObject.GetPropertyValue("Language", "MyUml", string.Empty);
            set => SetPropertyValue("Language", "MyUml", value);
        }
    }
}
