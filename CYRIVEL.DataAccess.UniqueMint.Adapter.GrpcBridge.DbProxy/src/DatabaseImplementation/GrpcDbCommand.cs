/*
 * Implements an ADO.NET command whose text, type, timeout and parameters all live in one
 * RemoteDbCommand message that is sent over the owning GrpcDbConnection. Each Execute method wraps
 * that message in a ServerToClient request, passes it to GrpcDbConnection.ExecuteCommand and
 * blocks until the first CallResult arrives. For readers, that first result holds a serialized
 * schema table. Later results are pumped into a GrpcDataReader by a background thread until the
 * results channel ends, the connection is cancelled or an error occurs. The command must be bound
 * to a GrpcDbConnection before any Execute call.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Threading;
using System.Threading.Channels;
using CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base;
using CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy.DatabaseImplementation
{

    [DesignerCategory("")]
    public class GrpcDbCommand : DbCommand
    {
        /// <summary>
        /// This one message is shared with the parameter collection, so parameters added through
        /// Parameters are already inside the request when it is sent.
        /// </summary>
        private readonly RemoteDbCommand _remoteDbCommand = new RemoteDbCommand();
        private readonly GrpcDbParameterCollection _dbParameterCollection;
        /// <summary>
        /// Replaced on every ExecuteDbDataReader call; the reading thread keeps its own reference.
        /// </summary>
        private GrpcDataReader _dataReader;

        public RemoteDbCommand RemoteDbCommand { get => _remoteDbCommand; }

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public GrpcDbCommand()
        {
            // The value goes through int because the two CommandType enums are distinct types, so
            // the mapping depends on both enums using the same numeric values.
            _remoteDbCommand.CommandType = (CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CommandType)(int)System.Data.CommandType.Text;
            _remoteDbCommand.CommandTimeout = 120;
            _dbParameterCollection = new GrpcDbParameterCollection(_remoteDbCommand);
        }

        public override void Prepare()
        {
            throw new NotImplementedException();
        }

        public override string CommandText { get => _remoteDbCommand.CommandText;
            set => _remoteDbCommand.CommandText = value; }
        public override sealed int CommandTimeout { get => _remoteDbCommand.CommandTimeout;
            set => _remoteDbCommand.CommandTimeout = value; }
        public override sealed System.Data.CommandType CommandType { get => (System.Data.CommandType)_remoteDbCommand.CommandType;
            set => _remoteDbCommand.CommandType = (CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CommandType)value; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        private GrpcDbConnection GrpcDbConnection { get; set; }
        protected override DbConnection DbConnection {
            get => GrpcDbConnection;
            set
            {
                // This is an exact type check, so a subclass of GrpcDbConnection is rejected as
                // well.
                if (value.GetType() != typeof(GrpcDbConnection))
                {
                    throw new ArgumentException("GrpcDbCommand can only be bound to GrpcDbConnection!");
                }
                GrpcDbConnection = (GrpcDbConnection) value;
            }
        }

        protected override DbParameterCollection DbParameterCollection => _dbParameterCollection;

        protected override DbTransaction DbTransaction
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public override bool DesignTimeVisible { get; set; }
        public override void Cancel()
        {
            throw new NotImplementedException();
        }

        protected override DbParameter CreateDbParameter()
        {
            return new GrpcDbParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            _dataReader = new GrpcDataReader();
            _dataReader.TimeOutMs = 120000;

            var grpcCommand = ServerToClient.WithBoundedResultsChannel();
            grpcCommand.ExecuteReader = new ExecuteReader
            {
                DbCommand = _remoteDbCommand

            };
            // Blocks until the first CallResult arrives. Its BinaryValue is the serialized schema
            // table, and any later results on grpcCommand.Results are rows that AsyncReadTableTask
            // handles.
            var openCall = GrpcDbConnection.ExecuteCommand(grpcCommand);
            using var streamRead = new MemoryStream(openCall.Data.BinaryValue.ToByteArray());
            _dataReader.SchemaTable = DataTableSerializer.Deserialize(streamRead);

            // Started only after the schema is set, so the reader has its columns before any rows
            // arrive. The method returns without waiting for rows.
            AsyncReadTableTask(grpcCommand.Results);

            return _dataReader;
        }

        public override int ExecuteNonQuery()
        {
            var eventStreamDownload = ServerToClient.WithUnboundedResultsChannel();
            eventStreamDownload.ExecuteNonQuery = new ExecuteNonQuery()
            {
                DbCommand = _remoteDbCommand
            };
            var executionResult = GrpcDbConnection.ExecuteCommand(eventStreamDownload);
            // A reply without Data yields -1, the usual ADO.NET value when no row count applies.
            if (executionResult.Data == null)
            {
                return -1;
            }

            return executionResult.Data.IntValue;
        }

        public override object ExecuteScalar()
        {
            var executeScalar = ServerToClient.WithUnboundedResultsChannel();
            executeScalar.ExecuteScalar = new ExecuteScalar()
            {
                DbCommand = _remoteDbCommand
            };
            // Returns the reply's Data.Value as is, with no conversion.
            return GrpcDbConnection.ExecuteCommand(executeScalar).Data.Value;
        }

        /// <summary>
        /// Runs on a dedicated thread rather than the thread pool. CompleteAdding in finally always
        /// ends the reader's stream, whether the channel finished, the connection was cancelled or
        /// an error occurred, so readers never wait forever; a cancellation or an error is handed
        /// to the reader, which throws it instead of reporting the end of the rows.
        /// </summary>
        private void AsyncReadTableTask(Channel<CallResult> results)
        {
            // Local copy: if this command runs another reader, _dataReader is replaced, but this
            // thread keeps feeding the reader it was started for.
            var dataReader = _dataReader;
            // The lambda is async void. The new thread runs it only until the first await that
            // suspends, after which it continues on thread-pool threads, so Priority affects only
            // that first stretch.
            new Thread(async () =>
            {
                Exception readError = null;
                try
                {
                    // WaitToReadAsync returns false once the channel is completed and empty, which
                    // ends the loop normally. Cancelling the connection's token throws here, and
                    // the exception is handed to the reader below.
                    while (await results.Reader.WaitToReadAsync(GrpcDbConnection.CancellationToken))
                    {
                        // Drains every result already buffered before awaiting again.
                        while (results.Reader.TryRead(out var result))
                        {
                            dataReader.RecordsReceivedMessage(result, GrpcDbConnection.CancellationToken);
                        } 
                    }
                }
                catch (InvalidOperationException)
                {
                    return; // when the reader does not exist anymore, but the connection thereafter gets killed
                }
                catch (Exception e)
                {
                    _logger.Debug(e, "Caught from grpc");
                    readError = e;
                }
                finally
                {
                    dataReader.CompleteAdding(readError);
                }
            })
            { Priority = ThreadPriority.AboveNormal }.Start();
            
        }
    }
}
