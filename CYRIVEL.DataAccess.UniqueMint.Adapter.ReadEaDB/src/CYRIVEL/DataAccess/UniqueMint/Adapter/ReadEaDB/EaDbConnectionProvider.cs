/*
 * Turns the connection text EA supplies into a ConnectionInfo, then opens a provider connection
 * from that info. ResolveConnectionString trims the text and passes it to Resolve. Resolve sends
 * DBMS texts to ResolveDbms, rejects http(s) addresses, and passes everything else to ResolveFile,
 * which follows shortcut files before it settles on a file type. Each step writes to the same
 * ConnectionInfo (ProviderName, ConnectionString, the Is* flags, FilePath, EaFileType), and every
 * failure is caught into Result.Error rather than thrown. OpenNewDbConnection must run afterwards
 * on that info: it rethrows the stored error for an invalid info, and otherwise picks the
 * connection class from EaFileType or ProviderName.
 */
using System;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Configuration;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using MySqlConnector;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB
{
    /// <summary>
    /// Turns the connection string EA hands out into a provider connection string and opens it. EA's forms: a model
    /// file (.qea/.qeax SQLite, .eap/.eapx JET), a shortcut file (signature "Qsh13", the target path from offset 0x10,
    /// or the text "EAConnectString:" followed by a DBMS string), and a DBMS string "name --- DBType=n;Connect=...".
    /// </summary>
    public static class EaDbConnectionProvider
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private const string EA_CONNECT_STRING_PREFIX = "EAConnectString:";
        private const string DBMS_NAME_SEPARATOR = "---";
        private const string JET_EXE_SETTING = "UniqueMint.GrpcBridge.JetExe";
        private const int DBTYPE_MYSQL = 0;

        private static readonly byte[] ShortcutSignature = Encoding.ASCII.GetBytes("Qsh13");
        /// <summary>
        /// Also the number of head bytes ResolveFile reads (16), which is exactly the length of
        /// "EAConnectString:", so the whole prefix fits in the head.
        /// </summary>
        private const int SHORTCUT_PATH_OFFSET = 0x10;

        /// <summary>
        /// Group 1 is the key, group 2 the "=" with any spaces around it, group 3 the value
        /// (double-quoted, single-quoted, or unquoted up to ';', a quote or whitespace); for
        /// example "Uid=a;PWD='p;q'" becomes "Uid=a;PWD=*****", with the quotes and the quoted
        /// semicolon masked too.
        /// </summary>
        private static readonly Regex PasswordRegex =
            new Regex(@"\b(pwd|password)(\s*=\s*)(""[^""]*""|'[^']*'|[^;""'\s]*)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Masks the values of Pwd/Password keys, wherever they stand in the text (also inside Connect=). Null stays
        /// null.
        /// </summary>
        public static string SanitizeConnectionString(string connectionString)
        {
            return connectionString == null ? null : PasswordRegex.Replace(connectionString, "$1$2*****");
        }

        /// <summary>
        /// Never throws for a string it cannot use: Result.IsValid is false and Result.Error tells why.
        /// </summary>
        public static ConnectionInfo ResolveConnectionString(string provider, string eaConnectionString)
        {
            // ConnectionString starts as the raw text, so a failed resolution still carries it;
            // ProviderName is the caller's value, possibly null, which the resolvers fill only
            // through ??=.
            var info = new ConnectionInfo { ProviderName = provider, ConnectionString = eaConnectionString };
            // Sanitized from the untrimmed original before resolving, so the log at the end has a
            // masked string even when Resolve throws.
            info.Result.ConnectionStringSanitized = SanitizeConnectionString(eaConnectionString);
            try
            {
                // A null input stays null after ?.Trim, and Resolve then throws ArgumentException,
                // which the second catch wraps.
                Resolve(info, eaConnectionString?.Trim());
                info.Result.IsValid = true;
            }
            catch (InvalidConnectionException e)
            {
                // An InvalidConnectionException is kept as it stands; any other exception is
                // wrapped at the next catch together with the info.
                info.Result.Error = e;
            }
            catch (Exception e)
            {
                info.Result.Error = new InvalidConnectionException(e, info);
            }

            if (!info.Result.IsValid)
            {
                _logger.Warn(info.Result.Error, "Invalid connection: {0}", info.Result.ConnectionStringSanitized);
            }
            return info;
        }

        /// <summary>
        /// Opens a new connection for a resolved connection; an invalid one throws its Result.Error.
        /// </summary>
        public static DbConnection OpenNewDbConnection(ConnectionInfo info)
        {
            if (!info.Result.IsValid)
            {
                // An info marked invalid but carrying no Error still throws, with an
                // InvalidConnectionException that has no inner exception.
                throw info.Result.Error ?? new InvalidConnectionException(null, info);
            }

            DbConnection connection;
            // Only ResolveFile sets EaFileType; the default branch chooses the class by comparing
            // ProviderName with provider namespaces.
            switch (info.EaFileType)
            {
                case EaFileType.Qea:
                case EaFileType.Qeax:
                    connection = new SQLiteConnection(info.ConnectionString);
                    break;
                case EaFileType.Eap:
                case EaFileType.Eapx:
                    // Resolve lets a JET file through only where the helper exists; it starts the helper itself.
                    return DbConnectionFactory.CreateDbConnection(info.ConnectionString, GetJetExe());
                default:
                    // The comparisons are against "MySqlConnector" and "System.Data.Odbc"; any
                    // other ProviderName, including one the caller passed in and ??= kept, gets an
                    // OleDbConnection.
                    connection = info.ProviderName == typeof(MySqlConnection).Namespace
                        ? new MySqlConnection(info.ConnectionString)
                        : info.ProviderName == typeof(OdbcConnection).Namespace
                            ? new OdbcConnection(info.ConnectionString)
                            : new OleDbConnection(info.ConnectionString);
                    break;
            }

            try
            {
                connection.Open();
            }
            catch (Exception e)
            {
                // The connection that failed to open is disposed before the wrapped exception
                // leaves, so no half-made connection reaches the caller.
                connection.Dispose();
                throw new InvalidConnectionException(e, info);
            }
            return connection;
        }

        private static void Resolve(ConnectionInfo info, string eaConnectionString)
        {
            if (string.IsNullOrEmpty(eaConnectionString))
            {
                throw new ArgumentException("The connection string is empty.");
            }

            // This check runs first, so any text that contains "---", even a file path, is handled
            // as a DBMS connection.
            if (eaConnectionString.StartsWith(EA_CONNECT_STRING_PREFIX, StringComparison.OrdinalIgnoreCase)
                || eaConnectionString.Contains(DBMS_NAME_SEPARATOR))
            {
                ResolveDbms(info, eaConnectionString);
                return;
            }
            if (eaConnectionString.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                || eaConnectionString.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                // IsCloud is set before the throw, so the returned info records that a cloud
                // address was rejected.
                info.IsCloud = true;
                throw new NotSupportedException("Cloud connections are not supported.");
            }

            ResolveFile(info, eaConnectionString);
        }

        private static void ResolveFile(ConnectionInfo info, string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The model file does not exist.", path);
            }

            // Reads at most 16 bytes; in a shorter file, or on a short Read, the remaining bytes
            // stay zero, so the prefix and signature tests fail for those positions.
            var head = new byte[SHORTCUT_PATH_OFFSET];
            using (var stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Read(head, 0, head.Length);
            }

            if (Encoding.ASCII.GetString(head).StartsWith(EA_CONNECT_STRING_PREFIX, StringComparison.OrdinalIgnoreCase))
            {
                info.IsShortcut = true;
                info.FilePath = path;
                // FilePath keeps the shortcut's own path; the whole file is read again and
                // ResolveDbms strips the prefix.
                ResolveDbms(info, File.ReadAllText(path).Trim());
                return;
            }
            // Compares the first five bytes with the ASCII bytes of the signature.
            if (head.Take(ShortcutSignature.Length).SequenceEqual(ShortcutSignature))
            {
                info.IsShortcut = true;
                string target;
                try
                {
                    target = ReadShortcutTarget(path);
                }
                catch (Exception e)
                {
                    throw new ResolveShortcutException(e, info);
                }
                // The target goes through every check again, so it can itself be a shortcut or an
                // EAConnectString file; IsShortcut stays true.
                ResolveFile(info, target);
                return;
            }

            info.IsFile = true;
            // A relative path is made absolute against the process's current directory.
            info.FilePath = Path.GetFullPath(path);
            // The extension is lower-cased, so ".QEA" and ".qea" both select Qea.
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".qea":
                    info.EaFileType = EaFileType.Qea;
                    break;
                case ".qeax":
                    info.EaFileType = EaFileType.Qeax;
                    break;
                case ".eap":
                    info.EaFileType = EaFileType.Eap;
                    break;
                case ".eapx":
                    info.EaFileType = EaFileType.Eapx;
                    break;
                default:
                    throw new NotSupportedException("Unknown model file type: " + Path.GetExtension(path));
            }

            if (info.EaFileType == EaFileType.Qea || info.EaFileType == EaFileType.Qeax)
            {
                info.ProviderName ??= typeof(SQLiteConnection).Namespace;
                // The builder does any quoting the path needs within the SQLite connection string.
                info.ConnectionString = new SQLiteConnectionStringBuilder { DataSource = info.FilePath }.ConnectionString;
                return;
            }

            // JET (.eap/.eapx) runs only through the bridge's helper program.
            var jetExe = GetJetExe();
            // The helper is checked here, so every JET info marked valid had its helper file
            // present at resolve time.
            if (string.IsNullOrEmpty(jetExe) || !File.Exists(jetExe))
            {
                throw new PlatformNotSupportedException("JET model files need the JET helper (setting " + JET_EXE_SETTING + ").");
            }
            // .eap gets the Jet 4.0 provider and .eapx the ACE 12.0 provider; ProviderName stays
            // as passed, because OpenNewDbConnection picks the JET path by EaFileType.
            var builder = new DbConnectionStringBuilder
            {
                ["Provider"] = info.EaFileType == EaFileType.Eap ? "Microsoft.Jet.OLEDB.4.0" : "Microsoft.ACE.OLEDB.12.0",
                ["Data Source"] = info.FilePath
            };
            info.ConnectionString = builder.ConnectionString;
        }

        /// <summary>
        /// The target path stands on the line after the 0x10 signature bytes; a relative or moved target is looked
        /// for beside the shortcut.
        /// </summary>
        private static string ReadShortcutTarget(string shortcutPath)
        {
            string target;
            using (var stream = File.Open(shortcutPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(SHORTCUT_PATH_OFFSET, SeekOrigin.Begin);
                // Reads one line from offset 16 and trims NUL, space and CR from both ends; a file
                // ending at the offset yields null and throws below.
                target = new StreamReader(stream).ReadLine()?.Trim('\0', ' ', '\r');
            }
            if (string.IsNullOrEmpty(target))
            {
                throw new InvalidDataException("The shortcut names no model file.");
            }
            if (!File.Exists(target))
            {
                // Path.Combine returns the target unchanged when it is rooted; a shortcut
                // C:\m\link naming model.qea is tried as C:\m\model.qea.
                var besideShortcut = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(shortcutPath)) ?? string.Empty, target);
                if (File.Exists(besideShortcut))
                {
                    return besideShortcut;
                }
            }
            // Returned even when it does not exist, so the recursive ResolveFile then throws
            // FileNotFoundException.
            return target;
        }

        /// <summary>
        /// "[EAConnectString:]name --- DBType=n;Connect=Provider=...;Data Source=...;..." (EA's DBMS connection).
        /// </summary>
        private static void ResolveDbms(ConnectionInfo info, string eaConnectionString)
        {
            var text = eaConnectionString;
            if (text.StartsWith(EA_CONNECT_STRING_PREFIX, StringComparison.OrdinalIgnoreCase))
            {
                text = text.Substring(EA_CONNECT_STRING_PREFIX.Length);
            }
            var separator = text.IndexOf(DBMS_NAME_SEPARATOR, StringComparison.Ordinal);
            // For "EAConnectString:Prod --- DBType=0;Connect=Data Source=ea", settings is "
            // DBType=0;Connect=Data Source=ea"; text without "---" is used whole.
            var settings = separator < 0 ? text : text.Substring(separator + DBMS_NAME_SEPARATOR.Length);

            // Everything after the first "Connect=" is the provider string, taken raw; only the
            // part before it is parsed for DBType.
            var connectIndex = settings.IndexOf("Connect=", StringComparison.OrdinalIgnoreCase);
            if (connectIndex < 0)
            {
                throw new FormatException("The DBMS connection has no Connect= part.");
            }
            var connect = settings.Substring(connectIndex + "Connect=".Length).Trim();
            // DbConnectionStringBuilder treats keys without regard to case; malformed text throws
            // ArgumentException, which ResolveConnectionString wraps.
            var head = new DbConnectionStringBuilder { ConnectionString = settings.Substring(0, connectIndex) };
            var parts = new DbConnectionStringBuilder { ConnectionString = connect };

            info.IsDatabase = true;
            if (parts.ContainsKey("Cloud") || parts.ContainsKey("Model"))
            {
                info.IsCloud = true;
                throw new NotSupportedException("Cloud connections are not supported.");
            }
            // DBType must parse as an int; in the example above, "0" selects the MySQL branch.
            if (!head.TryGetValue("DBType", out var dbTypeValue) || !int.TryParse(dbTypeValue.ToString(), out var dbType))
            {
                throw new FormatException("The DBMS connection has no DBType.");
            }

            var provider = Get(parts, "Provider") ?? string.Empty;
            // The MySQL branch depends only on DBType, whatever Provider the connect string names.
            if (dbType == DBTYPE_MYSQL)
            {
                info.ProviderName ??= typeof(MySqlConnection).Namespace;
                info.ConnectionString = ToMySqlConnectionString(parts);
            }
            else if (provider.StartsWith("MSDASQL", StringComparison.OrdinalIgnoreCase))
            {
                info.ProviderName ??= typeof(OdbcConnection).Namespace;
                var odbc = new OdbcConnectionStringBuilder { Dsn = Get(parts, "Data Source") ?? string.Empty };
                CopyIfSet(parts, odbc, "User ID", "UID");
                CopyIfSet(parts, odbc, "Password", "PWD");
                CopyIfSet(parts, odbc, "Initial Catalog", "DATABASE");
                info.ConnectionString = odbc.ConnectionString;
            }
            else
            {
                // Any other provider's connect text is passed to OLE DB as it stands.
                info.ProviderName ??= typeof(OleDbConnection).Namespace;
                info.ConnectionString = connect;
            }
        }

        /// <summary>
        /// EA reaches MySQL/MariaDB over ODBC: the server comes from the connect string or from the data source it
        /// names (ODBC registry, Windows only).
        /// </summary>
        private static string ToMySqlConnectionString(DbConnectionStringBuilder parts)
        {
            var dsnName = Get(parts, "Data Source") ?? Get(parts, "DSN");
            // The registry is read only when a name is present; names match without regard to
            // case, and a null OdbcItems or no match leaves dsn null.
            var dsn = dsnName == null ? null : new OdbcRegistryReader().OdbcItems?.FirstOrDefault(d => string.Equals(d.Name, dsnName, StringComparison.OrdinalIgnoreCase));

            // Each field prefers the connect string's keys, in the order written, then the DSN
            // entry. With only "Data Source=ea" and a registry entry ea whose server is db1,
            // Server becomes db1. Without any server the throw is wrapped by
            // ResolveConnectionString.
            var builder = new MySqlConnectionStringBuilder
            {
                Server = Get(parts, "Server") ?? dsn?.Server
                         ?? throw new InvalidOperationException("The data source '" + dsnName + "' names no server here."),
                Database = Get(parts, "Database") ?? Get(parts, "Initial Catalog") ?? dsn?.Database ?? string.Empty,
                UserID = Get(parts, "User ID") ?? Get(parts, "UID") ?? Get(parts, "User") ?? dsn?.User ?? string.Empty,
                Password = Get(parts, "Password") ?? Get(parts, "PWD") ?? dsn?.Pwd ?? string.Empty,
            };
            var port = Get(parts, "Port") ?? dsn?.Port;
            // A port that does not parse as uint, or a missing one, leaves the builder's default
            // port.
            if (uint.TryParse(port, out var portNumber))
            {
                builder.Port = portNumber;
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// Missing keys and empty values both return null, so "Server=" counts as absent and the ??
        /// chains go on to the next source.
        /// </summary>
        private static string Get(DbConnectionStringBuilder parts, string key) =>
            parts.TryGetValue(key, out var value) && !string.IsNullOrEmpty(value?.ToString()) ? value.ToString() : null;

        private static void CopyIfSet(DbConnectionStringBuilder from, DbConnectionStringBuilder to, string fromKey, string toKey)
        {
            var value = Get(from, fromKey);
            if (value != null)
            {
                to[toKey] = value;
            }
        }

        /// <summary>
        /// The setting is read again on every call, at resolve time and again at open time.
        /// </summary>
        private static string GetJetExe() => UniqueMintSettingsManager.GetSetting(JET_EXE_SETTING);
    }
}
