/*
 * Two static string fields with the authentication mode labels.
 */
namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    public static class AuthenticationMode
    {
        public static string UserPassword = "User/Password";
        public static string OpenIdConnect = "OpenId-Connect";
    }
}
