namespace CYRIVEL.Apps.Codebeamer.EaAddin
{
   public partial class CodebeamerServer
   {
      // The text the version page's <pre> block holds on a server with the add-in's version file, e.g.
      // "LemonTree|Cb2.1.0.0" (ParseVersion reads the version after "|Cb").
      protected const string CB_SERVER_HTML_PATTERN = "LemonTree";
      // Marks of a Retina agent page.
      protected const string RETINA_HTML_PATTERN1 = "retina-agent";
      protected const string RETINA_HTML_PATTERN2 = "retina.agent";
      // The REST path under the server's API address and the version resource under it.
      protected const string REST_API_URL = "/api/v3/";
      protected const string VERSION_PROVIDER = "version";
   }
}
