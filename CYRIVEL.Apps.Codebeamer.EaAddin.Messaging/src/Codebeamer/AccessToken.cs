/*
 * Holds an access token string together with the time it stops being valid.
 */
using System;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;

public class AccessToken
{
    public string Token { get; set; } = "";
    public DateTime ValidUntil { get; set; }
}
