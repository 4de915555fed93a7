using System;
using System.Threading;
using Components.CodeBeamer.OpenApi.Client;

namespace SELDAZO.Components.CodeBeamer.OpenApi
{
    /// <summary>
    /// Runs one codebeamer API call. While RetryOnException is set (access token login), a call refused
    /// with 401 is tried again a few times, as the token may be renewed meanwhile (UpdateAccessToken);
    /// any other failure, or the last refusal, reaches the caller unchanged.
    /// </summary>
    public static class ApiCall
    {
        private const int MAX_ATTEMPTS = 3;
        private const int WAIT_BEFORE_RETRY_MS = 1000;

        public static bool RetryOnException { get; set; }

        public static T Execute<T>(Func<T> call)
        {
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    return call();
                }
                catch (ApiException e) when (RetryOnException && e.ErrorCode == 401 && attempt < MAX_ATTEMPTS)
                {
                    Thread.Sleep(WAIT_BEFORE_RETRY_MS * attempt);
                }
            }
        }
    }
}
