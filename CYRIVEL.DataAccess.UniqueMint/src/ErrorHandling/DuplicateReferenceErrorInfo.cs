/*
 * Reports an element that carries a second reference where only one is allowed, holding both the
 * reference already recorded and the new one. The message uses the old reference's source, target
 * and group name plus the new reference's target. The category is fixed to DataStructureError and
 * the code ORs DuplicateReference, EaDb and Reader. Equality and hashing compare the two
 * references through IntermediateReference's default equality, so their results depend on how that
 * type defines it.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;


namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Duplicate Reference", "Multiple references from an element were found where only one is allowed.")]
    public sealed class DuplicateReferenceErrorInfo : ErrorInfo
    {
        /// <summary>
        /// Only newReference.Target reaches the message text; the rest of the new reference is kept
        /// in NewReference but never shown.
        /// </summary>
        public DuplicateReferenceErrorInfo(IntermediateReference oldReference, IntermediateReference newReference)
            : base(string.Format(Resources.DuplicateReference, oldReference.Source, oldReference.Target, oldReference.GroupName, newReference.Target),
                  Category.DataStructureError,
                  ErrorCode.DuplicateReference | ErrorCode.EaDb | ErrorCode.Reader)
        {
            OldReference = oldReference;
            NewReference = newReference;
        }

        public IntermediateReference OldReference { get; }

        public IntermediateReference NewReference { get; }

        /// <summary>
        /// Old is compared with old and new with new, so swapping the two constructor arguments
        /// gives an unequal report unless the references are themselves equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is DuplicateReferenceErrorInfo other
                   && base.Equals(obj)
                   && ErrorCode == other.ErrorCode
                   && ErrorMessage == other.ErrorMessage
                   && Category == other.Category
                   && EqualityComparer<IntermediateReference>.Default.Equals(OldReference, other.OldReference)
                   && EqualityComparer<IntermediateReference>.Default.Equals(NewReference, other.NewReference);
        }

        /// <summary>
        /// References are hashed by the same default comparer that Equals uses, which keeps equal
        /// reports on equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hc = -31889760;
            hc = (hc * -1521134295) + base.GetHashCode();
            hc = (hc * -1521134295) + ErrorCode.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hc = (hc * -1521134295) + Category.GetHashCode();
            hc = (hc * -1521134295) + EqualityComparer<IntermediateReference>.Default.GetHashCode(OldReference);
            hc = (hc * -1521134295) + EqualityComparer<IntermediateReference>.Default.GetHashCode(NewReference);
            return hc;
        }

        /// <summary>
        /// Delegates to the overridden Equals, with null operands settled by the comparer before
        /// that call.
        /// </summary>
        public static bool operator ==(DuplicateReferenceErrorInfo left, DuplicateReferenceErrorInfo right)
        {
            return EqualityComparer<DuplicateReferenceErrorInfo>.Default.Equals(left, right);
        }

        public static bool operator !=(DuplicateReferenceErrorInfo left, DuplicateReferenceErrorInfo right)
        {
            return !(left == right);
        }
    }
}
