/*
 * Reports package and object entries whose GUIDs do not match. The constructor formats the
 * GuidMismatch resource with the given identifier, fixes the category to DataStructureError, and
 * sets the code to GuidMismatch, EaDb and Reader ORed together. The identifier is not stored, so
 * equality and hashing see it only through the message text.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;


namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Package and Object GUID Mismatch", "Package and object entries don't have matching GUIDs.")]
    public sealed class GuidMismatchErrorInfo : ErrorInfo
    {
        /// <summary>
        /// The identifier enters the message through its string form, so two identifiers that print
        /// the same yield equal reports.
        /// </summary>
        public GuidMismatchErrorInfo(Identifier otherGuid)
            : base(string.Format(Resources.GuidMismatch, otherGuid),
                  Category.DataStructureError,
                  ErrorCode.GuidMismatch | ErrorCode.EaDb | ErrorCode.Reader)
        { }

        /// <summary>
        /// Reports for different identifiers differ only in ErrorMessage, which is the one field
        /// that tells them apart here.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is GuidMismatchErrorInfo other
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


        public static bool operator ==(GuidMismatchErrorInfo left, GuidMismatchErrorInfo right)
        {
            return EqualityComparer<GuidMismatchErrorInfo>.Default.Equals(left, right);
        }


        public static bool operator !=(GuidMismatchErrorInfo left, GuidMismatchErrorInfo right)
        {
            return !(left == right);
        }
    }
}
