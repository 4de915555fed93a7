/*
 * Implements an ADO.NET connection that talks to a separately started helper process instead of a
 * database driver. Requests are queued as ServerToClient messages on the Commands channel, and
 * ExecuteCommand blocks until the first CallResult arrives on that request's own results channel.
 * StartJetExe copies and launches the process and wires up its output: the last stderr lines are
 * kept for error messages, and the process exit cancels the shared token. Open then sends
 * OpenConnection, and Close or Dispose sends CloseConnection, waits for the process and kills it
 * if needed. StartJetExe must run before Open or Close, and a closed connection cannot be opened
 * again until StartJetExe runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base;
using CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy.DatabaseImplementation
{
    [DesignerCategory("")]
    public class GrpcDbConnection : DbConnection
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set after the first Dispose, so later calls skip the shutdown.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Cancelled by SignalCompletion or by the helper process exiting, and never reset. Once it
        /// is cancelled, every pending and later ExecuteCommand ends with cancellation, which
        /// becomes a GrpcException except for CloseConnection.
        /// </summary>
        private CancellationTokenSource _tokenSource;
        /// <summary>
        /// Queue of outgoing requests, created for a single reader and with no size limit.
        /// </summary>
        public Channel<ServerToClient> Commands { get; }
        /// <summary>
        /// Recent non-blank stderr lines from the helper, newest first, joined into the details of
        /// a GrpcException.
        /// </summary>
        private List<string> _lastErrorMessages;

        private const int GRPC_MESSAGE_BUFFER_COUNT = 50;
        private string _connectionGuid;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_disposed)
            {
                return;
            }
            try
            {
                // Only an explicit Dispose shuts the helper down. Shutdown errors are logged and
                // swallowed so that Dispose does not throw.
                if (disposing)
                {
                    CloseAndShutdown();
                }
            }
            catch (TaskCanceledException)
            {
                _logger.Debug("Task was cancelled on GrpcDbConnection shutdown");
            }
            catch (Exception e)
            {
                _logger.Error(e, "Exception while closing GrpcDbConnection.");
            }
            _disposed = true;
        }

        /// <summary>
        /// Finalizer does not run the shutdown, which waits for the helper process, so the
        /// finalizer thread is never blocked by a connection that was not disposed.
        /// </summary>
        ~GrpcDbConnection()
        {
            Dispose(false);
        }

        public GrpcDbConnection(string connectionGuid)
        {
            _lastErrorMessages = new List<string>();
            Commands = Channel.CreateUnbounded<ServerToClient>(new UnboundedChannelOptions {SingleReader = true});
            _tokenSource = new CancellationTokenSource();
            _connectionGuid = connectionGuid;
        }

        internal CancellationToken CancellationToken => _tokenSource.Token;

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotImplementedException();
        }

        public void SignalCompletion()
        {
            // Cancels the shared token, which fails any ExecuteCommand still waiting for a reply
            // and stops reader threads.
            _tokenSource.Cancel();
        }

        public CallResult ExecuteCommand(ServerToClient command)
        {
            // Runs the asynchronous exchange on a pool thread and blocks the caller until it
            // finishes, so this method is synchronous.
            return Task.Run(async () =>
            {
                // TryWrite normally succeeds at once because the queue has no size limit.
                // WriteAsync is the fallback, and it observes the connection token.
                if (!Commands.Writer.TryWrite(command))
                {
                    await Commands.Writer.WriteAsync(command, CancellationToken).ConfigureAwait(false);
                }

                CallResult result = null;
                try
                {
                    // Only the first result is read here. Any further results stay in
                    // command.Results for another reader to take, as GrpcDbCommand's reader thread
                    // does.
                    result = await command.Results.Reader.ReadAsync(CancellationToken).ConfigureAwait(false);
                }
                catch (ChannelClosedException)
                {
                    // For CloseConnection, a closed channel is not an error: result stays null and
                    // null is returned.
                    if (command.SubtypeCase != ServerToClient.SubtypeOneofCase.CloseConnection)
                    {
                        throw new GrpcException(
                            "Communication with grpc proxy was cancelled while performing " + command.CommandName + ".",
                            string.Join(",", _lastErrorMessages));
                    }
                }
                catch (OperationCanceledException)
                {
                    if (command.SubtypeCase != ServerToClient.SubtypeOneofCase.CloseConnection)
                    {
                        throw new GrpcException(
                            "Communication with grpc proxy was cancelled while performing " + command.CommandName + ".",
                            string.Join(",", _lastErrorMessages));
                    }
                }


                // An error reply from the proxy becomes a GrpcException named after the command.
                if (result != null && result.IsError)
                {
                    throw new GrpcException(command.CommandName, result.ErrorMessage);
                }

                return result;
            }).GetAwaiter().GetResult();
        }

        private bool _foreverClosed = false;
        private bool _connectionOpened = false;
        private Process _jetExeProcess;
        
        private void CloseAndShutdown()
        {
            // The flag is set before any work, so Close, Dispose and the failed-Open path run the
            // shutdown only once, and Open refuses afterwards.
            if (_foreverClosed)
            {
                return;
            }

            _foreverClosed = true;
            try
            {
                var closeCommand = ServerToClient.WithUnboundedResultsChannel();
                closeCommand.CloseConnection = new CloseConnection
                {
                    Shutdown = true
                };
                // The graceful path comes first and asks the helper to close and shut down. A
                // failure here is only logged, so the process is still waited on and killed if
                // needed.
                ExecuteCommand(closeCommand);
            }
            catch (Exception e)
            {
                _logger.Debug(e, "Exception while shutting down grpc jet gracefully.");
            }
            _logger.Trace("close sent");
            // Worst case is 20 s here plus another 20 s after the Close! line before Kill, so
            // Close can block for about 40 s.
            if (!_jetExeProcess.WaitForExit(20_000))
            {
                _logger.Info("GRPC Process did not shut down in time, closing it forcefully (this may result in warnings in the logfile)");
                _logger.Trace("grpc did not shut down in time");
            }
            _logger.Trace("dropping connection");
            // The connection is dropped from GrpcBridgeServer after the first wait, whether or not
            // the process has exited.
            GrpcBridgeServer.Instance.DropConnection(_connectionGuid);
            
            if (!_jetExeProcess.HasExited)
            {
                _logger.Trace("force-exit grpc");
                // sadly jetexe does not always exit
                try
                {
                    // A second request goes over standard input, which StartJetExe redirected.
                    // Kill follows if the process still runs after 20 s.
                    _jetExeProcess.StandardInput.WriteLine("Close!");
                    if (!_jetExeProcess.WaitForExit(20_000))
                    {
                        _jetExeProcess.Kill();
                    }
                }
                catch (Exception e)
                {
                    _logger.Debug(e, "Exception while sending final shutdown notice to grpc jet exe.");
                }
            }
            _connectionOpened = false;
        }

        public override void Close()
        {
            CloseAndShutdown();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotImplementedException();
        }

        public override void Open()
        {
            // StartJetExe resets this flag, so reopening requires starting a new helper process.
            if (_foreverClosed)
            {
                throw new InvalidOperationException("Can not re-open connection to grpc after it has been closed.");
            }
            _logger.Info("Open grpc connection...");

            var openCommand = ServerToClient.WithUnboundedResultsChannel();
            openCommand.OpenConnection = new OpenConnection()
            {
                ConnectionString = ConnectionString
            };
            try
            {
                ExecuteCommand(openCommand);
                // Marked open only after the reply arrives without error. Any failure shuts the
                // helper down at once and rethrows the original exception.
                _connectionOpened = true;
                _logger.Info("grpc connection opened!");
            }
            catch
            {
                _logger.Info("grpc connection not opened due to error while opening - shutting down immediately.");
                try {
                    CloseAndShutdown();
                }
                catch (Exception e)
                {
                    _logger.Info(e, "Error while shutting down grpc connection after unsuccessful open attempt.");
                }

                throw;
            }
        }

        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            var requestSchema = ServerToClient.WithUnboundedResultsChannel();
            // restrictionValues must not be null. Each null entry is sent as the string "@", so
            // [null, "T"] becomes ["@", "T"].
            List<string> filtered = new List<string>(restrictionValues);
            requestSchema.GetSchema = new CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GetSchema()
            {
                CollectionName = collectionName
            };
            requestSchema.GetSchema.RestrictionValues.AddRange(filtered.Select(li => li == null ? "@" : li));
            var callResult = ExecuteCommand(requestSchema);
            // The reply carries the schema as a serialized DataTable in BinaryValue.
            using var streamRead = new MemoryStream(callResult.Data.BinaryValue.ToByteArray());
            return DataTableSerializer.Deserialize(streamRead);
        }

        public override string ConnectionString { get; set; }
        public override string Database => string.Empty;
        /// <summary>
        /// Reports Open only between a successful Open and the next close.
        /// </summary>
        public override ConnectionState State => _foreverClosed || !_connectionOpened ? ConnectionState.Closed : ConnectionState.Open;
        public override string DataSource => string.Empty;
        public override string ServerVersion => string.Empty;
        protected override DbCommand CreateDbCommand()
        {
            // Connection = this goes through the DbConnection setter, which accepts only exact
            // GrpcDbConnection instances.
            return new GrpcDbCommand()
            {
                Connection = this,
                CommandType = System.Data.CommandType.Text,
                CommandTimeout = 120
            };
        }

        /// <summary>
        /// Opens the file for reading and closes it at once, which throws if a copied file cannot
        /// be read.
        /// </summary>
        void TryOpenFile(string file)
        {
            using var stream = System.IO.File.Open(file, FileMode.Open, FileAccess.Read);
        }

        public void StartJetExe(string jetExeFullName, string host, int port, string guid)
        {
            _jetExeProcess = new Process();

            var jetExePath = Path.GetFullPath(jetExeFullName);
            var currentPath = Path.GetDirectoryName(jetExePath);
            string fileOnly = Path.GetFileName(jetExePath);

            if (currentPath == null)
            {
                // should never happen
                throw new CouldNotStartProxyException("Current path could not be determined.");
            }

            // Unless a file named unpacked sits beside the given executable, the executable and
            // grpc_csharp_ext.x86.dll are copied into a GrpcBridge.Jet subfolder, and the copy is
            // started instead.
            if (!System.IO.File.Exists(Path.Combine(currentPath, "unpacked")))
            {
                var unpackedDir = Path.Combine(currentPath, "GrpcBridge.Jet");
                var destinationJetExec = Path.Combine(unpackedDir, fileOnly);
                var destinationDll = Path.Combine(unpackedDir, "grpc_csharp_ext.x86.dll");

                if (!Directory.Exists(unpackedDir))
                {
                    Directory.CreateDirectory(unpackedDir);
                }

                try
                {
                    // Existing copies are kept, not overwritten. A copy or read failure is logged
                    // and followed by a one-second pause instead of aborting the start.
                    if (!System.IO.File.Exists(destinationDll))
                    {
                        System.IO.File.Copy(Path.Combine(currentPath, "grpc_csharp_ext.x86.dll"), destinationDll);
                    }

                    TryOpenFile(destinationDll);
                }
                catch (Exception e)
                {
                    _logger.Debug(e, "Exception while trying to copy stub native dll");
                    Thread.Sleep(1000);
                }

                try
                {
                    if (!System.IO.File.Exists(destinationJetExec))
                    {
                        System.IO.File.Copy(jetExePath, destinationJetExec);
                    }
                    TryOpenFile(destinationJetExec);
                }
                catch (Exception e)
                {
                    _logger.Debug(e, "Exception while trying to copy stub");
                    Thread.Sleep(1000);
                }

                try
                {
                    // Writes an empty marker file into the copy folder; a failure to write it is
                    // only logged.
                    System.IO.File.WriteAllText(Path.Combine(unpackedDir, "unpacked"), "");
                }
                catch (Exception e)
                {
                    _logger.Debug(e, "Exception while creating unpacked marker");
                }

                jetExeFullName = destinationJetExec;
            }

            _jetExeProcess.StartInfo.FileName = jetExeFullName;
            // Host, port and guid are passed as three space-separated arguments, so host h, port
            // 5000 and guid g give "h 5000 g".
            _jetExeProcess.StartInfo.Arguments = $"{host} {port} {guid}";
            _jetExeProcess.StartInfo.UseShellExecute = false;
            // All three standard streams are redirected. Stdout and stderr feed the handlers
            // below, and stdin carries the final Close! line in CloseAndShutdown.
            _jetExeProcess.StartInfo.RedirectStandardOutput = true;
            _jetExeProcess.StartInfo.RedirectStandardInput = true;
            _jetExeProcess.StartInfo.RedirectStandardError = true;
            _jetExeProcess.StartInfo.CreateNoWindow = true;
            _jetExeProcess.ErrorDataReceived += (sender, args) =>
            {
                if (!string.IsNullOrWhiteSpace(args?.Data))
                {
                    // Trimming happens before the insert, so the list holds at most 51 lines: with
                    // 51 stored, one is removed to leave 50, then the new line makes 51 again.
                    while (_lastErrorMessages.Count > GRPC_MESSAGE_BUFFER_COUNT)
                    {
                        _lastErrorMessages.RemoveAt(_lastErrorMessages.Count - 1);
                    }
                    _lastErrorMessages.Insert(0, args.Data);
                    _logger.Debug("From grpc proxy: '{0}'", args.Data);
                }
            };
            _jetExeProcess.OutputDataReceived += (sender, args) =>
            {
                _logger.Info("Data from grpc proxy: '{0}'", args.Data);
            };
            // Exited fires only with this set; its handler cancels the shared token.
            _jetExeProcess.EnableRaisingEvents = true;
            _jetExeProcess.Exited += JetExeProcess_Exited;
            var startcounter = 0;
            // Failed starts are retried 50 ms apart. Counter values 0 through 11 give 12 attempts,
            // and the twelfth failure throws CouldNotStartProxyException.
            while (true)
            {
                try
                {
                    _jetExeProcess.Start();
                    break;
                }
                catch (Exception e)
                {
                    if (startcounter > 10)
                    {
                        throw new CouldNotStartProxyException(
                            "Could not start grpc proxy. Check your grpc proxy deployment and configuration.", e);
                    }
                    Thread.Sleep(50);
                }

                startcounter++;
            }
            // Must follow a successful Start; from here on, lines are delivered to the handlers
            // above.
            _jetExeProcess.BeginOutputReadLine();
            _jetExeProcess.BeginErrorReadLine();
            _foreverClosed = false;
        }

        private void JetExeProcess_Exited(object sender, EventArgs e)
        {
            // Process exit cancels pending and future requests on this connection.
            _tokenSource.Cancel();
        }
    }
}
