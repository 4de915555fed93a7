/*
 * Serializable username and password pair, both defaulting to empty strings.
 */
namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;

[System.Serializable()]
public class UserCredentials
{
    public string Username { get; set; } = "";
    public string Password { get; set; } = "";
}
