/*
 * Reports a package found without its package table entry. The message is the IncompletePackage
 * resource text, the category comes from the caller, and the code ORs UnexpectedType, Reader and
 * EaDb. No other data is kept, and the message and code do not vary with the argument, so two
 * reports are equal when their categories match.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;


namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Incomplete Package", "Package without package table entry found.")]
    public sealed class IncompletePackageErrorInfo : ErrorInfo
    {
        /// <summary>
        /// string.Format is called with no arguments, so a placeholder such as {0} in the resource
        /// text would make it throw a FormatException, while doubled braces collapse to single
        /// ones.
        /// </summary>
        public IncompletePackageErrorInfo(Category category)
            : base(string.Format(Resources.IncompletePackage),
                  category,
                  ErrorCode.UnexpectedType | ErrorCode.Reader | ErrorCode.EaDb)
        { }

        public override bool Equals(object obj)
        {
            return obj is IncompletePackageErrorInfo other
                   && base.Equals(obj)
                   && ErrorCode == other.ErrorCode
                   && ErrorMessage == other.ErrorMessage
                   && Category == other.Category;
        }

        public override int GetHashCode()
        {
            int hc = 566800519;
            hc = (hc * -1521134295) + base.GetHashCode();
            hc = (hc * -1521134295) + ErrorCode.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hc = (hc * -1521134295) + Category.GetHashCode();
            return hc;
        }


        public static bool operator ==(IncompletePackageErrorInfo left, IncompletePackageErrorInfo right)
        {
            return EqualityComparer<IncompletePackageErrorInfo>.Default.Equals(left, right);
        }


        public static bool operator !=(IncompletePackageErrorInfo left, IncompletePackageErrorInfo right)
        {
            return !(left == right);
        }
    }
}
