/*
 * Bundles the access, refresh and identity tokens from an IdentityModel token response into one
 * object.
 */
using System;
using IdentityModel.Client;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;

public class AuthenticationToken
{
    public    AccessToken? AccessToken     { get; set; }
    public    string?      RefreshToken    { get; set; }
    public    string?      IdentityToken   { get; set; }

    /// <summary>
    /// ExpiresIn is relative seconds, so 3600 gives a ValidUntil one hour after this call in UTC;
    /// the clock is read here, not when the server issued the token.
    /// </summary>
    public static AuthenticationToken Create(TokenResponse tokenResponse) =>
        new()
        {
            AccessToken = new AccessToken
            {
                Token = tokenResponse.AccessToken, ValidUntil = DateTime.UtcNow.AddSeconds((double)tokenResponse.ExpiresIn)
            },
            RefreshToken  = tokenResponse.RefreshToken,
            IdentityToken = tokenResponse.IdentityToken
        };
}
