/*
 * Reports distinct elements that share one GUID, recording the element type that was being read.
 * Both constructors format the DuplicateGuid resource with the element type and OR the caller's
 * code into ErrorCode.DuplicateGuid. They differ only in whether the category is passed in or
 * fixed to DataStructureError. Equality and hashing cover the base fields plus ElementType.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;


namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Duplicate Guid", "Multiple distinct elements with the same GUID were found.")]
    public sealed class DuplicateGuidErrorInfo : ErrorInfo
    {
        /// <summary>
        /// A code that already holds the DuplicateGuid bits leaves the result unchanged, because
        /// OR-ing the same bit twice has no effect.
        /// </summary>
        public DuplicateGuidErrorInfo(string elementType, ErrorCode code, Category category)
            : base(string.Format(Resources.DuplicateGuid, elementType), category, ErrorCode.DuplicateGuid | code)
        {
            ElementType = elementType;
        }

        /// <summary>
        /// Use this overload for a data structure problem; the other one lets the caller choose the
        /// category.
        /// </summary>
        public DuplicateGuidErrorInfo(string elementType, ErrorCode code)
            : base(string.Format(Resources.DuplicateGuid, elementType), Category.DataStructureError, ErrorCode.DuplicateGuid | code)
        {
            ElementType = elementType;
        }

        public string ElementType { get; }

        public override bool Equals(object obj)
        {
            return obj is DuplicateGuidErrorInfo other
                   && base.Equals(obj)
                   && ErrorCode == other.ErrorCode
                   && ErrorMessage == other.ErrorMessage
                   && Category == other.Category
                   && ElementType == other.ElementType;
        }

        /// <summary>
        /// ElementType is hashed through EqualityComparer&lt;string&gt;.Default, which gives a
        /// fixed hash for null, so a null element type does not throw here.
        /// </summary>
        public override int GetHashCode()
        {
            int hc = 52071822;
            hc = (hc * -1521134295) + base.GetHashCode();
            hc = (hc * -1521134295) + ErrorCode.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hc = (hc * -1521134295) + Category.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ElementType);
            return hc;
        }


        public static bool operator ==(DuplicateGuidErrorInfo left, DuplicateGuidErrorInfo right)
        {
            return EqualityComparer<DuplicateGuidErrorInfo>.Default.Equals(left, right);
        }


        public static bool operator !=(DuplicateGuidErrorInfo left, DuplicateGuidErrorInfo right)
        {
            return !(left == right);
        }
    }
}
