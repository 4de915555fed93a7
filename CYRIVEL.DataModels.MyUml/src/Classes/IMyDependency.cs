using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
    /// <summary>
    /// Uml 2.  
    /// </summary>
    public interface IMyDependency : IMyDirectedRelationship
    {
        /// <summary>
        /// This is the client of the dependency
        /// </summary>
        IMyNamedElement Client { get; set; }

        /// <summary>
        /// This is the supplier of the dependency
        /// </summary>
        IMyNamedElement Supplier{ get; set; }
    }
}
