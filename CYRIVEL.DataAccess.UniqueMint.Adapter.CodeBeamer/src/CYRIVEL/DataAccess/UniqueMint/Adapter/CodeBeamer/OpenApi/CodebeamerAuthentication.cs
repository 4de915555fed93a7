/*
 * Points the shared default client configuration at the codebeamer server and sets one kind of
 * login. Because Configuration.Default is static, the values hold for everything that later reads
 * that default.
 */
using Components.CodeBeamer.OpenApi.Client;
using CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer.OpenApi
{
    public static class CodebeamerAuthentication
    {
        public static void SetAuthenticationConfiguration(CodebeamerSettings settings)
        {
            Configuration.Default.BasePath = settings.Url;

            // The token and the username and password are exclusive: when UseAccessToken is true,
            // the credential fields are not touched, and when it is false, AccessToken is left as
            // it was.
            if(settings.UseAccessToken)
            {
                Configuration.Default.AccessToken = settings.AccessToken;
            }
            else
            {
                Configuration.Default.Username = settings.Credentials.Username;
                Configuration.Default.Password = settings.Credentials.Password;
            }
        }
    }
}
