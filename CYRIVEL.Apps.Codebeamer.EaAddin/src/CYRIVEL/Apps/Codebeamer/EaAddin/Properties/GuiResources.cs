namespace CYRIVEL.Apps.Codebeamer.EaAddin.Properties
{
    /// <summary>
    /// Texts the settings check writes to the EA output tab.
    /// </summary>
    internal class GuiResources
    {
        internal static string EaOutputLogNoDefaultServerSelected => "The active server is not the default server. Select a default server in the codebeamer server settings.";
    }
}
