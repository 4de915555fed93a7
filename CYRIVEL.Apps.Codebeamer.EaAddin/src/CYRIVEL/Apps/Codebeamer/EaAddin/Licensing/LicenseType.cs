/*
 * License tiers; None comes first, so it is the enum's default value, 0.
 */
namespace CYRIVEL.Apps.Codebeamer.EaAddin.Licensing
{
    public enum LicenseType
    {
        None,
        Light,
        Pro
    }
}
