/*
 * Activity partition: a group that adds two boolean flags, stored as text properties in the MyUml
 * namespace, and a link to the element it represents.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal class MyActivityPartition : MyActivityGroup, IMyActivityPartition
    {
        public MyActivityPartition(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        public bool IsDimension
        {
            get
            {
                var property = IntermediateObject.GetProperty("IsDimension", "MyUml");
                // Parsing ignores case. For example, "True" gives true, while "yes", an empty
                // value or no value at all gives false. IsExternal reads the same way.
                return bool.TryParse(property.Value, out var result) && result;
            }
            set => SetPropertyValue("IsDimension", "MyUml", value.ToInvariantString());
        }

        public bool IsExternal
        {
            get
            {
                var property = IntermediateObject.GetProperty("IsExternal", "MyUml");
                return bool.TryParse(property.Value, out var result) && result;
            }
            set => SetPropertyValue("IsExternal", "MyUml", value.ToInvariantString());
        }

        public IMyNamedElement Represents
        {
            // The represented element is stored under the reference name "Type", not "Represents",
            // and the setter writes that same name.
            get => GetNullableSingleReference<IMyNamedElement>("Type");
            set => AddReference("Type", value);
        }
    }
}
