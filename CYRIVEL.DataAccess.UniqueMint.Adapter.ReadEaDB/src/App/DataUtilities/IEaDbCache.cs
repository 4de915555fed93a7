/*
 * Declares shared state and write operations: one ISqlFactory, two settable integer counters, and
 * thirteen string-keyed ConcurrentDictionary caches whose single reads and updates are safe across
 * threads without extra locking. Every write operation takes an IWriteTask, so callers pick whole,
 * partial or delete handling per call.
 */
using System;
using System.Data.SQLite;
using System.Collections.Concurrent;
using NLog;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Configuration;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Properties;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataModels.EaDb;

namespace App.DataUtilities {
    internal interface IEaDbCache {
        //  Property Declarations:
        ISqlFactory SqlFactory { get; }
        int MaxId { get; set; }
        int MaxObjectId { get; set; }

        /// <summary>
        /// Each cache has a setter, so a caller can swap the whole dictionary; code that kept the
        /// earlier reference keeps working on the replaced instance.
        /// </summary>
        ConcurrentDictionary<string,string> PackageCache { get; set; }
        ConcurrentDictionary<string,string> ObjectCache { get; set; }
        ConcurrentDictionary<string,string> DiagramCache { get; set; }
        ConcurrentDictionary<string,string> TrxTypesCache { get; set; }
        ConcurrentDictionary<string,string> ScenarioTypesCache { get; set; }
        ConcurrentDictionary<string,string> RequireTypesCache { get; set; }
        ConcurrentDictionary<string,string> ConstraintTypesCache { get; set; }
        ConcurrentDictionary<string,string> StatusTypesCache { get; set; }
        ConcurrentDictionary<string,string> ScriptsCache { get; set; }
        /// <summary>
        /// Unlike the other caches, each key here maps to a pair of strings.
        /// </summary>
        ConcurrentDictionary<string,Tuple<string,string>> GenoptCache { get; set; }
        ConcurrentDictionary<string,string> ImageCache { get; set; }
        ConcurrentDictionary<string,string> ReqCache { get; set; }
        ConcurrentDictionary<string,string> ConnectorCache { get; set; }

        //  Method Declarations:
        void SaveElement(IWriteTask writeTask);
        void SaveElementWithoutReferences(IWriteTask writeTask);
        void SaveProperties(IWriteTask writeTask);
        void SaveReferences(IWriteTask writeTask);
        void DeleteElement(IWriteTask writeTask);
    }
}
