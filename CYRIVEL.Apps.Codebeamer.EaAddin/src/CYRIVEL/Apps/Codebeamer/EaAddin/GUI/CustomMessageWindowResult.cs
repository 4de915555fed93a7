/*
 * Two possible answers, Yes and No, with implicit values 0 and 1.
 */
namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI
{
    public enum CustomMessageWindowResult
    {
        Yes,
        No
    }
}
