/*
 * Writes a model to a raw file by walking it breadth-first from a starting id. Commit entries are
 * followed to the object they point at but are not written. Model entries are yielded, and their
 * sub-objects are queued in ordinal key order. Save exports only the "to" state and returns an
 * empty set.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Raw
{
    public class ReadRawWriter : IWriteAdapter
    {
        public ReadRawWriter(string filename)
        {
            _filename = filename;
        }

        public void Export(IIntermediateRepository repository, ObjectId id)
        {
            // File.Create overwrites any existing file, using a 128 KB buffer.
            using (var fs = System.IO.File.Create(_filename, 131072))
            using (var sw = new System.IO.StreamWriter(fs, System.Text.UTF8Encoding.UTF8))
            {
                Export(repository, id, sw);
            }
        }

        public void Export(IIntermediateRepository repository, ObjectId id, System.IO.StreamWriter outputFile)
        {
            // Enumerate is lazy, so objects are fetched from the repository only as Serialize
            // pulls them.
            UniqueMintRawSerializer.Serialize(Enumerate(repository, id), outputFile);
        }

        private static IEnumerable<ModelEntry> Enumerate(IIntermediateRepository repository, ObjectId id)
        {
            var queue = new Queue<IObject>();
            queue.Enqueue(repository.GetObject(id));

            while (queue.Count != 0)
            {
                var current = queue.Dequeue();
                // Note that in reality it's possible we just want to write the object and not the full model
                // So a different serialization format better supports different modes of operation
                // Should a write adapter feed a different format to a read adapter?
                var m = current as ModelEntry;
                var c = current as CommitEntry;
                if (c != null)
                    queue.Enqueue(repository.GetObject(c.Object));
                else if (m != null)
                {
                    // A parent is yielded before its children are queued, so a parent always
                    // precedes its sub-objects in the output.
                    yield return m;
                    // The sort key is the identifier's Id for a model entry and
                    // ObjectId.ToString() for a commit entry, compared ordinally, so keys "a",
                    // "B", "10" and "9" sort as "10", "9", "B", "a".
                    foreach (var subObject in m.Objects.Select(repository.GetObject).OrderBy(o => o is ModelEntry me ? me.Object.Identifier.Id : ((CommitEntry)o).ObjectId.ToString(), System.StringComparer.Ordinal))
                    {
                        queue.Enqueue(subObject);
                    }
                }
            }
        }

        public ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options)
        {
            Export(repository, to);
            // The from id and the options are not used, and the returned set is always empty.
            return new HashSet<Identifier>();
        }

        private string _filename;
    }
}
