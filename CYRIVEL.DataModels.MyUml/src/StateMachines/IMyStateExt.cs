using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.StateMachines
{
    /// <summary>
    /// Not UML. Added to MyUml.
    /// </summary>
    public interface IMyStateExt : IVertexOwner
    {
        /// <summary>
        /// Not UML. The entry actions
        /// </summary>
        IEnumerable<IMyOperation> EntryOperations { get; }

        /// <summary>
        /// Not UML. The exit actions
        /// </summary>
        IEnumerable<IMyOperation> ExitOperations { get; }

        /// <summary>
        /// Not UML. The do actions
        /// </summary>
        IEnumerable<IMyOperation> DoOperations { get; }

        /// <summary>
        /// Not UML. The classifier that owns this state. The operations are selected by the classifier.
        /// </summary>
        IMyNamedElement Classifier { get; set; }
    } // MyStateExt
}
