/*
 * Implements ILemonTreeInteraction with a Compare method that takes a repository, base, mine and
 * theirs object ids with their aliases, and an identifier filter, and returns an integer.
 */
using System.Collections.Generic;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;

using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Backend.LemonTree
{
    internal class LemonTreeInteraction : ILemonTreeInteraction
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public int Compare(IIntermediateRepository repository, ObjectId @base, ObjectId mine, string mineAlias, ObjectId theirs, string theirsAlias, List<Identifier> filter)
        {
            return 0;
        }
    }
}
