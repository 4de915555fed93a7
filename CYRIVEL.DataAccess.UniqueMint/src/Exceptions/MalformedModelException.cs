/*
 * Thrown for a malformed class diagram; its message always starts with fixed text about model
 * validation tools, followed by the caller's model error text.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Exceptions
{
    public class MalformedModelException : Exception
    {
        public MalformedModelException(string message)
            : base(
                "The given class diagram is malformed. This MalformedModelException is thrown, because the OMG Model " +
                "validation tool was not used for model validation. There are yet unkown edge cases, that can lead to exceptions " +
                "when other tools are used for the model validation process. Model error was: "
                + message)
        { }
    }
}
