/*
 * An attribute, allowed on classes only, that records one scheme string given at construction as
 * the source scheme.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Converters {

    [AttributeUsage(AttributeTargets.Class)]
    public class SourceSchemeAttribute : Attribute {
        public string Scheme { get; }

        public SourceSchemeAttribute(string scheme) {
            Scheme = scheme;
        }
    }
}
