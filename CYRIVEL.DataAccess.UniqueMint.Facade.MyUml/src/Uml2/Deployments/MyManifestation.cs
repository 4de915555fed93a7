/*
 * Treats an abstraction relationship as a manifestation whose utilized element is the
 * relationship's supplier.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Deployments
{
    internal class MyManifestation : MyAbstraction, IMyManifestation
    {
        public MyManifestation(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        /// <summary>
        /// Reads and writes go straight to Supplier, so changing either one changes the other.
        /// </summary>
        public IMyNamedElement UtilizedElement { get => Supplier; set => Supplier = value; }
    }
}
