/*
 * Implements the bridge service: commands queued on a connection are streamed to the connected
 * client, and the client's results are routed back to the command that asked for them.
 * InitiateCommunication looks up the connection by the id in the request. It writes each queued
 * command to the response stream after giving it a process-wide unique message id and storing it
 * in _responses. ReportResult and ReportResultsStream read the client's replies, find the stored
 * command by that id and write each CallResult into that command's Results channel, where the
 * caller reads it. The shared cancellation token ends these loops.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy.Services
{
    using System;
    using System.Collections.Concurrent;
    using System.Threading;
    using System.Threading.Tasks;

    using Base.Services;

    using global::Grpc.Core;

    using NLog;

    using GrpcBridgeService = Base.Services.GrpcBridgeService;

    public class GrpcBridgeServiceImplementation : GrpcBridgeService.GrpcBridgeServiceBase
    {
        /// <summary>
        /// Holds commands that have been sent but not yet answered, keyed by message id, and is
        /// shared by all connections this instance serves.
        /// </summary>
        private readonly ConcurrentDictionary<long, ServerToClient> _responses =
            new ConcurrentDictionary<long, ServerToClient>();

        /// <summary>
        /// Incremented with Interlocked, so ids start at 1 and are unique across concurrent
        /// streams.
        /// </summary>
        private long _messageId;

        public GrpcBridgeServiceImplementation(GrpcBridgeServer server, CancellationToken cancellationToken)
        {
            _server = server;
            _cancellationToken = cancellationToken;
        }

        private GrpcBridgeServer _server { get; }

        private CancellationToken _cancellationToken { get; }

        public override Task InitiateCommunication(InitiateMessage request,
                                                   IServerStreamWriter<ServerToClient>
                                                       responseStream,
                                                   ServerCallContext context)
        {
            return InitiateCommunicationAsync(request, responseStream, context);
        }

        public override async Task<Empty> ReportResult(IAsyncStreamReader<ClientToServer> requestStream,
                                                       ServerCallContext context)
        {
            try
            {
                while (await requestStream.MoveNext(_cancellationToken).ConfigureAwait(false))
                {
                    var message = requestStream.Current;
                    // TryRemove claims the entry, so this path delivers one result per id; a
                    // second reply with the same id is logged as unknown.
                    if (_responses.TryRemove(message.MessageId, out var correspondingResponse))
                    {
                        // TryWrite succeeds when the channel has room; otherwise WriteAsync waits
                        // for space or for cancellation.
                        if (!correspondingResponse.Results.Writer.TryWrite(message.CallResult))
                        {
                            await correspondingResponse.Results.Writer.WriteAsync(message.CallResult, _cancellationToken).ConfigureAwait(false);
                        }
                        // Completing the channel tells the reader that no more results follow for
                        // this command.
                        correspondingResponse.Results.Writer.TryComplete();
                    }
                    else
                    {
                        _logger.Warn("Got result from unknown command with id {0}", message.MessageId);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors end the read loop but are only logged, so the call still returns Empty.
                _logger.Warn(e, "Exception processing results from proxy.");
            }

            _logger.Trace("report result end");

            return new Empty();
        }

        public override async Task<Empty> ReportResultsStream(IAsyncStreamReader<ClientToServer> requestStream, ServerCallContext context)
        {
            ServerToClient correspondingResponse = null;

            try
            {
                while (await requestStream.MoveNext(_cancellationToken).ConfigureAwait(false))
                {
                    var message = requestStream.Current;
                    // TryGetValue keeps the entry, so many results can arrive for the same id.
                    if (_responses.TryGetValue(message.MessageId, out correspondingResponse))
                    {
                        if (!correspondingResponse.Results.Writer.TryWrite(message.CallResult))
                        {
                            await correspondingResponse.Results.Writer.WriteAsync(message.CallResult, _cancellationToken).ConfigureAwait(false);
                        }
                    }
                    else
                    {
                        _logger.Warn("Got result from unknown command with id {0}", message.MessageId);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Warn(e, "Exception processing results from proxy.");
            }
            finally
            {
                // Only the entry matched last is removed and completed here, which ends the
                // reader's stream of results for that command.
                if (correspondingResponse != null)
                {
                    _responses.TryRemove(correspondingResponse.MessageId, out _);
                    correspondingResponse.Results.Writer.TryComplete();
                }
            }

            return new Empty();
        }

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private async Task InitiateCommunicationAsync(InitiateMessage request,
                                                      IServerStreamWriter<ServerToClient>
                                                          responseStream,
                                                      ServerCallContext context)
        {
            _logger.Info("grpc client initiated communication!");

            // this way, commands given to us can be executed on the client-side
            try
            {
                var connection = _server.GetConnection(request.ConnectionId);
                var ct = _cancellationToken;

                // Either cancellation source completes the command writer, so WaitToReadAsync
                // below returns false and the loop ends.
                using (ct.Register(() => { 
                             connection.Commands.Writer.TryComplete();
                         }))
                {
                    using (connection.CancellationToken.Register(() => { 
                                 connection.Commands.Writer.TryComplete();
                                 }))
                    {
                        var breakFromLoop = false;
                        do
                        {
                            // Queued commands are drained without waiting; the outer loop waits
                            // only once the queue is empty.
                            while (connection.Commands.Reader.TryRead(out var cmd))
                            {
                                if (cmd == null)
                                {
                                    throw new GrpcException("Got null as command.", "");
                                }

                                // make sure that no multithreaded issues arise when sending multiple commands
                                // to one connection
                                var thisMessageId = Interlocked.Increment(ref _messageId);

                                // The id is set on the command before it is sent, so the client
                                // can echo it back with its result.
                                cmd.MessageId = thisMessageId;
                                // Adding the entry before WriteAsync lets a result that arrives
                                // right after the write find its command.
                                if (!_responses.TryAdd(thisMessageId, cmd))
                                {
                                    throw new GrpcException(
                                        $"Duplicate message id {thisMessageId} detected. This is fatal.", "");
                                }

                                try
                                {
                                    // Each write is awaited before the next one starts, so
                                    // commands go out one at a time on the stream.
                                    await responseStream.WriteAsync(cmd).ConfigureAwait(false);
                                }
                                catch
                                {
                                    // this might end up in an exception later; but complete anything.
                                    cmd.Results.Writer.TryComplete();

                                    // The flag also stops the outer do-while, since break leaves
                                    // only the inner loop.
                                    breakFromLoop = true;
                                    break;
                                }

                                // after we've issued what might be the last command, we can quit.
                                // anything else later would violate the protocol. don't do that!
                                if ((cmd.CloseConnection != null) && cmd.CloseConnection.Shutdown)
                                {
                                    breakFromLoop = true;
                                    break;
                                }
                            }
                        } while (!breakFromLoop && await connection.Commands.Reader.WaitToReadAsync(_cancellationToken).ConfigureAwait(false));
                    }
                }
                _logger.Trace("initiatecommunication end");
            }
            catch (Exception e)
            {
                // The exception is rethrown after logging, so gRPC reports the call as failed.
                _logger.Error(e, "Exception while communicating with jet-proxy-client.");

                throw;
            }
        }
    }
}
