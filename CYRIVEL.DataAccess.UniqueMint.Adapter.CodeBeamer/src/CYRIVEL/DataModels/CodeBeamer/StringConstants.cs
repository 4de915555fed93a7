/*
 * Holds string keys as compile-time constants, so other code can share them instead of repeating
 * literals. Nearly all values use nameof, so each value is exactly its identifier's text, and
 * renaming a constant therefore changes the string it carries. Because these are const, their
 * values are copied into calling assemblies when those compile, so any changed value needs those
 * assemblies rebuilt.
 */
namespace CYRIVEL.DataModels.CodeBeamer
{
    public static class StringConstants
    {
        #region Tracker

        /// <summary>
        /// CB is a plain literal rather than nameof, so it stays "CB" even if the constant is
        /// renamed.
        /// </summary>
        public const string CB = "CB";
        public const string CbType = nameof(CbType);
        /// <summary>
        /// Ends in an underscore, unlike the other values, which are whole names; it is the one
        /// value here that does not match its identifier.
        /// </summary>
        public const string FieldReferencePrefix = "FieldReference_";
        /// <summary>
        /// nameof keeps lowercase letters and underscores exactly as written, so this value is
        /// "ea_guid"; the same holds for my_uml_type and cb_id below.
        /// </summary>
        public const string ea_guid = nameof(ea_guid);
        public const string my_uml_type = nameof(my_uml_type);
        public const string cb_id = nameof(cb_id);
        public const string HasEaGuid = nameof(HasEaGuid);
        /// <summary>
        /// The camelCase is kept as written, so the value is "branchedFromId".
        /// </summary>
        public const string branchedFromId = nameof(branchedFromId);
        #endregion
        public const string Id = nameof(Id);
        public const string Name = nameof(Name);
        public const string Uri = nameof(Uri);

        #region Project

        public const string Description = nameof(Description);
        public const string DescriptionFormat = nameof(DescriptionFormat);

        #endregion

        public const string Project = nameof(Project);
        public const string Exception = nameof(Exception);
        public const string Message = nameof(Message);
        public const string Version = nameof(Version);
        public const string StoryPoints = nameof(StoryPoints); 
        
        public const string ModifiedAt = nameof(ModifiedAt);
        public const string Modifier = nameof(Modifier);
        public const string Parent = nameof(Parent);
        public const string CreatedAt = nameof(CreatedAt);
        public const string Type = nameof(Type);
        public const string Deleted = nameof(Deleted);
        public const string Closed = nameof(Closed);
        public const string ClosedAt = nameof(ClosedAt);
        public const string SubmittedAt = nameof(SubmittedAt);
        public const string Submitter = nameof(Submitter);
        public const string AssignedAt = nameof(AssignedAt);
        public const string AssignedTo = nameof(AssignedTo);
        public const string Versions = nameof(Versions);
        public const string Status = nameof(Status);
        public const string Priority = nameof(Priority);
        public const string Tracker = nameof(Tracker);
        public const string TypeName = nameof(TypeName);
        public const string Categories = nameof(Categories);
        public const string Ordinal = nameof(Ordinal);
        public const string CreatedBy = nameof(CreatedBy);
        public const string CommentFormat = nameof(CommentFormat);
        public const string Comment = nameof(Comment);
        public const string Attachments = nameof(Attachments);
        public const string Size = nameof(Size);
        /// <summary>
        /// Md5 and FileMD5 differ in casing and prefix, so they give two separate strings, "Md5"
        /// and "FileMD5".
        /// </summary>
        public const string Md5 = nameof(Md5);
        /// <summary>
        /// DescFormat is a separate value from DescriptionFormat, and the two strings are not
        /// interchangeable.
        /// </summary>
        public const string DescFormat = nameof(DescFormat);
        public const string FileSize = nameof(FileSize);
        public const string FileMD5 = nameof(FileMD5);
        public const string Markup = nameof(Markup);
        public const string Owner = nameof(Owner);
        public const string LastModifiedAt = nameof(LastModifiedAt);
        public const string LastModifiedBy = nameof(LastModifiedBy);
        public const string Children = nameof(Children);
    }
}
