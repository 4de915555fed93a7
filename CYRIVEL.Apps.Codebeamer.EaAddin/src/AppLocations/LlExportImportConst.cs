namespace AppLocations
{
    /// <summary>
    /// Texts and markers of the diagram image export and its control file, whose lines the back end splits at ';'.
    /// </summary>
    internal static class LlExportImportConst
    {
        internal const string EMPTY = "";
        internal const string SPACE = " ";
        internal const string POINTER = ".";
        internal const string HYPHEN = "-";
        internal const string SEPARATOR = ";";
        internal const string ELEMENT = "Element";
        internal const string PACKAGE = "Package";
        internal const string YYYY_MM_DD_HH_MM_DD = "yyyy-MM-dd HH:mm:ss";

        // Notes parsing: the tags whose content is copied unchanged, and the replacements outside them.
        internal const string NOTES_TAG_PROPERTY_TAG = "property";
        internal const string NOTES_TAG_ALT_TAG = "alt";
        internal const string NOTES_TAG_IMG_TAG = "img";
        internal const string TAB_REPLACEMENT = "&#9;";
        internal const string NEW_LINE = "<br/>";
        internal const string BR_TAG = "<br>";
        internal const string BR_TAG_REPLACEMENT = "<br/>";
        internal const string B_TAG = "<b>";
        internal const string B_TAG_REPLACEMENT = "<strong>";
        internal const string NEW_FILE_CONTENT = "\"";

        internal const string CAN_T_GET_DIAGRAM_FROM_EA__GUID_ = "Can't get diagram from EA, guid: {0}";
        internal const string CAN_T_READ_DIAGRAM_IMAGE_EXTENSION_FROM_PROJECT_PROPERTIES = "Can't read the diagram image extension from the settings.";
        internal const string CAN_T_SAVE_DIAGRAM_IMAGES_TO_FILE_SYSTEM = "Can't save diagram images to the file system.";
    }
}
