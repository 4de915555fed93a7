namespace MDE.DataAccess.UniqueMint.Resource
{
    /// <summary>
    /// Field names, property kinds, reference types and log texts of the writer. They are const
    /// because the writer switches on them.
    /// </summary>
    internal static class ResourceFile
    {
        #region Property kinds and field names

        /// <summary>
        /// Name of the tracker field that holds the model GUID of an item; the diagram writer reads
        /// the same field by this text.
        /// </summary>
        public const string ID = "Object ID";
        /// <summary>
        /// Key of the name field in TrackerFieldsParser.FieldNameToId.
        /// </summary>
        public const string KIND_NAME = "Name";
        public const string KIND_NAME_CAPITAL = "NAME";
        /// <summary>
        /// Key of the description field in TrackerFieldsParser.FieldNameToId.
        /// </summary>
        public const string KIND_DESCRIPTION = "Description";
        public const string KIND_TYPE = "Type";
        public const string KIND_STEREOTYPE = "Stereotype";
        public const string KIND_VALUE = "Value";
        public const string KIND_RICHTEXT = "RichText";
        /// <summary>
        /// Property that carries an element's 1-based position among its siblings.
        /// </summary>
        public const string SORT_ORDER_PATH_IN_MODEL = "Pos";
        /// <summary>
        /// Tracker field that takes the name of the model package; it is looked up by name.
        /// </summary>
        public const string EA_PACKAGE_NAME = "EA Package";

        #endregion

        #region Reference and field types

        /// <summary>
        /// Reference type of an item in associations and reference field values.
        /// </summary>
        public const string ASSOCIATION = "TrackerItemReference";
        /// <summary>
        /// Schema types of the fields that take item references.
        /// </summary>
        public const string CB_TYPE_WORKITEM = "TrackerItemChoiceField";
        public const string CB_TYPE_ASSOCIATION = "TrackerChoiceField";
        public const string CB_TYPE = "ChoiceField";
        /// <summary>
        /// Target of a reference that stands for the item's parent.
        /// </summary>
        public const string PARENT_SELECTION_NAME_CONSTANT = "Parent";

        #endregion

        #region Description markup

        /// <summary>
        /// Opens the line with the diagram GUID in a diagram item's description; END_HASH closes it.
        /// </summary>
        public const string HASH = "Hash: ";
        public const string END_HASH = "End of hash";

        #endregion

        #region Log texts

        public const string ENTER = "Enter";
        public const string RETURN = "Return";
        /// <summary>{0} item id.</summary>
        public const string CB_ITEM_DOES_NOT_EXIST = "The codebeamer item {0} does not exist.";
        /// <summary>Followed by the GUID of the parent.</summary>
        public const string PARENT_ITEM_NOT_FOUND = "There is no codebeamer item yet for the parent with guid ";
        /// <summary>{0} item id.</summary>
        public const string CANT_SET_STATUS_FIELD_NOT_FOUND = "The status of item {0} cannot be set: the tracker has no status field.";
        /// <summary>{0} item id, {1} status.</summary>
        public const string CANT_SET_STATUS_VALUE_NOT_FOUND = "The status of item {0} cannot be set: the status field has no value {1}.";
        public const string CANT_SET_NAME_FIELD_NOT_FOUND = "The name cannot be set: the tracker has no name field.";

        #endregion
    }
}
