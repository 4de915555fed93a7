/*
 * Exposes the element a lifeline represents through the single reference named "Type", not
 * "Represents". Reads use GetNullableSingleReference and writes use AddReference with that same
 * name.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    internal class MyLifeline : MyNamedElement, IMyLifeline
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyLifeline"/> class.
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="factory"></param>
        public MyLifeline(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
        : base(intermediateObject, factory)
        {
        }

        #region Properties
        public IMyNamedElement Represents
        {
            // Any code that queries this link by name must use "Type".
            get { return this.GetNullableSingleReference<IMyNamedElement>("Type"); }
            set { this.AddReference("Type", value); }
        }
        #endregion
    }
}
