/*
 * Orders properties by ordinal name and then ordinal namespace, ignoring value; this is the sort
 * order the property bag's binary searches assume.
 */
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    internal class IntermediatePropertyWeakNameComparer : IComparer<IntermediateProperty>
    {
        public int Compare(IntermediateProperty x, IntermediateProperty y)
        {
            var result = string.CompareOrdinal(x.Name, y.Name);
            if (result == 0)
            {
                result = string.CompareOrdinal(x.Namespace, y.Namespace);
            }

            return result;
        }
    }
}
