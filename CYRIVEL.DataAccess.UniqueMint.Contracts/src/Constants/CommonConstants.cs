namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// The empty value: an owner reference carries the empty group name, and an empty model has
    /// empty metadata.
    /// </summary>
    public static class Emptiness
    {
        public const string String = "";
    }

    public static class StandardClassNames
    {
        /// <summary>
        /// Separates the entries of a meta info when it is shown as text.
        /// </summary>
        public const string LineSeparator = "\n";
    }

    public static class ASCII
    {
        public const string EqualMark = "=";
    }

    public static class Metadata
    {
        /// <summary>
        /// Group name of the reference from an element to its owner.
        /// </summary>
        public const string OwnershipReference = ReferenceConstant.OWNER;
    }

    /// <summary>
    /// The reference constraint flags as the model views test them.
    /// </summary>
    public static class IntermediateReferenceConstraint
    {
        /// <summary>
        /// A source holds at most one target in the group, so a new target replaces the old one.
        /// </summary>
        public const ReferenceConstraints Single = ReferenceConstraints.SingleReference;
        public const ReferenceConstraints BooleanConstraint = ReferenceConstraints.SingleReference;
        /// <summary>
        /// Deleting the target deletes the source.
        /// </summary>
        public const ReferenceConstraints DeleteConstraint = ReferenceConstraints.ExistentialExistence;
        /// <summary>
        /// Deleting the source deletes the target.
        /// </summary>
        public const ReferenceConstraints DeleteTargetConstraint = ReferenceConstraints.ReverseExistentialExistence;
    }
}

namespace CYRIVEL.DataAccess.UniqueMint.Support
{
    public static class Common
    {
        /// <summary>
        /// Separates profile, stereotype and tag in a qualified tag name (Profile::Stereotype::Tag).
        /// </summary>
        public const string TagNameSeparator = "::";
    }
}
