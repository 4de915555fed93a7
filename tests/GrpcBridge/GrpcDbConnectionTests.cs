/*
 * Runs GrpcDbConnection against the GrpcBridgeServer singleton, with the test acting as the remote
 * helper. Connect registers a connection under a fresh GUID, opens a gRPC client on the server's
 * bound port and answers each streamed message with a handler the test supplies. Answers go back
 * through Report on a separate client stream, tagged with the id of the message they answer. The
 * tests cover non-query commands with typed parameters, readers fed a schema and then rows, and
 * helper errors raised as GrpcException. They also cover the wait and timeout rules of
 * GrpcDataReader.
 */
using System;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services;
using CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy;
using CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;
using Google.Protobuf;
using Grpc.Core;
using Xunit;

namespace Tests.GrpcBridge
{
    /// <summary>
    /// Drives GrpcDbConnection through the real GrpcBridgeServer; the test plays the JET helper as a
    /// gRPC client over loopback (the helper itself is a Windows program).
    /// </summary>
    public class GrpcDbConnectionTests
    {
        private static GrpcDbConnection Connect(Func<ServerToClient, GrpcBridgeService.GrpcBridgeServiceClient, Task> answer)
        {
            // A fresh GUID per connection keeps the registrations of different tests apart on the
            // shared singleton server.
            var guid = Guid.NewGuid().ToString();
            var connection = new GrpcDbConnection(guid) { ConnectionString = "Data Source=test.eap" };
            GrpcBridgeServer.Instance.RegisterConnection(guid, connection);
            // The client connects to the port the running server instance actually bound.
            var client = new GrpcBridgeService.GrpcBridgeServiceClient(
                new Channel("127.0.0.1", GrpcBridgeServer.Instance.BoundPort, ChannelCredentials.Insecure));
            // The receive loop runs on a background task until the server's stream ends, and
            // Connect returns the connection at once, before any message arrives.
            Task.Run(async () =>
            {
                using var call = client.InitiateCommunication(new InitiateMessage { ConnectionId = guid });
                while (await call.ResponseStream.MoveNext())
                {
                    await answer(call.ResponseStream.Current, client);
                }
            });
            return connection;
        }

        /// <summary>
        /// Every result carries the MessageId of the message it answers; completing the request
        /// stream and awaiting the call then closes this exchange.
        /// </summary>
        private static async Task Report(GrpcBridgeService.GrpcBridgeServiceClient client, long id, params CallResult[] results)
        {
            using var stream = client.ReportResultsStream();
            foreach (var result in results)
            {
                await stream.RequestStream.WriteAsync(new ClientToServer { MessageId = id, CallResult = result });
            }
            await stream.RequestStream.CompleteAsync();
            await stream;
        }

        /// <summary>
        /// The first result for a reader: a DataTable whose rows are the column names, written as
        /// XML with its schema and sent as binary data.
        /// </summary>
        private static CallResult Schema()
        {
            var schema = new DataTable("schema");
            schema.Columns.Add("ColumnName");
            schema.Rows.Add("Name");
            schema.Rows.Add("Object_ID");
            using var xml = new MemoryStream();
            schema.WriteXml(xml, XmlWriteMode.WriteSchema);
            return new CallResult { Data = new DataPoint { BinaryValue = ByteString.CopyFrom(xml.ToArray()) } };
        }

        /// <summary>
        /// One row whose columns follow the schema order: a string for Name, then an integer for
        /// Object_ID.
        /// </summary>
        private static CallResult Rows()
        {
            var row = new CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataRow();
            row.Columns.Add(new DataPoint { StringValue = "Class1" });
            row.Columns.Add(new DataPoint { IntValue = 7 });
            var rows = new CallResult();
            rows.Rows.Add(row);
            return rows;
        }

