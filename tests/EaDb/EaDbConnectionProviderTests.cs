/*
 * Exercises connection-string resolution for the model reader on real files in a temporary folder.
 * The inputs are a .qea SQLite file created on the fly, and a .qeax file reached directly and
 * through a binary shortcut. They also include a server connection string given directly and
 * through a text shortcut, password masking, and inputs the provider refuses. Each test calls
 * ResolveConnectionString with a null first argument and inspects the info it returns. Dispose
 * clears the SQLite pools before deleting the folder.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Configuration;
using Xunit;

namespace Tests.EaDb
{
    public sealed class EaDbConnectionProviderTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder and files
        /// from one test never meet another.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory("eadb").FullName;

        public void Dispose()
        {
            // Pooled SQLite connections can keep a file open, so the pools are cleared first to
            // let the recursive delete remove the model files.
            SQLiteConnection.ClearAllPools();
            Directory.Delete(_dir, true);
        }

        /// <summary>A .qea model of its own: the root package and its t_object row, as EA stores them.</summary>
        private string CreateQea(string name)
        {
            var path = Path.Combine(_dir, name);
            using (var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = path }.ConnectionString))
            {
                connection.Open();
                using var command = connection.CreateCommand();
                // A minimal schema: t_package holds a root package with Parent_ID 0, and t_object
                // holds a Package row with the same ea_guid.
                command.CommandText =
                    "CREATE TABLE t_package (Package_ID INTEGER PRIMARY KEY, Name TEXT, Parent_ID INTEGER, Notes TEXT, ea_guid TEXT, CodePath TEXT, " +
                    "Namespace TEXT, PackageFlags TEXT, TPos INTEGER, IsControlled INTEGER, XMLPath TEXT);" +
                    "CREATE TABLE t_object (Object_ID INTEGER PRIMARY KEY, Object_Type TEXT, Name TEXT, Package_ID INTEGER, ParentID INTEGER, PDATA1 TEXT, ea_guid TEXT);" +
                    "INSERT INTO t_package VALUES (1, 'Model', 0, '', '{11111111-0000-0000-0000-000000000001}', '', '', '', 0, 0, '');" +
                    "INSERT INTO t_object VALUES (1, 'Package', 'Model', 0, 0, '1', '{11111111-0000-0000-0000-000000000001}');";
                command.ExecuteNonQuery();
            }
            return path;
        }

        [Fact]
        public void LoadModelOpensAQeaFileAndTheReaderStopsAtTheHiddenDriverNames()
        {
            var path = CreateQea("model.qea");

            // A path ending in .qea resolves to a file-based SQLite connection, which
            // OpenNewDbConnection then opens from the returned info.
            var info = EaDbConnectionProvider.ResolveConnectionString(null, path);
            using var connection = EaDbConnectionProvider.OpenNewDbConnection(info);

            Assert.True(info.Result.IsValid);
            Assert.Equal(EaFileType.Qea, info.EaFileType);
            Assert.IsType<SQLiteConnection>(connection);
            using (var command = connection.CreateCommand())
            {
                // Reading the root package's name back proves the connection points at the created
                // file and not at an empty database.
                command.CommandText = "SELECT Name FROM t_package WHERE Parent_ID = 0";
                Assert.Equal("Model", command.ExecuteScalar());
            }

            // SqlFactoryProvider.InitializeFactory tests the connection's type name against a string of the hidden
            // table (StringDecoder 493) before it reaches the SQLite branch; its bytes are not in the repository.
            var stop = Assert.Throws<NullReferenceException>(() => new EaDbWholeModelReader(info.ProviderName, connection));
            Assert.Contains("SqlFactoryProvider.InitializeFactory", stop.StackTrace);
        }

        [Fact]
        public void FileAndShortcutFormsResolveToTheirModelFile()
        {
            var qeax = CreateQea("model.qeax");
            var shortcut = Path.Combine(_dir, "shortcut.qea");
            // The shortcut is a 16-byte header holding the marker bytes and then zeros, followed
            // by the target file name and a CRLF.
            var header = new byte[0x10];
            Encoding.ASCII.GetBytes("Qsh13").CopyTo(header, 0);
            // A target named relative to the shortcut is looked for beside it.
            File.WriteAllBytes(shortcut, [.. header, .. Encoding.ASCII.GetBytes("model.qeax\r\n")]);

            var file = EaDbConnectionProvider.ResolveConnectionString(null, qeax);
            var viaShortcut = EaDbConnectionProvider.ResolveConnectionString(null, shortcut);

            Assert.True(file.Result.IsValid);
            Assert.Equal(EaFileType.Qeax, file.EaFileType);
            Assert.True(file.IsFile);
            Assert.False(file.IsShortcut);
            Assert.True(viaShortcut.Result.IsValid);
            Assert.True(viaShortcut.IsShortcut);
            // The shortcut's target is resolved to a full path and yields the same connection
            // string as opening the .qeax directly.
            Assert.Equal(Path.GetFullPath(qeax), viaShortcut.FilePath);
            Assert.Equal(file.ConnectionString, viaShortcut.ConnectionString);
        }

        [Fact]
        public void DbmsFormsGiveAMySqlConnectionStringAndTheLogShowsNoPassword()
        {
            // A server form: a name, the " --- " separator, DBType, and a Connect part of
            // key=value pairs whose Server, Port, Database, UID and PWD are carried into a
            // MySqlConnector connection string.
            const string dbms = "ea --- DBType=0;Connect=Provider=MSDASQL.1;Persist Security Info=False;Server=db.local;Port=3307;Database=eadb;UID=ea;PWD=s3cret;";
            var shortcut = Path.Combine(_dir, "server.eap");
            // The text shortcut holds the same string after an EAConnectString: prefix and must
            // resolve to an identical connection string.
            File.WriteAllText(shortcut, "EAConnectString:" + dbms);

            var direct = EaDbConnectionProvider.ResolveConnectionString(null, dbms);
            var viaShortcut = EaDbConnectionProvider.ResolveConnectionString(null, shortcut);

            Assert.True(direct.Result.IsValid);
            Assert.True(direct.IsDatabase);
            Assert.Equal("MySqlConnector", direct.ProviderName);
            // Parsing with MySqlConnector's own builder checks each value, including the port as
            // an unsigned number, instead of the string's exact layout.
            var mySql = new MySqlConnector.MySqlConnectionStringBuilder(direct.ConnectionString);
            Assert.Equal(("db.local", 3307u, "eadb", "ea", "s3cret"), (mySql.Server, mySql.Port, mySql.Database, mySql.UserID, mySql.Password));
            Assert.True(viaShortcut.IsShortcut);
            Assert.Equal(direct.ConnectionString, viaShortcut.ConnectionString);
            // The sanitized copy of the connection string must not contain the password.
            Assert.DoesNotContain("s3cret", direct.Result.ConnectionStringSanitized);
        }

        [Fact]
        public void SanitizeMasksEveryPasswordAndKeepsNull()
        {
            // Null is returned as null, not turned into an empty string.
            Assert.Null(EaDbConnectionProvider.SanitizeConnectionString(null));
            // Both the Pwd and Password keys are masked with five asterisks, whatever the spacing
            // around the equals sign. The quoted value containing a semicolon is masked as a
            // whole, and the other pairs keep their form.
            Assert.Equal("Server=x;Pwd=*****;User=a;Password = *****",
                EaDbConnectionProvider.SanitizeConnectionString("Server=x;Pwd=abc;User=a;Password = 'p;q'"));
            // Inside JSON text, the PWD of the nested Connect part is masked too, while the quotes
            // and braces around it stay as they were.
            Assert.Equal("{ \"connectionString\": \"e --- DBType=0;Connect=UID=u;PWD=*****\" }",
                EaDbConnectionProvider.SanitizeConnectionString("{ \"connectionString\": \"e --- DBType=0;Connect=UID=u;PWD=top\" }"));
        }

        [Fact]
        public void RefusedFormsStopAtTheHiddenMessageOfInvalidConnectionException()
        {
            var eap = Path.Combine(_dir, "model.eap");
            // An .eap file of 64 zero bytes, so it is not a text shortcut with a connection
            // string.
            File.WriteAllBytes(eap, new byte[64]);

            // .eap without the JET helper, a missing file and a cloud connection are refused with
            // InvalidConnectionException, whose message is a string of the hidden table.
            foreach (var refused in new[] { eap, Path.Combine(_dir, "missing.qea"), "cloud --- DBType=0;Connect=Cloud=protocol:http,address:h,port:80;Data Source=m;" })
            {
                var stop = Assert.Throws<NullReferenceException>(() => EaDbConnectionProvider.ResolveConnectionString(null, refused));
                Assert.Contains("InvalidConnectionException", stop.StackTrace);
            }
        }
    }
}
