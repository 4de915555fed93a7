/*
 * Orders tags by ordinal name and then ordinal id, the order in which IntermediateObject keeps and
 * searches its tag array.
 */
using System;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    internal class TagSortComparer : IComparer<IIntermediateTag>
    {
        public int Compare(IIntermediateTag x, IIntermediateTag y)
        {
            var result = String.CompareOrdinal(x.Name, y.Name);
            if (result == 0)
            {
                result = String.CompareOrdinal(x.Id, y.Id);
            }

            return result;
        }
    }
}
