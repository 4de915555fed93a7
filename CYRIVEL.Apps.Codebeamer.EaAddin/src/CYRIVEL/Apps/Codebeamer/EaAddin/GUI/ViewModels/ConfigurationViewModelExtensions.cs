/*
 * Extension methods that check a project's trackers, or a tracker's items, for the duplicate-name
 * groups returned by helper methods, and show those groups to the user in one error box. Both
 * methods build the message the same way: a formatted header, a blank line, then one line per
 * entry and a blank line after each group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AppLocations;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;

public static class ConfigurationViewModelExtensions
{
    /// <returns>True if any duplications were found. False otherwise.</returns>
    public static bool HasDuplicateTrackers(this ProjectInfo project)
    {
        List<IGrouping<string, TrackerInfo>> result = project.GetDuplicateTrackerByName();
        // Any group at all counts as a duplicate; an empty list returns false and shows nothing.
        bool hasDuplicates = result.Any();

        if (hasDuplicates)
        {
            //building error message
            StringBuilder message = new StringBuilder();

            // The header is formatted with the project name, and two line breaks separate it from
            // the list.
            message.AppendFormat(AddinStrings.ErrorMsg_DuplicateTrackers, project.Name)
                    .AppendLine()
                    .AppendLine();

            foreach (var duplicate in result)
            {
                foreach (var item in duplicate)
                {                                       
                    message.AppendLine(string.Format(AddinStrings.DuplicateNameInfo, item.Name, item.ID));
                }

                // A blank line separates each group of same-named entries from the next.
                message.AppendLine();
            }

            CustomMessageBox.ShowError(message.ToString(),
                      AddinStrings.ErrorMsgTitle_DuplicateTrackers, 
                      AddinStrings.HelpPage_TrackerImportConfiguration_Url,
                      AddinStrings.HelpPage_TrackerImportConfiguration_Text);
        }

        return hasDuplicates;
    }

    /// <summary>
    /// Unlike HasDuplicateTrackers, this method reports duplicates only through the error box and
    /// returns nothing to the caller.
    /// </summary>
    public static void CheckForDuplicateTrackerItems(this TrackerInfo tracker)
    {
        var duplicates = tracker.GetDuplicatesByName();

        if (duplicates.Any())
        {
            //building error message
            StringBuilder message = new StringBuilder();
            message.AppendFormat(AddinStrings.ErrorMsg_DuplicateTrackerItems, tracker.Name).AppendLine().AppendLine();

            foreach (var duplicate in duplicates)
            {
                foreach (var item in duplicate)
                {
                    // Item entries use Id where trackers use ID, and both fill the same name/id
                    // format string.
                    message.AppendLine(string.Format(AddinStrings.DuplicateNameInfo, item.Name, item.Id));
                }

                message.AppendLine();
            }

            CustomMessageBox.ShowError(message.ToString(),
                      AddinStrings.ErrorMsgTitle_DuplicateTrackerItems,
                      AddinStrings.HelpPage_TrackerImportConfiguration_Url,
                      AddinStrings.HelpPage_TrackerImportConfiguration_Text);
        }
    }
}
