/*
 * Pairs a revision id with the ids of its ancestor revisions.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint
{
    public class Revision
    {
        /// <summary>
        /// A shared instance with an empty id and no ancestors.
        /// </summary>
        public static Revision Latest = new Revision(ObjectId.Empty, new ObjectId[0]);
        public ObjectId RevisionId { get; private set; }
        public ObjectId[] Ancestors { get; }
        public Revision(ObjectId revisionId, ObjectId[] ancestors)
        {
            RevisionId = revisionId;
            Ancestors = ancestors;
        }
    }
}
