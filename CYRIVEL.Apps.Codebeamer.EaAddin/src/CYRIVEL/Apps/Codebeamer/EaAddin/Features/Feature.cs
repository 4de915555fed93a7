/*
 * Capabilities of the add-in, each given an explicit integer value, so the numbers stay fixed even
 * if members are reordered.
 */
namespace CYRIVEL.Apps.Codebeamer.EaAddin.Features
{
    public enum Feature
    {
        AdvancedMappingConfiguration = 0,
        Export = 1,
        ExportDiagramsOnly = 2,
        ExportAllNestedDiagrams = 3,
        NavigateFromEaToCodebeamer = 4,
        NavigateFromCodebeamerToEa = 5,
        MultiServerConfiguration = 6,

        OpenIdConnect = 7,
        Baselines = 8
    }
}
