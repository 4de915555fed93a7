/*
 * Reports a property value that could not be converted into the expected type. It always passes
 * null meta info and requires the causing exception.
 */
using System;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions
{
    public class InvalidTypeException : BaseElementException
    {
        public InvalidTypeException(string propertyName, string? value, Type expectedType, Identifier guid, Exception innerException)
            : base(guid, null, $"The property '{propertyName}' with the value '{value}' cannot be converted into a '{expectedType.Name}'", innerException)
        {
        }
    }
}
