namespace CYRIVEL.DataAccess.UniqueMint.ModelViews
{
    /// <summary>
    /// Texts and fixed names of the model views.
    /// </summary>
    internal static class Resources
    {
        internal static class ModelMessages
        {
            public const string NullObjectId = "An object below {0} is not in the repository.";
            public const string DuplicateNodeAdded = "The element {0} is in the model more than once.";
            public const string TargetIsNotYetCreated = "The target of the reference is not yet created.";
            public const string SourceRefNotFound = "The source {0} of the reference to {1} in group {2} is not in the view.";
            public const string NotFound = "An ancestor revision is not in the repository.";
            public const string TargetModelDoesNotContainTargetOwnerIdntfr = "The target model does not contain the target owner.";
            public const string MainObjectIsNotInCurrentView = "The object {0} is not in the current view.";
        }

        internal static class RepoDefaults
        {
            /// <summary>
            /// Property (in the Company namespace) of the roots a view creates, and the meta info
            /// tag (CommitProp) of saved objects: RuntimeModel until saved, ModelName after.
            /// </summary>
            public const string MetaPropertyName = "ModelKind";
            public const string CommitProp = "ModelKind";
            public const string Company = "UniqueMint";
            public const string RuntimeModel = "RuntimeModel";
            public const string ModelName = "Model";
        }

        internal static class Tokens
        {
            public const string ReferenceKey = "target";
            public const string TargetViewKey = "targetView";
            public const string TargetOwner = "targetOwner";
            public const string IdentifiersKey = "identifiers";
            public const string CopySalt = "Copy";
        }

        internal static class UniqueMintRepo
        {
            public const string StaticViewExpected = "The target view must be a StaticView.";
        }

        internal static class Debug
        {
            /// <summary>{0} indent, {1} identifier, {2} padding, {3} object id.</summary>
            public const string TreeInfo = "{0}{1}{2}{3}";
        }
    }
}
