/*
 * Collects ODBC data source definitions from the Windows registry into OdbcDataSource objects.
 * Creating an OdbcRegistryReader reads the current-user and local-machine ODBC.INI keys, plus
 * their WOW6432Node copies when the process is 64-bit, and keeps only sources that have a Database
 * value. Each source's driver name comes from the ODBC Data Sources key. Its other settings come
 * from the source's own subkey: known value names fill named properties and the rest go into
 * Properties.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace App.DataUtilities
{
    /// <summary>
    /// One ODBC data source. Hive holds the registry root's name, and Is32bit is the flag passed in
    /// for the path the source was read from.
    /// </summary>
    internal class OdbcDataSource
    {
        public string Hive { get; set; }

        public bool Is32bit { get; set; }

        public string Name { get; set; }

        public string Driver { get; set; }

        public string Database { get; set; }

        public string DriverDll { get; set; }

        public string Port { get; set; }

        public string Pwd { get; set; }

        public string User { get; set; }

        public string Server { get; set; }

        public string Dbq { get; set; }

        public string LastUser { get; set; }

        public string TrustedConnection { get; set; }

        /// <summary>
        /// Holds every value of the source's subkey whose lowercased name is not one of the nine
        /// names mapped to the properties above.
        /// </summary>
        public Dictionary<string, string> Properties = new Dictionary<string, string>();

        public override string ToString()
        {
            return $"Hive: {Hive}, Is32bit: {Is32bit}, Name: {Name}";
        }
    }

    internal class OdbcRegistryReader
    {
        private const string REG_PATH_COMMON = @"Software\ODBC\ODBC.INI";
        private const string REG_PATH_COMMON_DS = @"Software\ODBC\ODBC.INI\ODBC Data Sources";

        private const string REG_PATH_WOW6432 = @"Software\WOW6432Node\ODBC\ODBC.INI";
        private const string REG_PATH_WOW6432_DS = @"Software\WOW6432Node\ODBC\ODBC.INI\ODBC Data Sources";

        private readonly bool _runningWith64Bit;

        public List<OdbcDataSource> OdbcItems { get; set; }

        public OdbcRegistryReader()
        {
            // A pointer size of 8 bytes means a 64-bit process.
            _runningWith64Bit = IntPtr.Size == 8;

            try
            {
                OdbcItems = ReadRegistry();
            }
            catch (Exception exp)
            {
                // Any exception while reading is discarded here, so OdbcItems stays null rather
                // than empty, and callers must check for null.
                exp.ToString();
            }
        }

        private List<OdbcDataSource> ReadRegistry()
        {
            var odbcItems = new List<OdbcDataSource>();

            // In a 64-bit process, sources under the plain paths are flagged 64-bit. In a 32-bit
            // process they are flagged 32-bit and the WOW6432Node paths are not read.
            odbcItems.AddRange(ReadRegistry(Registry.CurrentUser, REG_PATH_COMMON, REG_PATH_COMMON_DS, !_runningWith64Bit));
            odbcItems.AddRange(ReadRegistry(Registry.LocalMachine, REG_PATH_COMMON, REG_PATH_COMMON_DS, !_runningWith64Bit));

            if (_runningWith64Bit)
            {
                odbcItems.AddRange(ReadRegistry(Registry.CurrentUser, REG_PATH_WOW6432, REG_PATH_WOW6432_DS, true));
                odbcItems.AddRange(ReadRegistry(Registry.LocalMachine, REG_PATH_WOW6432, REG_PATH_WOW6432_DS, true));
            }

            // Walks from the end so RemoveAt never shifts items still to be checked. For example,
            // with three items where index 1 has no Database, i runs 2, 1, 0, and index 0 is still
            // the same item after the removal.
            var count = odbcItems.Count - 1;
            for (var i = count; i >= 0; i--)
            {
                if (string.IsNullOrEmpty(odbcItems[i].Database))
                {
                    odbcItems.RemoveAt(i);
                }
            }

            return odbcItems;
        }

        private List<OdbcDataSource> ReadRegistry(RegistryKey hive, string path, string pathDs, bool is32bit)
        {
            var ldick = new List<OdbcDataSource>();

            var subkeyDs = hive.OpenSubKey(pathDs);
            // Without the ODBC Data Sources key, this hive contributes nothing, even if ODBC.INI
            // holds source subkeys.
            if (subkeyDs == null) return ldick;

            var subkeyCommon = hive.OpenSubKey(path);
            if (subkeyCommon != null)
            {
                // The ODBC Data Sources key is itself a subkey of ODBC.INI and gets an item too.
                // The Database filter drops that item unless the key holds a value named Database
                // in some casing.
                foreach (var ds in subkeyCommon.GetSubKeyNames())
                {
                    var odbcDriver = ReadOdbcDriver(subkeyDs, ds);

                    // A subkey that cannot be opened gives null, ReadOdbcItem then throws, and the
                    // whole read ends in the constructor's catch.
                    var t = subkeyCommon.OpenSubKey(ds, RegistryKeyPermissionCheck.ReadSubTree);
                    ldick.Add(ReadOdbcItem(t, hive.Name, ds, is32bit, odbcDriver));
                }
            }
            return ldick;
        }

        private OdbcDataSource ReadOdbcItem(RegistryKey subkeyDs, string hive, string item, bool is32bit, string driver)
        {
            var newitem = new OdbcDataSource() { Is32bit = is32bit, Hive = hive, Name = item, Driver = driver };

            var names = subkeyDs.GetValueNames();
            foreach (var name in names)
            {
                // A missing value becomes the empty string, and data that is not a string is
                // turned into text by ToString.
                var value = subkeyDs.GetValue(name, string.Empty).ToString();
                // Names are matched lowercased, so Server, SERVER and server all fill Server;
                // Properties keeps the original name.
                var normName = name.ToLower();

                switch (normName)
                {
                    case "driver":
                        newitem.DriverDll = value;
                        break;
                    case "server":
                        newitem.Server = value;
                        break;
                    case "database":
                        newitem.Database = value;
                        break;
                    case "dbq":
                        newitem.Dbq = value;
                        break;
                    case "port":
                        newitem.Port = value;
                        break;
                    case "pwd":
                        newitem.Pwd = value;
                        break;
                    case "uid":
                        newitem.User = value;
                        break;
                    case "lastuser":
                        newitem.LastUser = value;
                        break;
                    case "trusted_connection":
                        newitem.TrustedConnection = value;
                        break;
                    default:
                        newitem.Properties.Add(name, value);
                        break;
                }
            }
            return newitem;
        }

        /// <summary>
        /// Returns the data of the value whose name equals ds exactly, with case counting, which is
        /// the driver name; with no match it returns the empty string.
        /// </summary>
        private string ReadOdbcDriver(RegistryKey subkey, string ds)
        {
            foreach (var driverName in subkey.GetValueNames())
            {
                if (driverName.Equals(ds))
                {
                    return subkey.GetValue(driverName, string.Empty).ToString();
                }
            }
            return string.Empty;
        }
    }
}
