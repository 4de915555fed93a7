/*
 * Reports a reference whose target element was not found, storing the reference group name and the
 * reference text. Both constructors build the same message from the MissingReference resource and
 * the same code, MissingReference ORed with Reader and EaDb. The first constructor fixes the
 * category to InvalidInput, and the second takes it from the caller. Equality and hashing cover
 * the base fields plus both strings.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;


namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Missing Element", "Referenced element not found.")]
    public sealed class MissingReferenceErrorInfo : ErrorInfo
    {
        /// <summary>
        /// The group name fills {0} and the reference fills {1} in the resource text.
        /// </summary>
        public MissingReferenceErrorInfo(string referenceGroupName, string reference)
            : base(string.Format(Resources.MissingReference, referenceGroupName, reference), Category.InvalidInput, ErrorCode.MissingReference | ErrorCode.Reader | ErrorCode.EaDb)
        {
            ReferenceGroupName = referenceGroupName;
            Reference = reference;
        }

        /// <summary>
        /// Reports that differ only in category, such as InvalidInput from the first constructor
        /// and Reading from this one, compare unequal.
        /// </summary>
        public MissingReferenceErrorInfo(Category category, string referenceGroupName, string reference)
            : base(string.Format(Resources.MissingReference, referenceGroupName, reference), category, ErrorCode.MissingReference | ErrorCode.Reader | ErrorCode.EaDb)
        {
            ReferenceGroupName = referenceGroupName;
            Reference = reference;
        }

        public string ReferenceGroupName { get; }

        public string Reference { get; }

        /// <summary>
        /// Strings are compared with ==, which is ordinal and case-sensitive, so group names that
        /// differ only in case make the reports unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is MissingReferenceErrorInfo other
                   && base.Equals(obj)
                   && ErrorCode == other.ErrorCode
                   && ErrorMessage == other.ErrorMessage
                   && Category == other.Category
                   && ReferenceGroupName == other.ReferenceGroupName
                   && Reference == other.Reference;
        }

        public override int GetHashCode()
        {
            int hc = -2030743281;
            hc = (hc * -1521134295) + base.GetHashCode();
            hc = (hc * -1521134295) + ErrorCode.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hc = (hc * -1521134295) + Category.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ReferenceGroupName);
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Reference);
            return hc;
        }

        public static bool operator ==(MissingReferenceErrorInfo left, MissingReferenceErrorInfo right)
        {
            return EqualityComparer<MissingReferenceErrorInfo>.Default.Equals(left, right);
        }


        public static bool operator !=(MissingReferenceErrorInfo left, MissingReferenceErrorInfo right)
        {
            return !(left == right);
        }
    }
}
