/*
 * Hosts one process-wide gRPC server that bridges database connections to a separate client, and
 * keeps a registry of those connections keyed by a string id. The instance is created on the first
 * access to Instance: its constructor reads the host and port settings, starts the server and
 * records the port actually bound. Other code registers, looks up and drops connections by id, and
 * the service implementation reaches them through GetConnection. A single cancellation source,
 * cancelled on app-domain unload or finalization, is shared with the service to end its streams.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy
{
    using System;
    using System.Collections.Concurrent;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Threading;

    using DatabaseImplementation;

    using global::Grpc.Core;
    using global::Grpc.Core.Logging;

    using NLog;

    using Services;

    using GrpcEnvironment = global::Grpc.Core.GrpcEnvironment;

    public sealed class GrpcBridgeServer
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Lazy&lt;T&gt; creates its value thread-safely by default, so concurrent first accesses
        /// build only one server.
        /// </summary>
        private static readonly Lazy<GrpcBridgeServer> _lazy = new Lazy<GrpcBridgeServer>(() => new GrpcBridgeServer());

        private ConcurrentDictionary<string, GrpcDbConnection> _connections;

        private Server _server;

        private GrpcBridgeServer()
        {
            AppDomain.CurrentDomain.DomainUnload += CurrentDomain_DomainUnload;

            var host = UniqueMintSettingsManager.GetSetting("UniqueMint.GrpcBridge.Host", "127.0.0.1");
            // A port of 0 is the default; gRPC then binds any free port, which is why BoundPort is
            // read after Start.
            if (!int.TryParse(UniqueMintSettingsManager.GetSetting("UniqueMint.GrpcBridge.Port", "0"), out var port))
            {
                // Lazy caches this exception, so every later access to Instance rethrows it and no
                // server starts.
                throw new ArgumentException("Unexpected value for setting UniqueMint.GrpcBridge.Port");
            }

            GrpcEnvironment.SetLogger(new GrpcLogWrapper(_logger));
            _connections = new ConcurrentDictionary<string, GrpcDbConnection>();
            _server = new Server(new[]
                                 {
                                     new ChannelOption("grpc.max_receive_message_length", -1), 
                                     new ChannelOption("grpc.max_send_message_length", -1),
                                     new ChannelOption("grpc.max_concurrent_streams", 500),
                                     new ChannelOption("grpc.keepalive_time_ms", 60000),
                                     new ChannelOption("grpc.keepalive_timeout_ms", 60000),
                                     new ChannelOption("grpc.keepalive_permit_without_calls", 1),
                                     new ChannelOption("grpc.http2.max_pings_without_data", 0),
                                     new ChannelOption("grpc.http2.min_recv_ping_interval_without_data_ms", 0),
                                     new ChannelOption("grpc.http2.max_ping_strikes", 0)
                                 })
                         {
                             Ports = { new ServerPort(host, port, ServerCredentials.Insecure) }
                         };
            _server.Services.Add(
                Base.Services.GrpcBridgeService.BindService(
                    new GrpcBridgeServiceImplementation(this, _cancellationTokenSource.Token)));
            _server.Start();
            // Only one port is added, so the first entry holds the port actually bound.
            BoundPort = _server.Ports.ElementAt(0).BoundPort;
        }

        [SuppressMessage("Microsoft.Usage", "CA1031:DoNotCatchGeneralExceptionTypes")]
        ~GrpcBridgeServer()
        {
            try
            {
                // Cancelling here also ends the service streams that share this token.
                _cancellationTokenSource.Cancel();
            }
            catch (Exception e)
            {
                _logger.Debug(e, "Exception while finalizing jet-bridge server during cts-cancellation.");
            }
        }

        public int BoundPort { get; }

        public static GrpcBridgeServer Instance => _lazy.Value;

        private void CurrentDomain_DomainUnload(object sender, EventArgs e)
        {
            _cancellationTokenSource.Cancel();
        }

        [SuppressMessage("Microsoft.Usage", "CA1807:AvoidUnnecessaryStringCreation", MessageId = "guid")]
        public void RegisterConnection(string guid, GrpcDbConnection connection)
        {
            // An existing entry with the same id is replaced.
            _connections[guid] = connection;
        }

        [SuppressMessage("ReSharper", "UnusedVariable")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults")]
        [SuppressMessage("Microsoft.Usage", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void DropConnection(string guid)
        {
            // The connection is signalled before it is removed; an unknown id does nothing.
            if (_connections.TryGetValue(guid, out var connection))
            {
                connection.SignalCompletion();
            }
            _connections.TryRemove(guid, out _);
        }

        public GrpcDbConnection GetConnection(string guid)
        {
            // Returns null when the id is not registered.
            _connections.TryGetValue(guid, out var result);

            return result;
        }
    }
}
