/*
 * Reports several custom property entries on one element that hold conflicting values. The
 * constructor formats the property name into a resource message, files it under the Model
 * category, and always sets the same three-flag error code. The name is also kept in
 * CustomPropertyName. Equals checks base equality, then code, message, category and property name.
 * GetHashCode mixes those same fields, so equal instances hash alike, and the operators delegate
 * to Equals through the default comparer.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;
using System;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Custom Property Conflicting Values", "Multiple custom property entries for one element with conflicting values were found.")]
    public sealed class CustomPropertyConflictingValuesErrorInfo : ErrorInfo
    {
        /// <summary>
        /// The code always combines the CustomPropertyConflictingValues, Reader and EaDb flags.
        /// </summary>
        public CustomPropertyConflictingValuesErrorInfo(string customPropertyName)
            : base(string.Format(Resources.CustomPropertyConflictingValues, customPropertyName), Category.Model, ErrorCode.CustomPropertyConflictingValues | ErrorCode.Reader | ErrorCode.EaDb)
        {
            this.CustomPropertyName = customPropertyName;
        }

        public string CustomPropertyName { get; }

        public override bool Equals(object obj)
        {
            // Since the message already contains the property name, the extra name check only
            // matters if the resource text omits it.
            return obj is CustomPropertyConflictingValuesErrorInfo info &&
                   base.Equals(obj) &&
                   EqualityComparer<ErrorCode>.Default.Equals(this.ErrorCode, info.ErrorCode) &&
                   this.ErrorMessage == info.ErrorMessage &&
                   this.Category == info.Category &&
                   this.CustomPropertyName == info.CustomPropertyName;
        }

        public override int GetHashCode()
        {
            // The fields are mixed in the same order as Equals checks them, which keeps the hash
            // consistent with equality.
            int hashCode = 488683775;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + this.ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ErrorMessage);
            hashCode = hashCode * -1521134295 + this.Category.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.CustomPropertyName);
            return hashCode;
        }

        public static bool operator ==(CustomPropertyConflictingValuesErrorInfo left, CustomPropertyConflictingValuesErrorInfo right)
        {
            // The default comparer treats two nulls as equal and calls Equals only when the left
            // operand is non-null.
            return EqualityComparer<CustomPropertyConflictingValuesErrorInfo>.Default.Equals(left, right);
        }

        public static bool operator !=(CustomPropertyConflictingValuesErrorInfo left, CustomPropertyConflictingValuesErrorInfo right)
        {
            return !(left == right);
        }
    }
}
