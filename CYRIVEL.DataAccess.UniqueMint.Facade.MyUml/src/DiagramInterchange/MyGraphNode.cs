using System;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.DiagramInterchange
{
    internal class MyGraphNode : MyNamedElement, IMyGraphNode
    {
        public MyGraphNode(Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        public IMyNamedElement Element
        {
            get { return this.GetSingleReference<IMyNamedElement>("Represents"); }
            set { AddReference("Represents", value); }
        }

        public DataModels.MyUml.Uml2.ICommonalities.IConnection? Connection
        {
            // Resolves "VirtualendOf" as a named element and then narrows it, so an absent
            // reference and a target that is not a connection both give null.
            get { return GetNullableSingleReference<IMyNamedElement>("VirtualendOf") as DataModels.MyUml.Uml2.ICommonalities.IConnection; }
            // A connection that does not implement IMyNamedElement is passed to AddReference as
            // null.
            set { AddReference("VirtualendOf", value as IMyNamedElement); }
        }

        public long Bottom
        {
            get
            {
                var outVal = IntermediateObject.GetProperty("RectBottom", "MyUml");
                // When GetProperty returns the Empty sentinel, 0 is returned; otherwise the text
                // must parse as a long. Left, Right and Top follow the same pattern.
                return outVal != Contracts.IntermediateProperty.Empty ? long.Parse(outVal.Value) : 0;
            }
            set { SetPropertyValue("RectBottom", "MyUml", value.ToInvariantString()); }
        }

        public long Left
        {
            get
            {
                var outVal = IntermediateObject.GetProperty("RectLeft", "MyUml");
                return outVal != Contracts.IntermediateProperty.Empty ? long.Parse(outVal.Value) : 0;
            }
            set { SetPropertyValue("RectLeft", "MyUml", value.ToInvariantString()); }
        }

        public long Right
        {
            get
            {
                var outVal = IntermediateObject.GetProperty("RectRight", "MyUml");
                return outVal != Contracts.IntermediateProperty.Empty ? long.Parse(outVal.Value) : 0;
            }
            set { SetPropertyValue("RectRight", "MyUml", value.ToInvariantString()); }
        }

        public long Top
        {
            get
            {
                var outVal = IntermediateObject.GetProperty("RectTop", "MyUml");
                return outVal != Contracts.IntermediateProperty.Empty ? long.Parse(outVal.Value) : 0;
            }
            set { SetPropertyValue("RectTop", "MyUml", value.ToInvariantString()); }
        }

        public long ZOrder
        {
            get
            {
                var outVal = IntermediateObject.GetProperty("ZOrder", "MyUml");
                // An absent z-order defaults to 1, not 0 like the rectangle edges.
                return outVal != Contracts.IntermediateProperty.Empty ? long.Parse(outVal.Value) : 1;
            }
            set { SetPropertyValue("ZOrder", "MyUml", value.ToInvariantString()); }
        }

        public string Hyperlink
        {
            get
            {
                var outVal = IntermediateObject.GetProperty("Hyperlink", "MyUmlExt");
                // A null stored value is returned as "", so HyperlinkedElement can call StartsWith
                // without a null check.
                return outVal.Value ?? "";
            }
            set { SetPropertyValue("Hyperlink", "MyUmlExt", value); }
        }

        public IMyNamedElement? HyperlinkedElement
        {
            get
            {
                IMyNamedElement? outNamedElement = null;
                const string GuidString = "GUID://";
                if (Hyperlink.StartsWith(GuidString, StringComparison.Ordinal))
                {
                    var namedElementGuid = Hyperlink.Replace(GuidString, "");
                    outNamedElement = OwningFactory.GetModelObjectByGuid(namedElementGuid) as IMyNamedElement;
                }
                return outNamedElement;
            }
        }

        public IMyClass Image
        {
            // Unlike Element, this uses the nullable single-reference lookup.
            get { return GetNullableSingleReference<IMyClass>("Image"); }
            set { AddReference("Image", value); }
        }
    }
}
