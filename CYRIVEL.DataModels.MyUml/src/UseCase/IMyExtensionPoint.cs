using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.UseCase
{
    /// <summary>
    /// A point in a use case at which the use case can be extended.
    /// </summary>
    public interface IMyExtensionPoint : IMyNamedElement, IMyNamedElementExt, IConnectable
    {
        /// <summary>
        /// The owning use case lists this point among its ExtensionPoints.
        /// </summary>
        IMyUseCase UseCase { get; set; }
    } // IExtensionPoint
}