        [Fact]
        public void CommandsAndParametersCrossTheBridge()
        {
            RemoteDbCommand seen = null;
            var connection = Connect((command, client) =>
            {
                // Every message that is not a reader request, the open message included, gets a
                // result with the integer 3. seen keeps the last ExecuteNonQuery command and is
                // not cleared by messages without one.
                if (command.ExecuteReader == null)
                {
                    seen = command.ExecuteNonQuery?.DbCommand ?? seen;
                    return Report(client, command.MessageId, new CallResult { Data = new DataPoint { IntValue = 3 } });
                }
                // A reader request is answered with the schema followed by a single row.
                return Report(client, command.MessageId, Schema(), Rows());
            });
            connection.Open();
            Assert.Equal(ConnectionState.Open, connection.State);

            var update = connection.CreateCommand();
            update.CommandText = "UPDATE t_object SET Name=? WHERE Object_ID=?";
            var name = update.CreateParameter();
            name.Value = "Class1";
            var id = update.CreateParameter();
            // The Int64 parameter is expected to arrive as GrpcDataType.Integer, with its value 7
            // unchanged.
            id.DbType = DbType.Int64;
            id.Value = 7;
            update.Parameters.Add(name);
            update.Parameters.Add(id);
            // The 3 is the IntValue of the helper's reply.
            Assert.Equal(3, update.ExecuteNonQuery());
            Assert.Equal(GrpcDataType.Integer, seen.Parameters[1].DataType);
            Assert.Equal(7, seen.Parameters[1].Value);
            Assert.Equal("Class1", seen.Parameters[0].Value);

            var select = connection.CreateCommand();
            select.CommandText = "SELECT Name, Object_ID FROM t_object";
            using var reader = select.ExecuteReader();
            Assert.True(reader.Read());
            // The lower-case "name" finds the column Name, so the reader matches column names
            // without regard to case.
            Assert.Equal("Class1", reader["name"]);
            Assert.Equal(7, reader[reader.GetOrdinal("Object_ID")]);
            // Only one row was sent and the stream was completed, so the second Read returns
            // false.
            Assert.False(reader.Read());
            connection.SignalCompletion();
        }

        [Fact]
        public void HelperErrorIsThrownWithItsMessage()
        {
            var connection = Connect((command, client) => Report(client, command.MessageId,
                command.OpenConnection != null ? new CallResult() : new CallResult { IsError = true, ErrorMessage = "Field too small" }));
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = "INSERT INTO t_object (Name) VALUES ('x')";
            // The error result is raised as a GrpcException whose message contains the helper's
            // text.
            var error = Assert.Throws<GrpcException>(() => command.ExecuteNonQuery());
            Assert.Contains("Field too small", error.Message);
            connection.SignalCompletion();
        }

        [Fact]
        public void ReadEndsOnlyWhenAllRowsArrived()
        {
            // An error after the first rows is thrown once those rows are read, not taken as the end.
            var connection = Connect((command, client) => command.ExecuteReader == null
                ? Report(client, command.MessageId, new CallResult())
                : Report(client, command.MessageId, Schema(), Rows(), new CallResult { IsError = true, ErrorMessage = "Disk I/O error" }));
            connection.Open();
            var select = connection.CreateCommand();
            select.CommandText = "SELECT Name, Object_ID FROM t_object";
            using (var reader = select.ExecuteReader())
            {
                Assert.True(reader.Read());
                // The first Read returns the row sent before the error; the next one throws that
                // error instead of reporting the end of the rows.
                Assert.Contains("Disk I/O error", Assert.Throws<GrpcException>(() => reader.Read()).Message);
            }
            connection.SignalCompletion();

            // With the default TimeOutMs of 0 Read waits for rows that come later.
            var late = new GrpcDataReader();
            Task.Run(async () =>
            {
                await Task.Delay(200);
                late.RecordsReceivedMessage(Rows(), default);
                late.CompleteAdding();
            });
            // The first Read blocks until the delayed row arrives, and after CompleteAdding the
            // second Read returns false.
            Assert.True(late.Read());
            Assert.False(late.Read());

            // Rows that do not come within TimeOutMs are a timeout, not the end of the rows.
            Assert.Throws<TimeoutException>(() => new GrpcDataReader { TimeOutMs = 50 }.Read());
        }
    }
}
