// Stand-in for AdysTech.CredentialManager (the Windows credential store, not available here):
// an in-memory store of credentials by target and type, for the life of the process.
using System.Collections.Generic;
using System.Net;

namespace AdysTech.CredentialManager
{
    public enum CredentialType
    {
        Generic = 1,
        Windows = 2
    }

    public static class CredentialManager
    {
        private static readonly Dictionary<(string, CredentialType), NetworkCredential> Store =
            new Dictionary<(string, CredentialType), NetworkCredential>();

        public static bool SaveCredentials(string target, NetworkCredential credential, CredentialType type = CredentialType.Generic)
        {
            lock (Store)
                Store[(target, type)] = new NetworkCredential(credential.UserName, credential.Password);
            return true;
        }

        // Null when nothing is stored for the target.
        public static NetworkCredential GetCredentials(string target, CredentialType type = CredentialType.Generic)
        {
            lock (Store)
                return Store.TryGetValue((target, type), out var c) ? new NetworkCredential(c.UserName, c.Password) : null;
        }

        public static bool RemoveCredentials(string target, CredentialType type = CredentialType.Generic)
        {
            lock (Store)
                return Store.Remove((target, type));
        }
    }
}
