using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;

namespace CYRIVEL.DataModels.MyUml.Uml2.UseCase
{
    /// <summary>Specifies the behavior of a classifier.</summary>
    public interface IMyUseCase : IMyBehavioredClassifier, IMyTemplateableElement
                                , IDiagramOwner
    {
        /// <summary>Extension of the use cases.</summary>
        IEnumerable<IMyExtend> ExtendRelationships { get; }
        /// <summary>Points at which a businessCase can be extended.</summary>
        IEnumerable<IMyExtensionPoint> ExtensionPoints { get; }
        /// <summary>Includes involved in this ExtendedCase.</summary>
        IEnumerable<IMyInclude> IncludeRelationships { get; }
    } // IMyUseCase
}
