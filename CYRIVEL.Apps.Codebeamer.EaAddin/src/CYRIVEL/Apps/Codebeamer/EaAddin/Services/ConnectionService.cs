/*
 * Checks, completes and uses the connection details of a user's active server before the add-in
 * talks to Codebeamer. EnsureConnectionSettings validates the settings and then fills them in
 * place. For OpenID Connect it sets or checks the endpoints and may resolve the client id from the
 * server. Otherwise it replaces the credentials with a credential manager lookup. GetConnection
 * then builds a connection from those credentials or the stored access token, and
 * RefreshAccessToken swaps in a new token.
 */
using App.Resources;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using CYRIVEL.Apps.Codebeamer.EaAddin.OpenIdConnect;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;
using NLog;
using System;


namespace CYRIVEL.Apps.Codebeamer.EaAddin.Services
{
    public class ConnectionService
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Server parameters given must be correct. 
        /// Otherwise this method throws an exception.
        /// </summary>
        /// <param name="userSettings">user settings</param>
        public static void EnsureConnectionSettings(UserSettings userSettings)
        {
            // Validity is checked before ActiveServer is touched, so bad settings fail here with
            // an ApplicationException.
            if (!userSettings.AreValid())
            {
                throw new ApplicationException(StringTable.MissingSettings());
            }

            if (userSettings.ActiveServer.UseOpenIdConnect == true)
            {
                // Endpoints are completed before the client id is resolved, so a failed discovery
                // throws before the server is asked for an id.
                FillEndpointsWithValues(userSettings.ActiveServer.OpenIdConnect);

                if (userSettings.ActiveServer.OpenIdConnect.ClientIdAutoResolve == true)
                {
                    userSettings.ActiveServer.OpenIdConnect.ClientId =
                        OpenIdConnectService.GetClientId(userSettings.ActiveServer.ServerUrl);
                }
            }
            else
            {
                // The credentials are replaced by the lookup keyed on the server URL, overwriting
                // whatever was set before.
                userSettings.ActiveServer.Credentials = userSettings.ActiveServer.Credentials.FromCredentialManager(
                    userSettings.ActiveServer.ServerUrl);
            }
        }

        /// <summary>
        /// A non-empty well-known URL wins: the discovered endpoints overwrite both configured
        /// endpoint URLs, and a null result throws. Without that URL, both endpoint URLs must
        /// already be set, or an ApplicationException is thrown.
        /// </summary>
        private static void FillEndpointsWithValues(Settings.OpenIdConnect oidcSettings)
        {
            if (!string.IsNullOrEmpty(oidcSettings.WellKnownEndpointUrl))
            {
                _logger.Info(StringTable.EndpointsWillBeDiscoveredFromWellKnownConfiguration());
                var resolvedEndpoints =
                    OpenIdConnectService.ResolveEndpointsFromWellKnowConfiguration(oidcSettings.WellKnownEndpointUrl);
                if (resolvedEndpoints == null)
                {
                    throw new ApplicationException(StringTable.CouldNotResolveEndpointsFromWellKnownEndpoint());
                }

                oidcSettings.AuthorizationEndpointUrl = resolvedEndpoints.AuthorizationEndpointUrl;
                oidcSettings.TokenEndpointUrl = resolvedEndpoints.TokenEndpointUrl;
            }
            else
            {
                if (string.IsNullOrEmpty(oidcSettings.AuthorizationEndpointUrl) ||
                    string.IsNullOrEmpty(oidcSettings.TokenEndpointUrl))
                {
                    throw new ApplicationException(StringTable.TokenOrAuthenticationEndpointMissingWithoutWellKnown());
                }
            }
        }

        public static CodebeamerConnection GetConnection(Server activeServer)
        {
            if (!activeServer.UseOpenIdConnect)
            {
                return new CodebeamerConnection(activeServer.ServerUrl, activeServer.Credentials);
            }

            // The null-conditional access means a missing OpenIdConnect section or Token gives a
            // null access token instead of an exception.
            return new CodebeamerConnection(activeServer.ServerUrl, activeServer.OpenIdConnect?.Token?.AccessToken);
        }

        public static bool RefreshAccessToken(Server activeServer)
        {
            if (activeServer.UseOpenIdConnect == false)
            {
                return true;
            }

            // A refresh token that fails validation is never used, and false is returned without
            // requesting a refresh.
            if (!OpenIdConnectService.IsRefreshTokenValid(activeServer.OpenIdConnect.Token))
            {
                _logger.Warn(StringTable.RefreshTokenIsNotValidAnymore());
                return false;
            }

            var refreshTokenResponse = Messaging.Codebeamer.AuthenticationToken.Create(
                OpenIdConnectService.RefreshTokenResponse(activeServer.OpenIdConnect));
            // The stored token is replaced only when the new one holds a valid access token. On
            // failure the old token stays and false is returned.
            if (OpenIdConnectService.IsAccessTokenValid(refreshTokenResponse))
            {
                _logger.Debug(StringTable.AccessTokenSuccessfullyRefreshed());
                activeServer.OpenIdConnect.Token = refreshTokenResponse;
                return true;
            }
            else
            {
                _logger.Debug(StringTable.RefreshTokenDoesntContainAnyAccessTokenAnymore());
                return false;
            }
        }
    }
}
