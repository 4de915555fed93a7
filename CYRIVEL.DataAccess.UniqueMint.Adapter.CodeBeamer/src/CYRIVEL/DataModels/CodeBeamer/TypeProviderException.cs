using System;

namespace CYRIVEL.DataModels.CodeBeamer
{
    /// <summary>
    /// Exception for CodeBeamer type creation.
    /// </summary>
    /// <seealso cref="System.Exception" />
    public class TypeProviderException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TypeProviderException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public TypeProviderException(string message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeProviderException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public TypeProviderException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
