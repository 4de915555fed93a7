/*
 * Reports a reference that should be set but was found empty, naming the reference group and
 * member. Both constructors format the ReferenceNotSet resource with those two names and OR the
 * caller's code into ErrorCode.ReferenceNotSet. One constructor fixes the category to
 * DataStructureError, and the other takes it as its first argument. Equality and hashing compare
 * the base fields plus both names.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;


namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Reference Not Set", "A reference which should be set was encountered empty.")]
    public sealed class ReferenceNotSetErrorInfo : ErrorInfo
    {
        /// <summary>
        /// The caller's code adds its bits to ReferenceNotSet: for example, passing
        /// ErrorCode.Reader yields ReferenceNotSet | Reader. The group name fills {0} and the
        /// member name {1}.
        /// </summary>
        public ReferenceNotSetErrorInfo(string referenceGroupName, string referenceMemberName, ErrorCode code)
            : base(string.Format(Resources.ReferenceNotSet, referenceGroupName, referenceMemberName), Category.DataStructureError, ErrorCode.ReferenceNotSet | code)
        {
            ReferenceGroupName = referenceGroupName;
            ReferenceMemberName = referenceMemberName;
        }

        /// <summary>
        /// Same as the other overload, except that the caller chooses the category.
        /// </summary>
        public ReferenceNotSetErrorInfo(Category category, string referenceGroupName, string referenceMemberName, ErrorCode code)
            : base(string.Format(Resources.ReferenceNotSet, referenceGroupName, referenceMemberName), category, ErrorCode.ReferenceNotSet | code)
        {
            ReferenceGroupName = referenceGroupName;
            ReferenceMemberName = referenceMemberName;
        }

        public string ReferenceGroupName { get; }

        public string ReferenceMemberName { get; }

        /// <summary>
        /// Group and member names are compared separately, so ("A", "B") and ("B", "A") give
        /// unequal reports before the messages are even compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ReferenceNotSetErrorInfo other
                   && base.Equals(obj)
                   && ErrorCode == other.ErrorCode
                   && ErrorMessage == other.ErrorMessage
                   && Category == other.Category
                   && ReferenceGroupName == other.ReferenceGroupName
                   && ReferenceMemberName == other.ReferenceMemberName;
        }

        /// <summary>
        /// Mixes in every field Equals checks, in a fixed order, so equal reports always hash alike
        /// and reordering these steps changes every hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hc = -615088572;
            hc = (hc * -1521134295) + base.GetHashCode();
            hc = (hc * -1521134295) + ErrorCode.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hc = (hc * -1521134295) + Category.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ReferenceGroupName);
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ReferenceMemberName);
            return hc;
        }

        public static bool operator ==(ReferenceNotSetErrorInfo left, ReferenceNotSetErrorInfo right)
        {
            return EqualityComparer<ReferenceNotSetErrorInfo>.Default.Equals(left, right);
        }


        public static bool operator !=(ReferenceNotSetErrorInfo left, ReferenceNotSetErrorInfo right)
        {
            return !(left == right);
        }
    }
}
