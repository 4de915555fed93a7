/*
 * Defines one comparison: a repository, a base snapshot and two aliased snapshots, narrowed by
 * identifiers, returning an integer result.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Backend.LemonTree
{
    interface ILemonTreeInteraction
    {
        int Compare(IIntermediateRepository repository, ObjectId @base, ObjectId mine, string mineAlias, ObjectId theirs,
            string theirsAlias, List<Identifier> filter);
    }
}
