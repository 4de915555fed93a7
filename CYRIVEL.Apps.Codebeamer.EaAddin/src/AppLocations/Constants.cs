namespace AppLocations
{
    /// <summary>
    /// Names of the mapping entries, markers and dialog texts of the tracker mapping conversion. The entry names are
    /// the ones the back end's converter reads (see MappingConstants and Mapping.Create).
    /// </summary>
    internal static class Constants
    {
        internal const string CONST_EMPTY = "";
        // The mapping-kind value of a rule for plain tracker items; the back end's converter compares it with the
        // item's kind (AllTypes name).
        internal const string CONST_NULL = MappingConstants.TRACKER_ITEM_TYPE;
        internal const string CONST_OK = "OK";
        internal const string Whitespace = " ";

        // Mapping entry names.
        internal const string PropertyUMLMappingKind = MappingConstants.OBJECT_TYPE;
        internal const string AttributeStereotype = MappingConstants.STEREOTYPE;
        internal const string CodebeamerTypePropertyName = MappingConstants.LINK_FIELD_NAME;
        internal const string LinkMappingCodebeamerTypePropertyName = "lastCtb_LinkType";
        // The mapping-kind value of the rules the UniqueMint engine adds itself; they are not shown.
        internal const string PropertyUMLMappingKindValue = "UniqueMint";
        internal const string StereotypeStringDelimiter = ";";

        // Ui entries.
        internal const string CB_ATTRIBUTES = "Attributes";
        internal const string Summary = "Summary";
        internal const string ItemLinkMappingSummaryUiType = "Summary";
        internal const string ConfigDialogTabEnumLabelTitle = "Title";

        // Log texts.
        internal const string LOADING_CONVERSION_RULES = "Loading type conversion rules.";
        internal const string LOADING_ATTRIBUTE_CONVERSION_RULES = "Loading attribute conversion rules.";
        internal const string INVALID_CONFIGURATION = "The type conversion rules hold a duplicate or empty key.";
        internal const string INVALID_ATTRIBUTE_CONFIGURATION = "The attribute conversion rules hold a duplicate or empty key.";
        internal const string MappingConverterSetIdAsKeyMsg = "No field id or conversion rule found for property {0}.";

        // Dialog texts.
        internal const string StringMappingConverterDetectedExternalFieldMsgBx = "The mapping uses codebeamer fields that the selected tracker does not have:";
        internal const string StringMappingConverterQuote = "'";
        internal const string StringMappingConverterListItemQuote = "- '";
        internal const string StringMappingNameDeliminiter = "' -> ";
        internal const string StringMappingTrackerMappingConverterAreYouSureRemove = "Remove these mappings?";
        internal const string StringMappingTrackerMappingConverterDialogTitleWarning = "Unknown codebeamer fields";
        internal const string StringMappingTrackerMappingConverterDialogTitleInfoContinue = "Mappings kept";
        internal const string StringMappingTrackerMappingConverterDialogMessagePossibleMissingMappings = "Values of fields the tracker does not have are not transferred. ";
        internal const string TrackerMappingConverterDialogTitleInfoContinueWithPossibleMissingMappings = "Kept mappings:";
    }
}
