using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.UseCase
{
    /// <summary>
    /// A relationship from an extension use case to the use case it extends.
    /// </summary>
    public interface IMyExtend : IMyDirectedRelationship
    {
        /// <summary>
        /// ExtendedCase is the use case being extended, and Extension is the use case that adds
        /// behaviour to it.
        /// </summary>
        IMyUseCase ExtendedCase { get; set; }
        IMyUseCase Extension { get; set; }
        /// <summary>
        /// Extension locations are extension points that belong to ExtendedCase.
        /// </summary>
        IEnumerable<IMyExtensionPoint> ExtensionLocations { get; }
    } // IExtend
}
