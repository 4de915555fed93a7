/*
 * Reports a stereotype that has diverging declarations of one property. The constructor formats
 * the stereotype's qualified name and the property name into a resource message, files it under
 * the Metamodel category, and always uses the same three-flag error code. Neither name is kept in
 * a property, so two instances can only differ through their formatted messages. Equals and
 * GetHashCode compare the same fields after the base class check, and the operators go through
 * Equals.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;
using System;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    [ErrorInfo("Conflicting Stereotype declarations", "Encountered a stereotype with two or more diverging declarations.")]
    public sealed class ConflictingStereotypeDeclarationErrorInfo : ErrorInfo
    {
        /// <summary>
        /// The code always combines the ConflictingStereotypeDeclaration, Profile and Reader flags;
        /// callers cannot add flags here.
        /// </summary>
        public ConflictingStereotypeDeclarationErrorInfo(string stereotypeFQNAme, string propertyName)
            : base(string.Format(Resources.ConflictingStereotypeDeclaration, stereotypeFQNAme, propertyName), Category.Metamodel, ErrorCode.ConflictingStereotypeDeclaration | ErrorCode.Profile | ErrorCode.Reader)
        { }

        public override bool Equals(object obj)
        {
            // The type pattern rejects null and any other error type before the field comparisons
            // run.
            return obj is ConflictingStereotypeDeclarationErrorInfo info &&
                   base.Equals(obj) &&
                   EqualityComparer<ErrorCode>.Default.Equals(this.ErrorCode, info.ErrorCode) &&
                   this.ErrorMessage == info.ErrorMessage &&
                   this.Category == info.Category;
        }

        public override int GetHashCode()
        {
            // The starting constant differs from the other error types, but the fields mixed in
            // are the ones Equals compares.
            int hashCode = -477218408;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + this.ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ErrorMessage);
            hashCode = hashCode * -1521134295 + this.Category.GetHashCode();
            return hashCode;
        }

        public static bool operator ==(ConflictingStereotypeDeclarationErrorInfo left, ConflictingStereotypeDeclarationErrorInfo right)
        {
            // Two null operands compare equal, and a single null compares unequal, without calling
            // Equals.
            return EqualityComparer<ConflictingStereotypeDeclarationErrorInfo>.Default.Equals(left, right);
        }

        public static bool operator !=(ConflictingStereotypeDeclarationErrorInfo left, ConflictingStereotypeDeclarationErrorInfo right)
        {
            return !(left == right);
        }
    }
}
