/*
 * Defines a serializable record holding a connection string, a model object GUID and a handled
 * flag, plus a shared pipe name.
 */
namespace CYRIVEL.Apps.Codebeamer.EALinkService.Contract
{
    [System.Serializable]
    public class PipeLinkData
    {
        public string ConnectionString { get; set; }

        public string ModelObjectGuid { get; set; }

        public bool Handled {get; set;}
    }

    public static class Constants
    {
        public const string PIPENAME = "EALinkServicePipe";
    }
}
