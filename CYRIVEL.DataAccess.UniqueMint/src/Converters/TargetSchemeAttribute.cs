/*
 * An attribute, allowed on classes only, that records one scheme string given at construction as
 * the target scheme.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Converters {

    [AttributeUsage(AttributeTargets.Class)]
    public class TargetSchemeAttribute : Attribute {
        public string Scheme { get; }

        public TargetSchemeAttribute(string scheme) {
            Scheme = scheme;
        }
    }
}
