/*
 * Runs a background loop that keeps a named-pipe connection to the link service open and answers
 * every request on it. Start launches the loop on the thread pool with its own cancellation
 * source, and End cancels it. Run reads one JSON line at a time and hands it to Show, then writes
 * the same object back as JSON with Handled set. A failure other than cancellation drops the
 * connection and retries after two seconds.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using CYRIVEL.Apps.Codebeamer.EALinkService.Contract;
using EA;
using Newtonsoft.Json;
using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.LinkServiceClient
{
    /// <summary>
    /// Client of the link service's named pipe (Constants.PIPENAME). The service sends one PipeLinkData per line as
    /// JSON; when its connection string is the one of the open model, the object with that GUID is shown in the
    /// project browser. Each message goes back with Handled set, so the service knows whether this instance took it.
    /// </summary>
    public class LinkClient
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private CancellationTokenSource _cancellation;

        public LinkClient(Repository repository)
        {
            Repository = repository;
        }

        public Repository Repository { get; set; }

        public void Start()
        {
            // Start does nothing while a loop is running. End clears the source, so a later Start
            // launches a new loop.
            if (_cancellation != null) return;
            _cancellation = new CancellationTokenSource();
            var token = _cancellation.Token;
            // The task is not awaited, and Run catches its own exceptions, so nothing surfaces to
            // the caller.
            Task.Run(() => Run(token), token);
        }

        public void End()
        {
            // End does not wait for the loop. The pending connect, read or delay throws on
            // cancellation, and the using blocks then dispose the pipe.
            _cancellation?.Cancel();
            _cancellation = null;
        }

        private async Task Run(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // "." is the local machine. Each attempt builds a new client, which is
                    // disposed before the next attempt.
                    using (var pipe = new NamedPipeClientStream(".", EALinkService.Contract.Constants.PIPENAME, PipeDirection.InOut, PipeOptions.Asynchronous))
                    {
                        await pipe.ConnectAsync(token).ConfigureAwait(false);
                        using (var reader = new StreamReader(pipe))
                        using (var writer = new StreamWriter(pipe) { AutoFlush = true })
                        {
                            string line;
                            // A null line means the service closed its end, so the using blocks
                            // exit and the outer loop connects again without the pause.
                            while ((line = await reader.ReadLineAsync(token).ConfigureAwait(false)) != null)
                            {
                                var data = JsonConvert.DeserializeObject<PipeLinkData>(line);
                                // A line holding JSON null yields no object and gets no reply.
                                if (data == null) continue;
                                data.Handled = Show(data);
                                // AutoFlush on the writer sends each reply at once, so the service
                                // is not left waiting for buffered output.
                                await writer.WriteLineAsync(JsonConvert.SerializeObject(data)).ConfigureAwait(false);
                            }
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (Exception ex)
                {
                    // The service went away or sent something unreadable: connect again after a pause.
                    _logger.Debug(ex, "Link service pipe closed.");
                    // The pause takes the token, so End can stop the loop during the wait as well.
                    try { await Task.Delay(TimeSpan.FromSeconds(2), token).ConfigureAwait(false); }
                    catch (OperationCanceledException) { return; }
                }
            }
        }

        private bool Show(PipeLinkData data)
        {
            // Read once, so a Repository replaced during the check cannot mix two models.
            var repository = Repository;
            // The connection strings are compared ignoring case, so the same model path written in
            // different casing still matches.
            if (repository == null || string.IsNullOrEmpty(data.ModelObjectGuid) ||
                !string.Equals(repository.ConnectionString, data.ConnectionString, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // The GUID is tried as an element, then a package, then a diagram, and the first
            // non-null result is shown.
            object item = (object)repository.GetElementByGuid(data.ModelObjectGuid)
                          ?? (object)repository.GetPackageByGuid(data.ModelObjectGuid)
                          ?? repository.GetDiagramByGuid(data.ModelObjectGuid);
            if (item == null)
            {
                _logger.Info("Link target {0} not found in the open model.", data.ModelObjectGuid);
                return false;
            }

            repository.ShowInProjectView(item);
            return true;
        }
    }
}
