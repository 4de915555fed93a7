/*
 * Parses a tracker's JSON field definitions into field models and reports names shared by more
 * than one field.
 */
using System.Collections.Generic;
using System.Linq;
using Components.CodeBeamer.OpenApi.Model;
using Newtonsoft.Json;


namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;


public static class TrackerInfoExtensions
{
    public static List<IGrouping<string, AbstractField>> GetDuplicatesByName(this TrackerInfo trackerInfo)
    {
        // The JSON must be an array of field objects; it is parsed again on every call, and names
        // match case-sensitively.
        return JsonConvert.DeserializeObject<List<AbstractField>>(trackerInfo.FieldDefinitionString)
                          .GroupBy(x => x.Name)
                          .Where(g => g.Count() > 1)
                          .Select(y => y)
                          .ToList();
    }
}
