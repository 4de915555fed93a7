/*
 * Adds a reference to a shared list; with the Single constraint, it first removes references with
 * the same source and group.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Extensions
{
    public static class IntermediateLayerExtensions
    {
        public static void AddReference(this List<IntermediateReference> referenceList, Identifier source, Identifier target, string groupName)
        {
            // A null target adds nothing.
            if (target != null)
            {
                // Locking the list keeps concurrent callers' remove and add steps from
                // interleaving.
                lock (referenceList)
                {
                    var item = new IntermediateReference(source, target, groupName);
                    if ((item.Constraints & IntermediateReferenceConstraint.Single) != 0)
                    {
                        referenceList.RemoveAll(c => c.Source == source && c.GroupName == groupName);
                    }
                    referenceList.Add(item);
                }
            }
        }
    }
}
