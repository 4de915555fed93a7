/*
 * Presents a UML parameter with its bounds and default value as raw strings, a type reference and
 * a direction enum. The direction is stored as lower-case text and read back case-insensitively,
 * so values written here round-trip.
 */
using System;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyParameter : MyNamedElement, IMyParameter
    {
        public MyParameter(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        public virtual string LowerBound
        {
            // Bounds stay as stored text, not parsed as numbers, and fall back to null when
            // absent.
            get => IntermediateObject.GetPropertyValue("LowerBound", "MyUml", null);
            set => SetPropertyValue("LowerBound", "MyUml", value);
        }

        public virtual string UpperBound
        {
            get => IntermediateObject.GetPropertyValue("UpperBound", "MyUml", null);
            set => SetPropertyValue("UpperBound", "MyUml", value);
        }

        public virtual IMyNamedElement Type
        {
            get => GetNullableSingleReference<IMyNamedElement>("Type");
            set => AddReference("Type", value);
        }

        public virtual string DefaultValue
        {
            // Returns "" only when the property object itself is missing, while a present property
            // with a null value comes back as null.
            get {var result = IntermediateObject.GetProperty("DefaultValue", "MyUml"); if (result == null) { return ""; }
										return result.Value; }
            set => SetPropertyValue("DefaultValue", "MyUml", value);
        }

        public virtual ParameterDirectionKinds Direction
        {
            get {var result = IntermediateObject.GetProperty("Direction", "MyUml"); if (result == null) { return default(ParameterDirectionKinds); }
										// Matching ignores case, so "InOut" and "inout" both map
										// to InOut. Unknown text, or a missing property, yields
										// the enum default.
										switch (result.Value.ToLower())
										{
											case "return":
												return ParameterDirectionKinds.Return;
											case "in":
												return ParameterDirectionKinds.In;
											case "inout":
												return ParameterDirectionKinds.InOut;
											case "out":
												return ParameterDirectionKinds.Out;
											default:
												return default(ParameterDirectionKinds);
										}}
            // Lower-cases the text from ToInvariantString so that it matches the lower-case labels
            // the getter switches on.
            set => SetPropertyValue("Direction", "MyUml", value.ToInvariantString().ToLower());
        }
    }
}
