/*
 * Serializable description of a project with its identity, version, name, description, closed and
 * deleted flags, and the trackers it contains.
 */
using System.Collections.Generic;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;

[System.Serializable]
public class ProjectInfo: System.Object
{
    public                  int           ID          { get; set; }
    public                  string        URI         { get; set; }
    public                  string        Version     { get; set; }
    public                  string        Name        { get; set; }
    public                  string        Description { get; set; }
    public                  bool          Closed      { get; set; }
    public                  bool          Deleted     { get; set; }
    public                  List<TrackerInfo> Trackers { get; set; }

    public ProjectInfo()
    {
        // Every reference-typed property is set here, so a new instance has an empty tracker list
        // and empty strings rather than nulls.
        Trackers    = new List<TrackerInfo>();
        URI         = "";
        Version     = "";
        Name        = "";
        Description = "";
    }
}
