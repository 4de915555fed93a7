/*
 * Base for the error descriptions in this folder. It holds a message, a category and an error
 * code, all set once by the constructor, and defines value equality over those three. Each
 * subclass adds its own fields and overrides Equals and GetHashCode, calling these base versions
 * first.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;


namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Unspecified Error", "A unspecified error.")]
    public abstract class ErrorInfo : IErrorInfo
    {
        protected ErrorInfo(string errorMessage, Category category, ErrorCode errorCode)
        {
            ErrorMessage = errorMessage;
            Category = category;
            ErrorCode = errorCode;
        }

        public ErrorCode ErrorCode { get; private set; }

        public string ErrorMessage { get; }

        public Category Category { get; }

        /// <summary>
        /// Matches any ErrorInfo with the same code, message and category; the sealed subclasses
        /// narrow this by testing for their own type first.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ErrorInfo other
                   && ErrorCode == other.ErrorCode
                   && ErrorMessage == other.ErrorMessage
                   && Category == other.Category;
        }

        public override int GetHashCode()
        {
            int hc = 179759505;
            hc = (hc * -1521134295) + ErrorCode.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hc = (hc * -1521134295) + Category.GetHashCode();
            return hc;
        }

        /// <summary>
        /// For a GenericErrorInfo with message "Bad row" this returns "Bad row (GenericErrorInfo)";
        /// the invariant culture keeps the layout the same in every locale.
        /// </summary>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} ({1})", ErrorMessage, GetType().Name);
        }

        /// <summary>
        /// Because Equals is virtual, comparing two subclass instances through ErrorInfo-typed
        /// variables still runs the subclass's Equals.
        /// </summary>
        public static bool operator ==(ErrorInfo left, ErrorInfo right)
        {
            return EqualityComparer<ErrorInfo>.Default.Equals(left, right);
        }


        public static bool operator !=(ErrorInfo left, ErrorInfo right)
        {
            return !(left == right);
        }
    }
}
