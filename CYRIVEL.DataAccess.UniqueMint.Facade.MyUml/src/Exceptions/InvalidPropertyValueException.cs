/*
 * The message embeds the property name, its actual value and the expected type; a null value
 * appears as empty text between the quotes.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions
{
    public class InvalidPropertyValueException : BaseElementException
    {
        public InvalidPropertyValueException(string propertyName, string? value, string expectedValue, Identifier guid, MetaInfo? metaInfo)
            : base(guid, metaInfo, $"The property '{propertyName}' has the value '{value}', the expected type is '{expectedValue}'.")
        {
        }
    }
}
