/*
 * Derives a grouping key from an error's runtime type and the header and description of its
 * ErrorInfoAttribute. ModelErrors.GroupedByTypeAndExactError builds one key per exact-error group.
 * It relies on the value equality here so that errors of the same type merge into one group.
 */
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling
{
    public class ModelErrorGroupDescription
    {
        public ModelErrorGroupDescription(IErrorInfo errorInfo)
        {
            Type = errorInfo.GetType();

            // Passing true also finds the attribute on a base class, since the attribute is
            // declared inherited.
            var attribute = Type.GetCustomAttributes(true).OfType<ErrorInfoAttribute>().FirstOrDefault();

            if (attribute != null)
            {
                Header = attribute.Header;
                Description = attribute.Description;
            }
            else
            {
                // Types without the attribute get empty strings, so they still group by type
                // alone.
                Header = string.Empty;
                Description = string.Empty;
            }
        }

        private System.Type Type { get; }
        public string Header { get; }
        public string Description { get; }

        /// <summary>
        /// Type is compared too, so two error types that share a header still form separate groups.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ModelErrorGroupDescription description &&
                   EqualityComparer<System.Type>.Default.Equals(Type, description.Type) &&
                   Header == description.Header &&
                   Description == description.Description;
        }

        public override int GetHashCode()
        {
            int hashCode = 2067914054;
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Type>.Default.GetHashCode(Type);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Header);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);
            return hashCode;
        }

        /// <summary>
        /// The default comparer handles null on either side before it calls Equals.
        /// </summary>
        public static bool operator ==(ModelErrorGroupDescription left, ModelErrorGroupDescription right)
        {
            return EqualityComparer<ModelErrorGroupDescription>.Default.Equals(left, right);
        }

        public static bool operator !=(ModelErrorGroupDescription left, ModelErrorGroupDescription right)
        {
            return !(left == right);
        }
    }
}
