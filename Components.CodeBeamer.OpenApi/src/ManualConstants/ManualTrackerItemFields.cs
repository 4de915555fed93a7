/*
 * Builds one set of tracker item field definitions, each with a numeric id, a display name and a
 * value type string. The constructor creates fresh field objects for every instance, so instances
 * share no field state. All properties are settable, so a caller may swap in other definitions
 * after construction.
 */
using Components.CodeBeamer.OpenApi.Model;

namespace Components.CodeBeamer.OpenApi.ManualConstants
{
    /// <summary>
    /// Fixed field definitions by id; the ids match the FieldNameToId table in TrackerFieldsParser.
    /// </summary>
    public class ManualTrackerItemFields
    {
        public ManualTrackerItemFields()
        {
            // ID uses id 0 and the type string "IntegerField", not the "IntegerFieldValue" that
            // StoryPoints carries.
            this.ID = new IntegerField(0, 0, 0, "ID", null, "IntegerField", false, null, null, null, null, null, null);
            // Name and Summary both map to field id 3 named "Summary".
            this.Name = new TextField(0, 0, 3, "Summary", null, "TextFieldValue", false, null, null, null, null, null, null);
            // Description uses id 80 and DescriptionFormat id 84, the same ids FieldNameToId gives
            // to Comment and CommentFormat.
            this.Description = new WikiTextField(0,0, 80, "Description", null, "WikiTextFieldValue", false, null, null, null, null, null, null);
            this.DescriptionFormat = new TextField(0, 0, 84, "Description Format", null, "TextFieldValue", false, null, null, null, null, null, null);
            // Summary gets its own TextField with the same arguments as Name, so changing one
            // object leaves the other unchanged.
            this.Summary = new TextField(0,0, 3, "Summary", null, "TextFieldValue", false, null, null, null, null, null, null);
            // DateField takes a shorter argument list that starts with the id, here 4.
            this.SubmittedAt = new DateField(4, "Submitted at", null, "DateFieldValue", false, null, null, null, null, null,null);
            // User fields pass false and null ahead of the id; AssignedTo is 5 and SubmittedBy is
            // 6.
            this.AssignedTo = new UserChoiceField(false, null, 5, "Assigned to", null, "UserFieldValue", false, null, null, null, null, null, null);
            this.SubmittedBy = new UserChoiceField(false, null, 6, "Submitted by", null, "UserFieldValue", false, null, null, null, null, null, null);
            // StoryPoints is an IntegerField and carries the "IntegerFieldValue" type string.
            this.StoryPoints = new IntegerField(0, 0, 19, "Story Points", null, "IntegerFieldValue", false, null, null, null, null, null, null);
            // The modification pair uses ids 74 and 75.
            this.ModifiedAt = new DateField(74, "Modified at", null, "DateFieldValue", false, null, null, null, null, null, null);
            this.ModifiedBy = new UserChoiceField(false, null, 75, "Modified by", null, "UserFieldValue", false, null, null, null, null, null, null);
        }

        /// <summary>
        /// The constructor assigns every property, so none is null unless a caller later sets it to
        /// null.
        /// </summary>
        public IntegerField ID { get; set; }
        public TextField Name { get; set; }
        public WikiTextField Description { get; set; }
        public TextField DescriptionFormat { get; set; }
        
        public TextField Summary { get; set; }
        public DateField SubmittedAt { get; set; }

        public UserChoiceField AssignedTo { get; set; }
        public UserChoiceField SubmittedBy { get; set; }
        public IntegerField StoryPoints { get; set; }
        public DateField ModifiedAt { get; set; }
        public UserChoiceField ModifiedBy { get; set; }
    }
}
