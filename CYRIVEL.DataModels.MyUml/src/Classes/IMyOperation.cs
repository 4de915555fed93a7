using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
    /// <summary>
    /// Operation of the behavioral classifier.
    /// </summary>
    public interface IMyOperation : IMyOperationExt, IMyBehavioralFeature
    {
        /// <summary>
        /// Interface that owns this operation, null if its not an interface.
        /// </summary>
        IMyInterface Interface
        {
            // Read-only; null when the owner is not an interface, so callers test both Interface
            // and Class before using either.
            get;
        }

        /// <summary>
        /// Class that owns this operation, null if its not a class.
        /// </summary>
        IMyClass Class
        {
            // Read-only; null when the owner is not a class, so at most one of Class and Interface
            // is expected to be set.
            get;
        }

        /// <summary>
        /// 
        /// </summary>
        IEnumerable<IMyOperation> RedefinedOperations
        {
            // Read-only collection; may be empty when nothing is redefined.
            get;
        }

        /// <summary>
        /// Indicates whether the operation leaves the state of the system unchanged.
        /// </summary>
        [PropertyBagItem("IsQuery", "false")]
        bool IsQuery
        {
            // Stored as a property bag item defaulting to false, so an operation with no IsQuery
            // tag reads as state-changing.
            get; set;
        }
    }

    /// <summary>
    /// Extension members kept apart from the UML operation contract; Code lives in the MyUmlExt tag
    /// namespace and defaults to an empty string.
    /// </summary>
    public interface IMyOperationExt
    {
        /// <summary>
        /// Operation implementation code.
        /// </summary>
        [PropertyBagItem("Code", "", Namespace = "MyUmlExt")]
        string Code { get; set; }
    }
}
