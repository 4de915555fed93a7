using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.Actions
{
    /// <summary>
    /// Inputs and Outputs are read-only here, so pins are attached through the concrete model and
    /// not through this interface.
    /// </summary>
    public interface IMyAction : IMyExecutableNode
    {
        /// <summary>
        ///     Get the inputs of this action.
        /// </summary>
        IEnumerable<IMyInputPin> Inputs { get; }

        /// <summary>
        ///     Get the outputs of this action.
        /// </summary>
        IEnumerable<IMyOutputPin> Outputs { get; }

        /// <summary>
        ///     Gets the Classifier that owns the behavior of which this Action is a part
        /// </summary>
        IMyClassifier Context { get; }
    }

}
