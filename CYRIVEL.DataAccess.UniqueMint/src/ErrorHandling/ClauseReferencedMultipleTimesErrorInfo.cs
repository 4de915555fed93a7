/*
 * Reports a clause that more than one element references. The constructor formats a resource
 * message with the clause GUID, files the error under the Structure category, and ORs the
 * ClauseReferencedMultipleTimes flag into whatever code the caller passes. Equals first requires
 * base equality, then matches error code, message, category and GUID. GetHashCode mixes the same
 * fields in the same order, so equal instances hash alike. The == and != operators both route
 * through Equals.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;
using System;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Clause Referenced Multiple Times", "A clause was referenced by more than one element.")]
    public sealed class ClauseReferencedMultipleTimesErrorInfo : ErrorInfo
    {
        /// <summary>
        /// The caller's code is merged by bitwise OR, so the caller can add its own flags to the
        /// fixed ClauseReferencedMultipleTimes flag.
        /// </summary>
        public ClauseReferencedMultipleTimesErrorInfo(string clauseGuid, ErrorCode code)
            : base(string.Format(Resources.ClauseReferencedMultipleTimes, clauseGuid), Category.Structure, ErrorCode.ClauseReferencedMultipleTimes | code)
        {
            this.ClauseGuid = clauseGuid;
        }

        public string ClauseGuid { get; }

        public override bool Equals(object obj)
        {
            return obj is ClauseReferencedMultipleTimesErrorInfo info &&
                   base.Equals(obj) &&
                   EqualityComparer<ErrorCode>.Default.Equals(this.ErrorCode, info.ErrorCode) &&
                   this.ErrorMessage == info.ErrorMessage &&
                   this.Category == info.Category &&
                   this.ClauseGuid == info.ClauseGuid;
        }

        public override int GetHashCode()
        {
            int hashCode = 179256132;
            // Each step multiplies the running value by a constant and adds the next field's hash;
            // overflow is expected to wrap rather than throw.
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + this.ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ErrorMessage);
            hashCode = hashCode * -1521134295 + this.Category.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ClauseGuid);
            return hashCode;
        }

        public static bool operator ==(ClauseReferencedMultipleTimesErrorInfo left, ClauseReferencedMultipleTimesErrorInfo right)
        {
            // The default comparer returns true for two nulls and false when only one side is
            // null, and otherwise calls Equals.
            return EqualityComparer<ClauseReferencedMultipleTimesErrorInfo>.Default.Equals(left, right);
        }

        public static bool operator !=(ClauseReferencedMultipleTimesErrorInfo left, ClauseReferencedMultipleTimesErrorInfo right)
        {
            return !(left == right);
        }
    }
}
