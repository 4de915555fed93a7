/*
 * Reports a stereotype name declared with two conflicting GUIDs, keeping the name and both GUIDs.
 * The category is InvalidInput and the code ORs InconclusiveStereotypeFQName, Reader and NmXmi.
 * Equality and hashing cover the base fields and all three strings, each compared by position.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;


namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Inconclusive Stereotype FQName", "Stereotype declaration with conflicting GUIDs found.")]
    public sealed class InconclusiveStereotypeFQNameErrorInfo : ErrorInfo
    {
        /// <summary>
        /// Arguments reach the resource in a different order from the parameters: {0} is the first
        /// GUID, {1} the stereotype name and {2} the second GUID, so the resource text must use
        /// those positions.
        /// </summary>
        public InconclusiveStereotypeFQNameErrorInfo(string stereotypeName, string stereotypeGuid1, string stereotypeGuid2)
            : base(string.Format(Resources.InconclusiveStereotypeFQName, stereotypeGuid1, stereotypeName, stereotypeGuid2),
                  Category.InvalidInput,
                  ErrorCode.InconclusiveStereotypeFQName | ErrorCode.Reader | ErrorCode.NmXmi)
        {
            StereotypeName = stereotypeName;
            StereotypeGuid1 = stereotypeGuid1;
            StereotypeGuid2 = stereotypeGuid2;
        }

        public string StereotypeName { get; }

        public string StereotypeGuid1 { get; }

        public string StereotypeGuid2 { get; }

        /// <summary>
        /// GUID order counts: a report built with (name, "a", "b") is unequal to one built with
        /// (name, "b", "a"), because StereotypeGuid1 and StereotypeGuid2 are compared position by
        /// position.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is InconclusiveStereotypeFQNameErrorInfo other
                   && base.Equals(obj)
                   && ErrorCode == other.ErrorCode
                   && ErrorMessage == other.ErrorMessage
                   && Category == other.Category
                   && StereotypeName == other.StereotypeName
                   && StereotypeGuid1 == other.StereotypeGuid1
                   && StereotypeGuid2 == other.StereotypeGuid2;
        }

        /// <summary>
        /// Each string is hashed with EqualityComparer&lt;string&gt;.Default, which handles a null
        /// name or GUID without throwing.
        /// </summary>
        public override int GetHashCode()
        {
            int hc = 1612097678;
            hc = (hc * -1521134295) + base.GetHashCode();
            hc = (hc * -1521134295) + ErrorCode.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hc = (hc * -1521134295) + Category.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(StereotypeName);
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(StereotypeGuid1);
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(StereotypeGuid2);
            return hc;
        }


        public static bool operator ==(InconclusiveStereotypeFQNameErrorInfo left, InconclusiveStereotypeFQNameErrorInfo right)
        {
            return EqualityComparer<InconclusiveStereotypeFQNameErrorInfo>.Default.Equals(left, right);
        }


        public static bool operator !=(InconclusiveStereotypeFQNameErrorInfo left, InconclusiveStereotypeFQNameErrorInfo right)
        {
            return !(left == right);
        }
    }
}
