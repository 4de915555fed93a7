using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    /// <summary>
    /// Represents a Variable.
    /// </summary>
    internal class MyVariable : MyNamedElement, IMyVariable
    {
        public MyVariable(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Computed persistent attributes

        /// <summary>
        /// Gets or sets the lower bound of this variable.
        /// </summary>
        public string LowerBound
        {
            get
            {
                var ip = this.IntermediateObject.GetProperty("LowerBound", "MyUml");
                // Unlike MyProperty, this checks the Value, so a missing value returns "".
                return ip.Value ?? "";
            }

            set
            {
                SetPropertyValue("LowerBound", "MyUml", value);
            }
        }

        /// <summary>
        /// Gets or sets the upper bound of this variable.
        /// </summary>
        public string UpperBound
        {
            get
            {
                var ip = this.IntermediateObject.GetProperty("UpperBound", "MyUml");
                return ip.Value ?? "";
            }
            set
            {
                SetPropertyValue("UpperBound", "MyUml", value);
            }
        }

        #endregion

        #region Persistent references

        /// <summary>
        /// Gets or sets the type of the <see cref="IMyTypedElement"/>.
        /// </summary>
        public IMyNamedElement Type
        {
            get => GetNullableSingleReference<IMyNamedElement>("Type");
            // Setting the type adds a "Type" reference through AddReference, the same as on
            // MyProperty.
            set => AddReference("Type", value);
        }

        #endregion

        #region Computed properties

        /// <summary>
        /// Gets the StructuredActivityNode that owns this variable.
        /// </summary>
        public IMyStructuredActivityNode Scope => this.Owner as IMyStructuredActivityNode;

        /// <summary>
        /// Gets the activity scope of this variable.
        /// </summary>
        public IMyActivity ActivityScope => RecursiveQueries.GetFirstAncestorOfType<IMyActivity>(this);

        #endregion
    }
}
