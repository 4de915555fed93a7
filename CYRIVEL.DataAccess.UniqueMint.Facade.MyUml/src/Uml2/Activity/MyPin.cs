/*
 * Wraps a pin, the base of the input, output and value pins. Its default value and multiplicity
 * bounds are kept as MyUml text properties, and its parameter is kept as a reference. The stored
 * parameter target may be either a parameter or an activity parameter node, and a node is resolved
 * to its own parameter.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    #region Imported
    using CYRIVEL.DataAccess.UniqueMint.Facades;
    using CYRIVEL.DataModels.MyUml.Uml2.Classes;
    #endregion

    #region Partial
    internal class MyPin : MyObjectNode, IMyPin, IMyPinExt, IMyMultiplicityElement
    {
        #region Constructors
        public MyPin(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion

        #region Properties
        public string DefaultValue
        {
            // A missing default value reads as an empty string, never null.
            get { var property = IntermediateObject.GetProperty("DefaultValue", "MyUml"); if (property.Value == null) { return string.Empty; } else { return property.Value; } }
            set { SetPropertyValue("DefaultValue", "MyUml", value); }
        }

        public IMyParameter Parameter
        {
            get
            {
                // The reference is read as a named element. A parameter is returned as is, an
                // activity parameter node yields its Parameter, and any other element or none
                // gives null.
                var result = GetNullableSingleReference<IMyNamedElement>("Parameter");
                if (result is IMyParameter)
                    return result as IMyParameter;
                if (result is IMyActivityParameterNode)
                    return (result as IMyActivityParameterNode).Parameter;
                return null;
            }
            set { AddReference("Parameter", value); }
        }

        public string LowerBound
        {
            // Bounds stay text rather than numbers, with null passed as the value to use when
            // unset, unlike DefaultValue's empty string.
            get { return IntermediateObject.GetPropertyValue("LowerBound", "MyUml", null); }
            set { SetPropertyValue("LowerBound", "MyUml", value); }
        }

        public string UpperBound
        {
            get { return IntermediateObject.GetPropertyValue("UpperBound", "MyUml", null); }
            set { SetPropertyValue("UpperBound", "MyUml", value); }
        }
        #endregion

    }
    #endregion
}
