/*
 * Wraps an error that needs no extra data: the caller supplies the finished message, category and
 * code, and they go to the base unchanged. Equality requires the other object to be a
 * GenericErrorInfo as well, so it never matches another ErrorInfo subclass that has the same three
 * values.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;


namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Generic Error", "There is no additional information to this error.")]
    public sealed class GenericErrorInfo : ErrorInfo
    {
        /// <summary>
        /// Unlike the other error kinds, the message is not formatted from a resource here, so
        /// callers must pass the final text.
        /// </summary>
        public GenericErrorInfo(string errorMessage, Category category, ErrorCode code)
            : base(errorMessage, category, code)
        { }

        public override bool Equals(object obj)
        {
            return obj is GenericErrorInfo other
                   && base.Equals(obj)
                   && ErrorCode == other.ErrorCode
                   && ErrorMessage == other.ErrorMessage
                   && Category == other.Category;
        }

        /// <summary>
        /// Starts from a different seed than the base hash, then mixes in the base hash and the
        /// same three fields again.
        /// </summary>
        public override int GetHashCode()
        {
            int hc = 566800519;
            hc = (hc * -1521134295) + base.GetHashCode();
            hc = (hc * -1521134295) + ErrorCode.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hc = (hc * -1521134295) + Category.GetHashCode();
            return hc;
        }


        public static bool operator ==(GenericErrorInfo left, GenericErrorInfo right)
        {
            return EqualityComparer<GenericErrorInfo>.Default.Equals(left, right);
        }


        public static bool operator !=(GenericErrorInfo left, GenericErrorInfo right)
        {
            return !(left == right);
        }
    }
}
