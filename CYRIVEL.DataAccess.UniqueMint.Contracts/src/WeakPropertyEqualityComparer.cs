/*
 * Compares intermediate properties by Name and Namespace only, so properties that differ only in
 * value count as equal.
 */
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts {

    public class WeakPropertyEqualityComparer: IEqualityComparer<IntermediateProperty> {

        public bool Equals (IntermediateProperty x, IntermediateProperty y) {
            
            return 
                x.Name == y.Name && 
                x.Namespace == y.Namespace;

        }

        public int GetHashCode (IntermediateProperty obj) {
            
            // Mixes both fields with the factor 31, consistent with Equals.
            return (17*31 + obj.Name.GetHashCode())*31 +  obj.Namespace.GetHashCode();

        }

    }
}
