/*
 * Reports a stereotype whose xref entry is incomplete, keeping the stereotype name. The category
 * is fixed to InvalidInput and the code ORs StereotypeXrefIncomplete, Reader and EaDb. Equality
 * and hashing compare the base fields and StereotypeName.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;


namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Incomplete Stereotype", "Stereotype with incomplete xref entry found.")]
    public sealed class StereotypeXrefIncompleteErrorInfo : ErrorInfo
    {
        /// <summary>
        /// Only the name varies with the arguments, so two reports built from the same name are
        /// equal.
        /// </summary>
        public StereotypeXrefIncompleteErrorInfo(string stereotypeName)
            : base(string.Format(Resources.StereotypeXrefIncomplete, stereotypeName), Category.InvalidInput, ErrorCode.StereotypeXrefIncomplete | ErrorCode.Reader | ErrorCode.EaDb)
        {
            StereotypeName = stereotypeName;
        }

        public string StereotypeName { get; }

        /// <summary>
        /// The type test comes first, so a PrimaryStereotypeXrefNotExistingErrorInfo with the same
        /// name never matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is StereotypeXrefIncompleteErrorInfo other
                   && base.Equals(obj)
                   && ErrorCode == other.ErrorCode
                   && ErrorMessage == other.ErrorMessage
                   && Category == other.Category
                   && StereotypeName == other.StereotypeName;
        }

        /// <summary>
        /// Hashes the same fields Equals compares, so a new field must be added both there and
        /// here.
        /// </summary>
        public override int GetHashCode()
        {
            int hc = 1639595781;
            hc = (hc * -1521134295) + base.GetHashCode();
            hc = (hc * -1521134295) + ErrorCode.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hc = (hc * -1521134295) + Category.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(StereotypeName);
            return hc;
        }

        public static bool operator ==(StereotypeXrefIncompleteErrorInfo left, StereotypeXrefIncompleteErrorInfo right)
        {
            return EqualityComparer<StereotypeXrefIncompleteErrorInfo>.Default.Equals(left, right);
        }


        public static bool operator !=(StereotypeXrefIncompleteErrorInfo left, StereotypeXrefIncompleteErrorInfo right)
        {
            return !(left == right);
        }
    }
}
