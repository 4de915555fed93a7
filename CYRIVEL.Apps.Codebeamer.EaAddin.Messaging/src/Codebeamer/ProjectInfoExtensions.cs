/*
 * Finds trackers in a project that share a name, one group per repeated name.
 */
using System.Collections.Generic;
using System.Linq;


namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;


public static class ProjectInfoExtensions
{
    public static List<IGrouping<string, TrackerInfo>> GetDuplicateTrackerByName(this ProjectInfo projectInfo)
    {
        // Names seen once are dropped, so unique names give an empty list; two trackers with one
        // name give one group of two.
        return projectInfo.Trackers
                          .GroupBy(x => x.Name)
                          .Where(g => g.Count() > 1)
                          .Select(y => y)
                          .ToList();
    }
}
