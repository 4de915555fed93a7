/*
 * Loads a raw-format model into a caller's repository. The stream's entries are first read into a
 * temporary repository, and the first entry's ObjectId is taken as the root. A file version above
 * the supported one is rejected, and an older one is migrated inside the temporary repository,
 * which may yield a new root. Only objects reachable from that root are then copied breadth-first
 * into the target, and the root id is returned.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;
using CYRIVEL.DataAccess.UniqueMint.Migrations;
using NLog;
using System.Collections.Concurrent;
using CYRIVEL.DataAccess.UniqueMint.Exceptions;

namespace CYRIVEL.DataAccess.UniqueMint.Raw
{
    public class ReadRawReader
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Only the path is stored; the file is not opened until Import is called.
        /// </summary>
        public ReadRawReader(string filename)
        {
            _filename = filename;
        }

        public ObjectId Import(IIntermediateRepository repository)
        {
            // Both streams are disposed when Import returns or throws.
            using (var fs = System.IO.File.OpenRead(_filename))
            using (var bs = new System.IO.BufferedStream(fs, 131072)) // 128 KB
            {
                return Import(repository, bs);
            }
        }

        public ObjectId Import(IIntermediateRepository repository, System.IO.Stream inputFile)
        {
            // Note that the inner ObjectId returned by UniqueMintRawSerializer.Deserialize is not always well known
            // We must determine that here
            var id = ObjectId.Empty;
            // The supported version starts from Version.UniqueMint, but is replaced by
            // RawFormatDefaultVersion when it equals the static _defaultVersion.
            var defaultVersion = RawVersion.FromString(Version.UniqueMint);
            if (defaultVersion == _defaultVersion)
                defaultVersion = RawVersion.FromString(UniqueMintResources.RawFormatDefaultVersion);

            var temp = new IntermediateRepository(UniqueMintResources.AnonymousRepositoryName);
            var v = new UniqueMintRawSerializer.VersionInfo();
            // The version check follows the loop, so v is read only after Deserialize has consumed
            // the whole input.
            foreach (var entry in UniqueMintRawSerializer.Deserialize(inputFile, v))
            {
                // Let's assume that the inner ObjectId is the root of the tree
                if (id == ObjectId.Empty)
                    id = entry.ObjectId;
                temp.AddObject(entry);
            }

            // Check version
            if (v.Version > defaultVersion)
                throw new NotSupportedRawVersion(v.Version.ToString());

            // Newer versions have already thrown, so only older ones reach here, and an equal
            // version skips migration.
            if (v.Version < defaultVersion)
            {
                _logger.Debug(UniqueMintResources.InputModelVersionOutdated, defaultVersion.ToString(), v.Version.ToString());
                var inputModelView = temp.GetView(id, null);
                var applicator = new MigrationApplicator(temp, inputModelView);
                var migrations = new MyUmlMigrations();
                // Migration can return a different root, which replaces id for the copy and the
                // return value.
                id = applicator.ApplyMigrations(migrations, v.Version);
            }
            // End version

            Copy(id, temp, repository); 
            return id;
        }

        /// <summary>
        /// Walks SubObjects breadth-first from id, adding each dequeued object to the output, so
        /// objects in the temporary repository that are not reachable from id are dropped.
        /// </summary>
        private void Copy(ObjectId id, IIntermediateRepository inputRepository, IIntermediateRepository outputRepository)
        {
            var queue = new Queue<ObjectId>();
            queue.Enqueue(id);

            while (queue.Count != 0)
            {
                var current = queue.Dequeue();
                var obj = inputRepository.GetObject(current);
                outputRepository.AddObject(obj);
                for (int i = 0; i < obj.SubObjects.Length; ++i)
                {
                    queue.Enqueue(obj.SubObjects[i]);
                }
            }
        }

        private string _filename;
        /// <summary>
        /// Static and shared by all instances; it is used only in the comparison that picks the
        /// supported version.
        /// </summary>
        private static RawVersion _defaultVersion = RawVersion.FromString(UniqueMintResources.RawFormatVersion);
    }
}
