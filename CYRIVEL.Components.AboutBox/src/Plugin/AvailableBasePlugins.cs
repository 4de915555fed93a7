/*
 * Named list type for AvailableBasePlugin entries, adding no members of its own.
 */
using System.Collections.Generic;

namespace CYRIVEL.Components.AboutBox.Plugin
{
    public class AvailableBasePlugins : List<AvailableBasePlugin>
    {
    }
}
