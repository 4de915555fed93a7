/*
 * Runs the back end and a seeded tracker server as separate dotnet processes and talks to the back
 * end over gRPC. The fixture starts the server on a free port and reads its URL from its first
 * output line, then starts the back end and reads its port the same way. A class fixture shares
 * both processes and one channel among all tests of the class. Tests send relay requests built
 * with the request types' New factories and check each response's Exception and Data. Dispose
 * closes the channel, stops the back end with a line on its input, and kills the server.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Components.CodeBeamer.OpenApi.Model;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc;
using Grpc.Core;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Backend
{
    /// <summary>
    /// The back end and the codebeamer stand-in (stubs/Codebeamer with its seed.json), each started once as a
    /// process the way the add-in and the README start them.
    /// </summary>
    public sealed class BackendFixture : IDisposable
    {
        /// <summary>
        /// The test's own build output folder. Its parent's name and its own name give the
        /// configuration and framework folders used to find the other projects.
        /// </summary>
        private static readonly DirectoryInfo Output = new DirectoryInfo(AppContext.BaseDirectory);
        private static readonly string Root = FindRoot();
        private readonly Process _stub;
        private readonly Process _backend;
        private readonly Channel _channel;

        public string ServerUrl { get; }
        public RelayService.RelayServiceClient Client { get; }

        public BackendFixture()
        {
            var stubDir = OutputDir("stubs/Codebeamer");
            // Port 0 lets the system pick a free port; the server writes the URL it bound as its
            // first output line.
            _stub = Start(Path.Combine(stubDir, "Codebeamer.Stub.dll"), "--urls", "http://127.0.0.1:0", "--seed", Path.Combine(stubDir, "seed.json"));
            ServerUrl = FirstLine(_stub);
            // The back end's port, which the shared channel connects to.
            _backend = StartBackend(out var port);
            _channel = new Channel("127.0.0.1", port, ChannelCredentials.Insecure);
            Client = new RelayService.RelayServiceClient(_channel);
        }

        /// <summary>Starts the back end with the arguments the add-in passes (RemoteControl.HostRun).</summary>
        public static Process StartBackend(out int port)
        {
            var backend = Start(Path.Combine(OutputDir("CYRIVEL.Apps.Codebeamer.EaAddin.Backend"), "LemonTree.Connect.Codebeamer.EaAddin.Backend.dll"),
                "--host", "127.0.0.1", "--extendedLogging", "false");
            // The first line is the bare port number; int.Parse throws if the back end writes
            // anything else first.
            port = int.Parse(FirstLine(backend));
            return backend;
        }

        public static Process Start(string dll, params string[] args)
        {
            // Standard input is redirected because a line written there stops the back end.
            // Standard output is redirected because its first line carries the URL or the port.
            var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
            // ArgumentList passes each argument as it is, so paths with spaces need no quoting.
            info.ArgumentList.Add(dll);
            args.ToList().ForEach(info.ArgumentList.Add);
            return Process.Start(info);
        }

        public static string FirstLine(Process process)
        {
            // Read asynchronously, so the wait is bounded at 60 seconds instead of blocking on a
            // process that never writes.
            var line = process.StandardOutput.ReadLineAsync();
            Assert.True(line.Wait(TimeSpan.FromSeconds(60)), "no first line from " + process.StartInfo.ArgumentList[0]);
            return line.Result;
        }

        private static string FindRoot()
        {
            // Walks up from the output folder to the first folder that holds the back end project,
            // taken as the repository root.
            var dir = Output;
            while (!Directory.Exists(Path.Combine(dir.FullName, "CYRIVEL.Apps.Codebeamer.EaAddin.Backend")))
            {
                dir = dir.Parent;
            }
            return dir.FullName;
        }

        /// <summary>The build output of a project of this repository, in the configuration of the tests.</summary>
        private static string OutputDir(string project) => Path.Combine(Root, project, "bin", Output.Parent.Name, Output.Name);

        public void Dispose()
        {
            // The channel closes first, then an empty line on standard input asks the back end to
            // exit, with a kill after 10 seconds. The server has no such stop, so it is killed
            // outright.
            _channel.ShutdownAsync().Wait();
            _backend.StandardInput.WriteLine();
            if (!_backend.WaitForExit(10000)) _backend.Kill();
            _stub.Kill();
            _stub.WaitForExit();
        }
    }

    /// <summary>
    /// Shares one fixture, so every test here talks to the same back end and server, and any state
    /// one test leaves in the back end is seen by the next.
    /// </summary>
    public class BackendTests : IClassFixture<BackendFixture>
    {
        private readonly BackendFixture _fixture;
        private RelayService.RelayServiceClient Client => _fixture.Client;

        public BackendTests(BackendFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>As the add-in's ToConnectionInfo builds it: the server URL plus /api/v3/, user and password.</summary>
        private CodebeamerConnectionInfo Connection() => new CodebeamerConnectionInfo
        {
            Url = _fixture.ServerUrl + "/api/v3/",
            Credentials = new CodebeamerCredentials { Username = "alice", Password = "alice-pw" },
            AccessToken = "",
            UseOpenIdConnect = false
        };

        [Fact]
        public async System.Threading.Tasks.Task StartsWithTheAddinsArgumentsAnswersAndStopsOnALine()
        {
            // A back end of its own, so stopping it here does not end the shared one.
            var backend = BackendFixture.StartBackend(out var port);
            var channel = new Channel("127.0.0.1", port, ChannelCredentials.Insecure);
            var ping = RequestPing.New("");

            var response = new RelayService.RelayServiceClient(channel).Ping(ping);
            await channel.ShutdownAsync();
            backend.StandardInput.WriteLine();

            // The reply echoes the request id, and its message holds the back end's dll name
            // followed by " --- ".
            Assert.Equal(ping.ReqId, response.ReqId);
            Assert.Contains("LemonTree.Connect.Codebeamer.EaAddin.Backend.dll --- ", response.MessageAndTimeStamp);
            Assert.True(backend.WaitForExit(10000));
            Assert.Equal(0, backend.ExitCode);

            // Without a host there is nothing to bind: the process ends with WrongArguments.
            var noHost = BackendFixture.Start(backend.StartInfo.ArgumentList[0]);
            Assert.True(noHost.WaitForExit(10000));
            Assert.Equal(1, noHost.ExitCode);
        }

        [Fact]
        public void ValidateCredentialsTellsTheAddinWhatFailed()
        {
            // A local helper, so the four cases differ only in URL, user and password.
            ResponseValidateCredentials Validate(string url, string user, string password) =>
                Client.ValidateCredentials(RequestValidateCredentials.New(url, user, password));
            var apiUrl = _fixture.ServerUrl + "/api/v3/";

            var ok = Validate(apiUrl, "alice", "alice-pw");
            var wrongPassword = Validate(apiUrl, "alice", "wrong");
            var inactive = Validate(apiUrl, "bob", "bob-pw");
            // The right user on a path with no API under it, which separates a bad URL from bad
            // credentials.
            var wrongUrl = Validate(_fixture.ServerUrl + "/nothing/api/v3/", "alice", "alice-pw");

            Assert.True(ok.LoginOk);
            Assert.Equal("", ok.Exception);
            Assert.False(wrongPassword.LoginOk);
            Assert.Equal("Wrong username or password", wrongPassword.Exception);
            Assert.False(inactive.LoginOk);
            // This account is refused with the bare text -1 rather than a message, unlike the
            // other two failures.
            Assert.Equal("-1", inactive.Exception);
            Assert.False(wrongUrl.LoginOk);
            Assert.Equal("Wrong url", wrongUrl.Exception);
        }

        [Fact]
        public void GetCodebeamerProjectsListsTheServersProjects()
        {
            var response = Client.GetCodebeamerProjects(RequestCodebeamerProjects.New(Connection()));

            Assert.Equal("", response.Exception);
            // Data carries JSON that deserializes into the project list; the ids and names are
            // those of the server's seed file.
            var projects = response.Data.Deserialize<List<ProjectInfo>>();
            Assert.Equal(new[] { "1 Demo Project", "2 Empty Project" }, projects.Select(p => p.ID + " " + p.Name));
        }

        [Fact]
        public void GetCodebeamerTrackersListsAProjectsTrackersOrTellsWhyNot()
        {
            var response = Client.GetCodebeamerTrackers(RequestCodebeamerTrackers.New(1, Connection()));
            // Project 99 is not in the seed, so this call fails.
            var unknownProject = Client.GetCodebeamerTrackers(RequestCodebeamerTrackers.New(99, Connection()));

            Assert.Equal("", response.Exception);
            var trackers = response.Data.Deserialize<List<TrackerInfo>>();
            Assert.Equal(new[] { "11 System Requirements", "12 Test Cases" }, trackers.Select(t => t.ID + " " + t.Name));
            Assert.StartsWith("Error calling GetTrackers: ", unknownProject.Exception);
            // A failed call leaves Data empty as well as filling Exception.
            Assert.True(unknownProject.Data.IsEmpty);
        }

        /// <summary>The back end logs each request; an OpenID Connect access token in it stays out of the log.</summary>
        [Fact]
        public void RequestsAreLoggedWithoutTheAccessToken()
        {
            var connection = Connection();
            // A fresh random token, so finding it anywhere in the log could only come from this
            // request.
            connection.AccessToken = Guid.NewGuid().ToString("N");
            var request = RequestCodebeamerTrackers.New(99, connection);

            // The failing request makes the back end write its held-back debug lines, the request among them.
            Assert.NotEmpty(Client.GetCodebeamerTrackers(request).Exception);

            // The back end's log file under the user's roaming application data folder.
            var log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelteBex", "LemonTree.Connect.codebeamer", "logs", "Backend.log");
            // ReadWrite sharing lets the test open the file while the back end still has it open
            // for writing.
            using var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            // Single requires exactly one log line with this request's id, the logged request
            // itself.
            var requestLine = reader.ReadToEnd().Split('\n').Single(l => l.Contains(request.ReqId));
            Assert.DoesNotContain(connection.AccessToken, requestLine);
        }

        [Fact]
        public void GetCodebeamerFieldDefinitionsGivesTheSchemaTheAddinReads()
        {
            var response = Client.GetCodebeamerFieldDefinitions(RequestCodebeamerFieldDefinitions.New(11, Connection()));

            Assert.Equal("", response.Exception);
            // Data holds a JSON string, and that string is itself the JSON list of field
            // definitions the add-in parses next.
            var tracker = new TrackerInfo { ID = 11, FieldDefinitionString = response.Data.Deserialize<string>() };
            var fields = JsonConvert.DeserializeObject<List<AbstractField>>(tracker.FieldDefinitionString);
            // No two fields share a name.
            Assert.Empty(tracker.GetDuplicatesByName());
            // The Priority choice field keeps its options in the server's order.
            Assert.Equal(new[] { "High", "Normal", "Low" }, fields.OfType<OptionChoiceField>().Single(f => f.Name == "Priority").Options.Select(o => o.Name));
            Assert.IsType<WikiTextField>(fields.Single(f => f.Name == "Description"));
        }

        [Fact]
        public void UpdateAccessTokenAnswersBeforeATrackerIsLoaded()
        {
            var request = RequestUpdateAccessToken.New("alice-token");

            // No tracker is needed: the update answers with the request's id and no exception.
            var response = Client.UpdateAccessToken(request);

            Assert.Equal(request.ReqId, response.ReqId);
            Assert.Equal("", response.Exception);
        }

        /// <summary>
        /// The model jobs in the order the handlers check them: nothing loaded, then an EA model of its own that stops at
        /// the hidden strings, then the tracker, then closing. One back end holds this state, so it is one test. (A tracker
        /// id that is not a number is refused only after a loaded EA model, past the hidden strings.)
        /// </summary>
        [Fact]
        public void ModelJobsRefuseWhatIsNotLoaded()
        {
            // A sync before any model is loaded must fail.
            var syncBeforeLoad = Client.SyncToEA(RequestSyncToEa.New("{00000000-0000-0000-0000-000000000001}"));
            var tracker = Connection();
            tracker.TrackerId = "11";
            // The mapping package GUID is the one carried by the .qea file's root package.
            tracker.MappingPackageGuid = "{00000000-0000-0000-0000-000000000001}";

            var model = CreateQea();

            // The EA model loads through the connection provider until the reader needs a hidden string.
            var eaLoad = Client.LoadModel(RequestConnectivity.New(model, true));
            // Sent after the EA load failed, so the tracker is refused with a single message
            // naming what must be loaded first.
            var trackerLoad = Client.LoadModel(RequestConnectivity.New(tracker));
            // Closing as the add-in does it (CodeBeamerConnector.CloseConnections): the tracker, then the EA model.
            var closeTracker = Client.CloseModel(RequestConnectivity.New(tracker.Url, false));
            // Closing the EA model reports complete even though its load did not complete, while
            // closing the tracker does not.
            var closeEa = Client.CloseModel(RequestConnectivity.New(model, true));

            Assert.False(syncBeforeLoad.IsComplete);
            Assert.NotEmpty(syncBeforeLoad.Exception);
            Assert.False(eaLoad.IsComplete);
            Assert.NotEmpty(eaLoad.Exception);
            Assert.False(trackerLoad.IsComplete);
            Assert.Equal("UniqueMint must be loaded first!", trackerLoad.Exception.Single());
            Assert.False(closeTracker.IsComplete);
            Assert.True(closeEa.IsComplete);
            // Removes the model's temporary folder together with the file in it.
            Directory.Delete(Path.GetDirectoryName(model), true);
        }

        /// <summary>A .qea model of its own (EA's SQLite file): the root package.</summary>
        private static string CreateQea()
        {
            // A fresh temporary folder whose name starts with "backend", so runs never share a
            // model file.
            var path = Path.Combine(Directory.CreateTempSubdirectory("backend").FullName, "model.qea");
            using var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = path }.ConnectionString);
            connection.Open();
            using var command = connection.CreateCommand();
            // One root package, with Parent_ID 0 and the GUID the tracker connection maps to; the
            // file has no other tables.
            command.CommandText = "CREATE TABLE t_package (Package_ID INTEGER PRIMARY KEY, Name TEXT, Parent_ID INTEGER, ea_guid TEXT);" +
                                  "INSERT INTO t_package VALUES (1, 'Model', 0, '{00000000-0000-0000-0000-000000000001}');";
            command.ExecuteNonQuery();
            return path;
        }
    }
}
