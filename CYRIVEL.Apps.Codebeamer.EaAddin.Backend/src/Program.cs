/*
 * Starts the backend as a console process. It reads the host and a logging flag from the command
 * line and loads an NLog configuration from the assembly folder. It then serves RelayService over
 * gRPC on a port the OS picks. The bound port number is printed alone as the first output line.
 * The process then blocks until a line, or end of input, arrives on standard input, and shuts the
 * server down. Also declares the exception SyncToEA throws for unsupported type changes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

using Grpc.Core;

using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc;

using Newtonsoft.Json.Linq;

using NLog;
using ILogger = NLog.ILogger;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Backend
{
    /// <summary>
    /// Thrown by SyncToEA when elements switch between Package and a non-package type. The details
    /// list the affected elements.
    /// </summary>
    public class TypeChangeException : ApplicationException
    {
        public TypeChangeException(string details) : base("Unsupported type change: " + details)
        {
        }
    }

    public static class Program
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A null or blank Host marks invalid arguments. ExtendedLogging chooses the extended NLog
        /// configuration file.
        /// </summary>
        internal class Options
        {
            public Options(string host, bool extendedLogging)
            {
                Host = host;
                ExtendedLogging = extendedLogging;
            }

            public string Host { get; }

            public bool ExtendedLogging { get; }
        }

        public static int Main(string[] args)
        {
            Options commandLineOptions = ProcessArguments(args);
            // Checked before logging is set up, so this failure goes only to standard error with
            // its own exit code.
            if (string.IsNullOrWhiteSpace(commandLineOptions.Host))
            {
                Console.Error.WriteLine("LemonTree.Connect.codebeamer.Backend process failed to start due to incorrect number of input parameters.");
                return (int)BackendExitCode.WrongArguments;
            }

            InitLogging(commandLineOptions.ExtendedLogging);

            // Affects only the main thread's resource lookups; gRPC handlers may run on other
            // threads.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-us");
            var messageService = new MessagingServiceImpl();
            // Port 0 lets the OS assign a free port, and the connection is served without TLS.
            var listenAddress = new ServerPort(commandLineOptions.Host, 0, ServerCredentials.Insecure);
            var server = new Grpc.Core.Server
            {
                Services = { RelayService.BindService(messageService) },
                Ports = { listenAddress },
            };
            try
            {
                server.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("LemonTree.Connect.codebeamer.Backend server failed to start: " + ex.Message);
                return (int)BackendExitCode.ServerFailedToStart;
            }

            // Read after Start, because only then does BoundPort hold the port the OS actually
            // assigned. Index 0 is the only port added.
            int port = server.Ports.ElementAt(0).BoundPort;
            // The bare number is written before any descriptive line, so it is the first line of
            // output.
            Console.Out.WriteLine("{0}", port);
            _logger.Debug("Backend listening on port {0}", port);

            Console.WriteLine("LemonTree.Connect.codebeamer.Backend listening on port {0}", port);
            Console.WriteLine("Press enter to stop the server...");
            // ReadLine returns on Enter, or with null when standard input closes, so either one
            // stops the server.
            Console.ReadLine();

            // Waits at most 1000 ms; the result of Wait is ignored and the exit code is Ok either
            // way.
            server.ShutdownAsync().Wait(1000);

            _logger.Debug("Backend stopped manually");
            return (int)BackendExitCode.Ok;
        }

        /// <summary>
        /// Accepts either "--host &lt;host&gt; [--extendedLogging &lt;bool&gt;]" or the positional
        /// form "&lt;host&gt; [&lt;bool&gt;]".
        /// </summary>
        [SuppressMessage("Usage", "CA2208:Instantiate argument exceptions correctly", Justification = "This method is called, when args are incorrect.")]
        private static Options ProcessArguments(string[] args)
        {
            // The add-in's form: --host <host> [--extendedLogging <bool>].
            if (args.Length > 0 && args[0] == "--host")
            {
                // IndexOf returns -1 when the flag is absent, and flag > 0 also rules out position
                // 0, which holds --host. Example: ["--host", "h", "--extendedLogging", "true"]
                // gives flag 2, reads "true" and sets extended to true. A missing value yields
                // TryParse(null), which gives false.
                int flag = Array.IndexOf(args, "--extendedLogging");
                bool.TryParse(flag > 0 && flag + 1 < args.Length ? args[flag + 1] : null, out var extended);
                // "--host" with nothing after it gives a null host, which Main rejects.
                return new Options(args.Length > 1 ? args[1] : null, extended);
            }

            // Any other argument count yields a null host, which makes Main return WrongArguments.
            if (args.Length < 1 || args.Length > 2)
            {
                return new Options(null, false);
            }
            else
            {
                if (args.Length == 1)
                {
                    return new Options(args[0], false);
                }
                else
                {
                    // A second argument that is not "true" or "false" in any case leaves
                    // extendedLogging false instead of failing.
                    bool.TryParse(args[1], out var extendedLogging);
                    return new Options(args[0], extendedLogging);
                }
            }
        }

        /// <summary>
        /// If the chosen config file is missing, NLog's configuration is left unchanged. Any error
        /// is printed to the console and startup goes on.
        /// </summary>
        private static void InitLogging(bool extendedLogging)
        {
            try
            {
                var assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                if (assemblyPath != null)
                {
                    string loggerFileName = extendedLogging
                                            ? "NLog.Backend.Extended.config"
                                            : "NLog.Backend.config";
                    var configPath = Path.Combine(assemblyPath, loggerFileName);

                    if (File.Exists(configPath))
                    {
                        LogManager.Configuration = new NLog.Config.XmlLoggingConfiguration(configPath);
                        // Reconfiguring existing loggers lets static logger fields, created before
                        // this point, use the new configuration.
                        LogManager.ReconfigExistingLoggers();
                        _logger.Info("----------------------------------------");
                        _logger.Info("| LemonTree.Connect.codebeamer Backend |");
                        _logger.Info("----------------------------------------");
                        _logger.Info("Used Logger configuration: '" + configPath + "'");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error initializing Logger: " + ex.Message);
            }
        }
    }
}
