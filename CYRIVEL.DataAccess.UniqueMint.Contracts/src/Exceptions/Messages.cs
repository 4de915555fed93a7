/*
 * Keeps the exception message texts as constants; most are composite format strings whose numbered
 * placeholders take arguments in order, while the object-not-found and invalid-repository texts
 * take none.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions
{
    /// <summary>
    /// Message formats of the element exceptions.
    /// </summary>
    internal static class Messages
    {
        /// <summary>{0} message, {1} element id, {2} meta info.</summary>
        public const string GuidHint = "{0} (element {1}; {2})";
        /// <summary>
        /// Needs two arguments, {0} the reference and {1} its target; formatted with string.Format
        /// and only one argument, it throws a FormatException.
        /// </summary>
        public const string Exception_DuplicateReference = "The reference {0} to {1} exists more than once.";
        public const string Exception_ObjectNotFound = "The object was not found.";
        public const string Exception_ReferenceNotFound = "The reference {0} was not found.";
        public const string Exception_MissingMetaInfoTag = "The meta info tag {0} is missing.";
        public const string Exception_InvalidRepository = "The repository is invalid.";
        public const string Exception_NoSingleReference = "The reference {0} is not a single reference.";
    }
}
