/*
 * Reports a stereotype that has no xref entry, keeping its name. The category is fixed to Reading
 * and the code ORs PrimaryStereotypeXrefNotExisting, Reader and EaDb, so callers pass only the
 * name. Equality and hashing compare the base fields and StereotypeName.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;


namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Incomplete Stereotype", "Stereotype without xref entry found.")]
    public sealed class PrimaryStereotypeXrefNotExistingErrorInfo : ErrorInfo
    {
        /// <summary>
        /// The name fills the resource text's placeholder; a null name formats as an empty string.
        /// </summary>
        public PrimaryStereotypeXrefNotExistingErrorInfo(string stereotypeName)
            : base(string.Format(Resources.PrimaryStereotypeXrefNotExisting, stereotypeName), Category.Reading, ErrorCode.PrimaryStereotypeXrefNotExisting | ErrorCode.Reader | ErrorCode.EaDb)
        {
            StereotypeName = stereotypeName;
        }

        public string StereotypeName { get; }

        public override bool Equals(object obj)
        {
            return obj is PrimaryStereotypeXrefNotExistingErrorInfo other
                   && base.Equals(obj)
                   && ErrorCode == other.ErrorCode
                   && ErrorMessage == other.ErrorMessage
                   && Category == other.Category
                   && StereotypeName == other.StereotypeName;
        }

        /// <summary>
        /// Starts from the same seed as StereotypeXrefIncompleteErrorInfo; equal hashes alone never
        /// make two reports equal, because Equals also tests the type.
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

        public static bool operator ==(PrimaryStereotypeXrefNotExistingErrorInfo left, PrimaryStereotypeXrefNotExistingErrorInfo right)
        {
            return EqualityComparer<PrimaryStereotypeXrefNotExistingErrorInfo>.Default.Equals(left, right);
        }


        public static bool operator !=(PrimaryStereotypeXrefNotExistingErrorInfo left, PrimaryStereotypeXrefNotExistingErrorInfo right)
        {
            return !(left == right);
        }
    }
}
