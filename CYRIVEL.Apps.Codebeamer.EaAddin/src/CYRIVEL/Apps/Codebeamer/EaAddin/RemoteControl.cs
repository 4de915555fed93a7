/*
 * Starts the back-end executable from the add-in's own folder and learns its gRPC port from a
 * suitable line the back end prints. It then opens a plaintext gRPC channel to host and port for
 * the RelayServiceClient it exposes. HostRun blocks until the port arrives or 30 seconds pass, and
 * Running becomes true only after the client exists. The Exited handler and HostForceShutdown both
 * drop the channel and client and clear Running, so HostRun must run again before
 * BackendRelayService can be used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Grpc.Core;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc;
using static CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RelayService;
using CYRIVEL.Apps.Codebeamer.EaAddin.Properties;
using NLog;
using AppLocations;

namespace CYRIVEL.Apps.Codebeamer.EaAddin
{
    public class RemoteControl
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private Process _backendProcess;
        private Channel _relayChannel;
        private string _grpcPort;
        private const string BACKEND_NAME = "LemonTree.Connect.Codebeamer.EaAddin.Backend.exe";

        internal RelayServiceClient BackendRelayService { get; private set; }

        public bool Running { get; private set; }

        public RemoteControl()
        {
            Running = false;

            // HostRun resolves the back-end path from AppPaths.ExecutingAssemblyLocationDir, so
            // the paths must be initialised before it is called.
            if (!AppPaths.IsInitialized) AppPaths.Initialize();
        }

        public void HostRun(string host = @"localhost", bool extendedLogging = false)
        {
            Running = false;

            // Outside Windows the back end's build output names its start file without ".exe".
            var fullPathToRelayApp = Path.Combine(AppPaths.ExecutingAssemblyLocationDir,
                OperatingSystem.IsWindows() ? BACKEND_NAME : Path.GetFileNameWithoutExtension(BACKEND_NAME));

            _logger.Debug(Resources.BackendFilePath + fullPathToRelayApp);

            if (!File.Exists(fullPathToRelayApp))
                throw new FileNotFoundException(Resources.BackendFileNotFoundHint, fullPathToRelayApp);

            _backendProcess = new Process();
            _backendProcess.StartInfo.FileName = fullPathToRelayApp;
            // Double quotes are stripped from the host so it stays one quoted argument; for
            // example, the defaults give --host "localhost" --extendedLogging False, with the
            // boolean printed as False or True.
            _backendProcess.StartInfo.Arguments = $"--host \"{host?.Replace("\"", string.Empty)}\" --extendedLogging {extendedLogging}";
            // Output redirection requires UseShellExecute to be false; stdout carries the port and
            // stderr is forwarded to the debug log.
            _backendProcess.StartInfo.UseShellExecute = false;
            _backendProcess.StartInfo.RedirectStandardOutput = true;
            _backendProcess.StartInfo.RedirectStandardInput = true;
            _backendProcess.StartInfo.RedirectStandardError = true;
            _backendProcess.StartInfo.CreateNoWindow = true;
            // Needed for the Exited handler to fire. When the process exits, the channel and the
            // client are dropped and Running is reset, so the next HostRun connects to the new port.
            _backendProcess.EnableRaisingEvents = true;

            var portDataReceived = new ManualResetEvent(false);
            _backendProcess.ErrorDataReceived += (s, e) => _logger.Debug(Resources.BackendLogMessage, e.Data);
            _backendProcess.Exited += (s, e) =>
            {
                BackendRelayService = null;
                _relayChannel = null;
                Running = false;
            };
            _backendProcess.OutputDataReceived += (s, e) =>
            {
                if (e?.Data == null)
                    return;

                var portData = e.Data.Split(',');

                // Only a line that is a single integer without commas counts as the port, so 50051
                // is accepted while 50051,x or any text is ignored; a later matching line
                // overwrites the stored port.
                if (portData.Length == 1 && int.TryParse(portData[0], out _))
                {
                    _grpcPort = portData[0];
                    portDataReceived.Set();
                }
            };

            _backendProcess.Start();
            // Asynchronous reading may only begin after Start, and the handlers above must already
            // be attached so the port line is not missed.
            _backendProcess.BeginOutputReadLine();
            _backendProcess.BeginErrorReadLine();

            if (!portDataReceived.WaitOne(TimeSpan.FromSeconds(30)))
                throw new Exception(Resources.BackendNotStartedInTime);

            // An existing channel is reused; it is cleared when the process exits or is shut down.
            if (_relayChannel == null)
            {
                _logger.Debug(Resources.StartingGrpc);
                // The host passed to HostRun doubles as the gRPC target address, giving for
                // example localhost:50051.
                Connect(host, _grpcPort);
            }

            Running = true;
        }

        /// <summary>
        /// Kills the back end if one was started, clears the connection state, logs any failure and
        /// in every case leaves Running false.
        /// </summary>
        public void HostForceShutdown()
        {
            try
            {
                if (_backendProcess != null)
                {
                    _logger.Info(Resources.RelayStopping);
                    _backendProcess.Kill();
                    _backendProcess = null;
                }

                _relayChannel = null;
                BackendRelayService = null;
            }
            catch (Exception exception)
            {
                _logger.Error(exception, Resources.RelayForceShutdownFailed);
            }
            finally
            {
                Running = false;
            }
        }

        private void Connect(string url, string port)
        {
            // A limit of -1 removes gRPC's message size caps in both directions, so large payloads
            // are not rejected.
            var options = new List<ChannelOption>
            {
                new ChannelOption(ChannelOptions.MaxReceiveMessageLength, -1),
                new ChannelOption(ChannelOptions.MaxSendMessageLength, -1)
            };
            _relayChannel = new Channel($"{url}:{port}", ChannelCredentials.Insecure, options);
            BackendRelayService = new RelayServiceClient(_relayChannel);
        }
    }
}
