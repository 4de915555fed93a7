/*
 * Lists item kinds handled here; None is the zero default value.
 */
namespace CYRIVEL.DataModels.CodeBeamer
{
    public enum AllTypes
    {
        None,
        Tracker,
        Project,
        TrackerItem,
        TrackerItemComment,
        Attachment,
        WIKI,
        ArtifactAttribute
    }
}
