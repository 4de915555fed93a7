/*
 * Serializable tracker description whose FieldDefinitionString holds its field definitions as
 * JSON.
 */
namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;

[System.Serializable]
public class TrackerInfo
{
    public int ID { get; set; }
    public string URI { get; set; }
    public string Version { get; set; }
    public string Name { get; set; }
    public string Type { get; set; }
    public string FieldDefinitionString { get; set; }

    /// <summary>
    /// Only URI and Version get defaults; Name, Type and FieldDefinitionString stay null until set.
    /// </summary>
    public TrackerInfo()
    {
        URI     = "";
        Version = "";
    }
}
