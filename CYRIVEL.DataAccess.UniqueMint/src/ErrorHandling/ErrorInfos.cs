/*
 * Defines sealed error descriptions raised while reading or converting model data. Each
 * constructor formats a message from a resource template and its arguments, and fixes or accepts a
 * Category. It also combines a specific ErrorCode value with source and stage values by bitwise
 * OR, then hands all three to ErrorInfo. Each type adds value equality: Equals and GetHashCode
 * cover the base result, the error code, the message, the category and any extra properties. The
 * == and != operators route through EqualityComparer so that null operands are handled.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Properties;

namespace CYRIVEL.DataAccess.UniqueMint.ErrorHandling
{
    /// <summary>
    /// Warning that takes no arguments, so its code, message and Warning category are the same for
    /// every instance built by this constructor, and equality then rests on base.Equals.
    /// </summary>
    [ErrorInfo("Superfluous Object Entry", "Found a root element with an object entry.")]
    public sealed class SuperfluousObjectEntryErrorInfo : ErrorInfo
    {
        /// <summary>
        /// The code combines SuperfluousObjectEntry with the EaDb and Reader values, so a caller
        /// can test any one of those values in the combined code.
        /// </summary>
        public SuperfluousObjectEntryErrorInfo()
            : base(Resources.SuperfluousObjectEntry, Category.Warning, ErrorCode.SuperfluousObjectEntry | ErrorCode.EaDb | ErrorCode.Reader)
        {
        }

        /// <summary>
        /// The as-cast yields null for a null argument or any other type, so Equals returns false
        /// before base.Equals runs.
        /// </summary>
        public override bool Equals(object obj)
        {
            SuperfluousObjectEntryErrorInfo other = obj as SuperfluousObjectEntryErrorInfo;

            return other != null && base.Equals(obj)
                 && EqualityComparer<ErrorCode>.Default.Equals(ErrorCode, other.ErrorCode)
                 && ErrorMessage == other.ErrorMessage
                 && Category == other.Category;
        }

        /// <summary>
        /// Each step multiplies the running value by -1521134295 and adds the next field's hash.
        /// The product overflows int and wraps in the default unchecked context, so field order
        /// changes the result.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 566800519;

            hashCode = hashCode * (-1521134295) + base.GetHashCode();
            hashCode = hashCode * (-1521134295) + ErrorCode.GetHashCode();
            hashCode = hashCode * (-1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * (-1521134295) + Category.GetHashCode();

            return hashCode;
        }

        /// <summary>
        /// EqualityComparer.Default treats two nulls as equal and one null as unequal, and
        /// otherwise calls Equals, so == does not throw on null operands.
        /// </summary>
        public static bool operator ==(SuperfluousObjectEntryErrorInfo left, SuperfluousObjectEntryErrorInfo right)
            => EqualityComparer<SuperfluousObjectEntryErrorInfo>.Default.Equals(left, right);
        public static bool operator !=(SuperfluousObjectEntryErrorInfo left, SuperfluousObjectEntryErrorInfo right)
            => !(left == right);
    }

    /// <summary>
    /// Error for a profile stereotype declaring an image type that is not accepted. Both arguments
    /// go only into the message, so equality depends on the formatted text rather than on separate
    /// properties.
    /// </summary>
    [ErrorInfo("Unsupported Stereotype Image", "A unsupported stereotype image type was declared in an UML profile.")]
    public sealed class UnsupportedStereotypeImageErrorInfo : ErrorInfo
    {
        /// <summary>
        /// The code combines UnsupportedStereotypeImageTyp with Reader and Profile, not EaDb.
        /// string.Format writes a null argument as empty text.
        /// </summary>
        public UnsupportedStereotypeImageErrorInfo(string stereotypeFQName, string imageType)
            : base(string.Format(Resources.UnsupportedStereotypeImageType, stereotypeFQName, imageType), Category.Error, ErrorCode.UnsupportedStereotypeImageTyp | ErrorCode.Reader | ErrorCode.Profile)
        {
        }

        public override bool Equals(object obj)
        {
            UnsupportedStereotypeImageErrorInfo other = obj as UnsupportedStereotypeImageErrorInfo;

            // Checks, in order: not null and the same type, base equality, then the shared code,
            // message and category.
            return other != null && base.Equals(obj)
                 && EqualityComparer<ErrorCode>.Default.Equals(ErrorCode, other.ErrorCode)
                 && ErrorMessage == other.ErrorMessage
                 && Category == other.Category;
        }

        /// <summary>
        /// Uses the same multiply-and-add fold as the previous type; only the starting constant
        /// differs.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 556211883;

            hashCode = hashCode * (-1521134295) + base.GetHashCode();
            hashCode = hashCode * (-1521134295) + ErrorCode.GetHashCode();
            hashCode = hashCode * (-1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * (-1521134295) + Category.GetHashCode();

            return hashCode;
        }

        public static bool operator ==(UnsupportedStereotypeImageErrorInfo left, UnsupportedStereotypeImageErrorInfo right)
            => EqualityComparer<UnsupportedStereotypeImageErrorInfo>.Default.Equals(left, right);
        public static bool operator !=(UnsupportedStereotypeImageErrorInfo left, UnsupportedStereotypeImageErrorInfo right)
            => !(left == right);
    }

    /// <summary>
    /// Converter error for a pin whose direction is not the expected one. The four strings fill the
    /// template in parameter order and are not kept as properties.
    /// </summary>
    [ErrorInfo("Wrong pin direction", "Encountered direction of pin is incorrect.")]
    public sealed class WrongPinDirectionErrorInfo : ErrorInfo
    {
        public WrongPinDirectionErrorInfo(string pin, string expectedDirection, string actualDirection, string pinName)
            : base(string.Format(Resources.WrongPinDirection, pin, expectedDirection, actualDirection, pinName), Category.Error, ErrorCode.WrongPinDirection | ErrorCode.EaDb | ErrorCode.Converter)
        {
        }

        public override bool Equals(object obj)
        {
            WrongPinDirectionErrorInfo other = obj as WrongPinDirectionErrorInfo;

            return other != null && base.Equals(obj)
                 && EqualityComparer<ErrorCode>.Default.Equals(ErrorCode, other.ErrorCode)
                 && ErrorMessage == other.ErrorMessage
                 && Category == other.Category;
        }

        /// <summary>
        /// Starts from the same constant as SuperfluousObjectEntryErrorInfo, so hashes of the two
        /// types differ only through their field values.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 566800519;

            hashCode = hashCode * (-1521134295) + base.GetHashCode();
            hashCode = hashCode * (-1521134295) + ErrorCode.GetHashCode();
            hashCode = hashCode * (-1521134295) + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * (-1521134295) + Category.GetHashCode();

            return hashCode;
        }

        public static bool operator ==(WrongPinDirectionErrorInfo left, WrongPinDirectionErrorInfo right)
            => EqualityComparer<WrongPinDirectionErrorInfo>.Default.Equals(left, right);
        public static bool operator !=(WrongPinDirectionErrorInfo left, WrongPinDirectionErrorInfo right)
            => !(left == right);
    }

    /// <summary>
    /// Read error for a raw value that could not be taken as the expected type. Unlike the types
    /// above, the caller chooses the Category, and the inputs are kept as properties as well as
    /// formatted.
    /// </summary>
    [ErrorInfo("Unexpected Type", "Encountered a value of a unexpected type.")]
    public sealed class UnexpectedTypeReadErrorInfo : ErrorInfo
    {
        /// <summary>
        /// expectedType is dereferenced for its Name while the base arguments are built, so a null
        /// type throws NullReferenceException before any property is set.
        /// </summary>
        public UnexpectedTypeReadErrorInfo(string location, string rawData, System.Type expectedType, Category category)
            : base(string.Format(Resources.UnexpectedType, location, rawData, expectedType.Name), category, ErrorCode.UnexpectedType | ErrorCode.Reader | ErrorCode.EaDb)
        {
            RawData = rawData;
            // Only the simple name is kept, so expected types with the same name in different
            // namespaces, such as two classes both called Node, give equal ExpectedType values and
            // can make two instances compare equal.
            ExpectedType = expectedType.Name;
            Location = location;
        }

        public string RawData { get; }
        public string ExpectedType { get; }
        public string Location { get; }

        public override bool Equals(object obj)
        {
            UnexpectedTypeReadErrorInfo other = obj as UnexpectedTypeReadErrorInfo;

            // Besides the shared fields, RawData, ExpectedType and Location must match by ordinal
            // string comparison.
            return other != null && base.Equals(obj)
                 && EqualityComparer<ErrorCode>.Default.Equals(ErrorCode, other.ErrorCode)
                 && ErrorMessage == other.ErrorMessage
                 && Category == other.Category
                 && RawData == other.RawData
                 && ExpectedType == other.ExpectedType
                 && Location == other.Location;
        }

        public override int GetHashCode()
        {
            int hashCode = 1763057951;

            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            // EqualityComparer<string>.Default hashes null to 0, so a null RawData or Location
            // does not throw here.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(RawData);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ExpectedType);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Location);

            return hashCode;
        }

        public static bool operator ==(UnexpectedTypeReadErrorInfo left, UnexpectedTypeReadErrorInfo right)
            => EqualityComparer<UnexpectedTypeReadErrorInfo>.Default.Equals(left, right);
        public static bool operator !=(UnexpectedTypeReadErrorInfo left, UnexpectedTypeReadErrorInfo right)
            => !(left == right);
    }

    /// <summary>
    /// Converter warning for a property holding a value that was not expected. The property name
    /// and value are kept for callers as well as formatted into the message.
    /// </summary>
    [ErrorInfo("Unexpected Property Value", "Encountered a unexpected value for a property.")]
    public sealed class UnexpectedPropertyValueErrorInfo : ErrorInfo
    {
        public UnexpectedPropertyValueErrorInfo(string propertyFullName, string unexpectedPropertyValue)
            : base(string.Format(Resources.UnexpectedPropertyValue, propertyFullName, unexpectedPropertyValue), Category.Warning, ErrorCode.UnexpectedPropertyValue | ErrorCode.EaDb | ErrorCode.Converter)
        {
            PropertyFullName = propertyFullName;
            UnexpectedPropertyValue = unexpectedPropertyValue;
        }

        public string PropertyFullName { get; }
        public string UnexpectedPropertyValue { get; }

        public override bool Equals(object obj)
        {
            UnexpectedPropertyValueErrorInfo other = obj as UnexpectedPropertyValueErrorInfo;

            // Both stored strings take part beyond the shared fields. For example, the same
            // property reported with values "1" and "2" gives two unequal instances.
            return other != null && base.Equals(obj)
                 && EqualityComparer<ErrorCode>.Default.Equals(ErrorCode, other.ErrorCode)
                 && ErrorMessage == other.ErrorMessage
                 && Category == other.Category
                 && PropertyFullName == other.PropertyFullName
                 && UnexpectedPropertyValue == other.UnexpectedPropertyValue;
        }

        public override int GetHashCode()
        {
            int hashCode = 715068237;

            // Property hashes are folded after the shared fields, in the same order that Equals
            // compares them.
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PropertyFullName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(UnexpectedPropertyValue);

            return hashCode;
        }

        public static bool operator ==(UnexpectedPropertyValueErrorInfo left, UnexpectedPropertyValueErrorInfo right)
            => EqualityComparer<UnexpectedPropertyValueErrorInfo>.Default.Equals(left, right);
        public static bool operator !=(UnexpectedPropertyValueErrorInfo left, UnexpectedPropertyValueErrorInfo right)
            => !(left == right);
    }

    /// <summary>
    /// Reader error for a stereotype cross-reference whose target entry cannot be found.
    /// </summary>
    [ErrorInfo("Stereotype Not Found", "Stereotype xref entry could not be found.")]
    public sealed class StereotypeXrefNoTargetErrorInfo : ErrorInfo
    {
        /// <summary>
        /// The template receives the guid first and the name second, the reverse of the
        /// constructor's parameter order.
        /// </summary>
        public StereotypeXrefNoTargetErrorInfo(string stereotypeName, string stereotypeGuid)
            : base(string.Format(Resources.StereotypeXrefNoTarget, stereotypeGuid, stereotypeName), Category.Error, ErrorCode.StereotypeXrefTargetMissing | ErrorCode.Reader | ErrorCode.EaDb)
        {
            StereotypeName = stereotypeName;
            StereotypeGuid = stereotypeGuid;
        }

        public string StereotypeName { get; }
        public string StereotypeGuid { get; }

        public override bool Equals(object obj)
        {
            StereotypeXrefNoTargetErrorInfo other = obj as StereotypeXrefNoTargetErrorInfo;

            // Name and guid are compared separately, so a report with the same guid but a
            // different name is unequal.
            return other != null && base.Equals(obj)
                 && EqualityComparer<ErrorCode>.Default.Equals(ErrorCode, other.ErrorCode)
                 && ErrorMessage == other.ErrorMessage
                 && Category == other.Category
                 && StereotypeName == other.StereotypeName
                 && StereotypeGuid == other.StereotypeGuid;
        }

        public override int GetHashCode()
        {
            int hashCode = -118380455;

            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StereotypeName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StereotypeGuid);
            return hashCode;
        }

        public static bool operator ==(StereotypeXrefNoTargetErrorInfo left, StereotypeXrefNoTargetErrorInfo right)
            => EqualityComparer<StereotypeXrefNoTargetErrorInfo>.Default.Equals(left, right);
        public static bool operator !=(StereotypeXrefNoTargetErrorInfo left, StereotypeXrefNoTargetErrorInfo right)
            => !(left == right);
    }

    /// <summary>
    /// Reader error for a stereotype that cannot be applied to its assignee. Six strings describe
    /// the stereotype and the assignee's table, type and UML type, and all six are both formatted
    /// and stored.
    /// </summary>
    [ErrorInfo("Stereotype Not Applicable", "Stereotype could no be applied.")]
    public sealed class StereotypeXrefNotApplicableErrorInfo : ErrorInfo
    {
        /// <summary>
        /// Template arguments put the guid before the name, followed by appliesTo and the three
        /// assignee values in parameter order.
        /// </summary>
        public StereotypeXrefNotApplicableErrorInfo(string stereotypeName, string stereotypeGuid, string stereotypeAppliesTo, string assigneeEaTable, string assigneeEaType, string assigneeUmlType)
            : base(string.Format(Resources.StereotypeXrefNotApplicable, stereotypeGuid, stereotypeName, stereotypeAppliesTo, assigneeEaTable, assigneeEaType, assigneeUmlType), Category.Error, ErrorCode.StereotypeXrefTargetNotApplicable | ErrorCode.Reader | ErrorCode.EaDb)
        {
            StereotypeName = stereotypeName;
            StereotypeGuid = stereotypeGuid;
            StereotypeAppliesTo = stereotypeAppliesTo;
            AssigneeEaTable = assigneeEaTable;
            AssigneeEaType = assigneeEaType;
            AssigneeUmlType = assigneeUmlType;
        }

        public string StereotypeName { get; }
        public string StereotypeGuid { get; }
        public string StereotypeAppliesTo { get; }
        public string AssigneeEaTable { get; }
        public string AssigneeEaType { get; }
        public string AssigneeUmlType { get; }

        public override bool Equals(object obj)
        {
            StereotypeXrefNotApplicableErrorInfo other = obj as StereotypeXrefNotApplicableErrorInfo;

            // All six stored strings take part in equality, so two reports for the same stereotype
            // on different assignees stay distinct, for example when added to a HashSet.
            return other != null && base.Equals(obj)
                 && EqualityComparer<ErrorCode>.Default.Equals(ErrorCode, other.ErrorCode)
                 && ErrorMessage == other.ErrorMessage
                 && Category == other.Category
                 && StereotypeName == other.StereotypeName
                 && StereotypeGuid == other.StereotypeGuid
                 && StereotypeAppliesTo == other.StereotypeAppliesTo
                 && AssigneeEaTable == other.AssigneeEaTable
                 && AssigneeEaType == other.AssigneeEaType
                 && AssigneeUmlType == other.AssigneeUmlType;
        }

        /// <summary>
        /// Folds the six strings in the order Equals compares them. Any field added to or removed
        /// from Equals needs the same change here, so that equal objects keep equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 1132173903;

            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StereotypeName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StereotypeGuid);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StereotypeAppliesTo);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AssigneeEaTable);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AssigneeEaType);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AssigneeUmlType);
            return hashCode;
        }

        public static bool operator ==(StereotypeXrefNotApplicableErrorInfo left, StereotypeXrefNotApplicableErrorInfo right)
            => EqualityComparer<StereotypeXrefNotApplicableErrorInfo>.Default.Equals(left, right);
        public static bool operator !=(StereotypeXrefNotApplicableErrorInfo left, StereotypeXrefNotApplicableErrorInfo right)
            => !(left == right);
    }

    /// <summary>
    /// Converter error raised when a type string disagrees with the name of its referenced
    /// classifier. It reuses ErrorCode.UnexpectedType, combined with Converter instead of Reader,
    /// and the caller picks the Category.
    /// </summary>
    [ErrorInfo("Type Mismatch", "Type string does not match the name of the classifier.")]
    public sealed class TypeMismatchErrorInfo : ErrorInfo
    {
        /// <summary>
        /// classifierGuid is an Identifier, so its text in the message comes from that type's
        /// ToString.
        /// </summary>
        public TypeMismatchErrorInfo(string type, string typeRefName, Identifier classifierGuid, Category category)
            : base(string.Format(Resources.TypeMismatch, type, typeRefName, classifierGuid), category, ErrorCode.UnexpectedType | ErrorCode.Converter | ErrorCode.EaDb)
        {
            Type = type;
            TypeRefName = typeRefName;
            ClassifierGuid = classifierGuid;
        }

        public string Type { get; }
        public string TypeRefName { get; }
        public Identifier ClassifierGuid { get; }

        public override bool Equals(object obj)
        {
            TypeMismatchErrorInfo other = obj as TypeMismatchErrorInfo;

            // ClassifierGuid is compared with EqualityComparer<Identifier>.Default rather than ==,
            // so Identifier's own Equals decides the match.
            return other != null && base.Equals(obj)
                 && EqualityComparer<ErrorCode>.Default.Equals(ErrorCode, other.ErrorCode)
                 && ErrorMessage == other.ErrorMessage
                 && Category == other.Category
                 && Type == other.Type
                 && TypeRefName == other.TypeRefName
                 && EqualityComparer<Identifier>.Default.Equals(ClassifierGuid, other.ClassifierGuid);
        }

        public override int GetHashCode()
        {
            int hashCode = -998626834;

            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Type);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TypeRefName);
            // Hashes the Identifier through the same comparer used in Equals, so equal identifiers
            // contribute equal values.
            hashCode = hashCode * -1521134295 + EqualityComparer<Identifier>.Default.GetHashCode(ClassifierGuid);
            return hashCode;
        }

        /// <summary>
        /// Two null references are equal and a single null is unequal; otherwise the result is the
        /// overridden Equals above.
        /// </summary>
        public static bool operator ==(TypeMismatchErrorInfo left, TypeMismatchErrorInfo right)
            => EqualityComparer<TypeMismatchErrorInfo>.Default.Equals(left, right);
        public static bool operator !=(TypeMismatchErrorInfo left, TypeMismatchErrorInfo right)
            => !(left == right);
    }
}
