/*
 * Shared base for activity edges. Source and Target are stored as named references on the
 * underlying intermediate object, and the guard is a text property in the MyUml namespace. The
 * owning activity is found by walking up the ancestor chain on every read.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal abstract class MyActivityEdge : ConnectionBase, IMyActivityEdge
    {
        public IMyNamedElement Source
        {
            get => GetSingleReference<IMyNamedElement>("Source");
            // The setter writes under the same reference name that the getter reads.
            set => AddReference("Source", value);
        }

        public IMyNamedElement Target
        {
            get => GetSingleReference<IMyNamedElement>("Target");
            set => AddReference("Target", value);
        }

        public string Guard
        {
            get
            {
                var property = IntermediateObject.GetProperty("Guard", "MyUml"); 
                // A missing value yields an empty string rather than null.
                return property.Value ?? "";
            }
            set => SetPropertyValue("Guard", "MyUml", value);
        }

        public IMyActivity Activity => RecursiveQueries.GetFirstAncestorOfType<IMyActivity>(this);

        protected MyActivityEdge(IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
            : base(intermediateObject, factory)
        {
        }
    }
}
