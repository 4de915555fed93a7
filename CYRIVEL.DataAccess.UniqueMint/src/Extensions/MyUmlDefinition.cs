using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2;

namespace CYRIVEL.DataAccess.UniqueMint.Extensions
{
    /// <summary>
    /// The properties a MyUml type defines: the [PropertyBagItem] attributes of its interface
    /// (IMy&lt;UmlType&gt;) and of the interfaces it extends.
    /// </summary>
    internal static class MyUmlDefinition
    {
        private static readonly ConcurrentDictionary<string, MyUmlPropertyDefinition[]> _properties =
            new ConcurrentDictionary<string, MyUmlPropertyDefinition[]>(StringComparer.Ordinal);

        private static readonly Dictionary<string, Type> _interfaces = typeof(AllUmlTypes).Assembly.GetTypes()
            .Where(t => t.IsInterface && t.Name.StartsWith("IMy", StringComparison.Ordinal))
            .GroupBy(t => t.Name.Substring(3), StringComparer.Ordinal)
            .ToDictionary(g => g.Key, g => g.First(), StringComparer.Ordinal);

        /// <summary>
        /// An unknown type has no properties. A key defined more than once in the hierarchy is
        /// returned once, the most derived definition first.
        /// </summary>
        public static IEnumerable<MyUmlPropertyDefinition> GetMyUmlProperties(string umlType)
        {
            return _properties.GetOrAdd(umlType ?? string.Empty, type =>
            {
                if (!_interfaces.TryGetValue(type, out var umlInterface))
                {
                    return new MyUmlPropertyDefinition[0];
                }

                return new[] { umlInterface }.Concat(umlInterface.GetInterfaces())
                    .SelectMany(i => i.GetProperties())
                    .Select(p => p.GetCustomAttribute<PropertyBagItemAttribute>())
                    .Where(a => a != null)
                    .GroupBy(a => (a.Key, a.Namespace))
                    .Select(g => new MyUmlPropertyDefinition(g.Key.Key, g.Key.Namespace, g.First().Default))
                    .ToArray();
            });
        }
    }

    internal sealed class MyUmlPropertyDefinition
    {
        public MyUmlPropertyDefinition(string bagName, string @namespace, string @default)
        {
            BagName = bagName;
            Namespace = @namespace;
            Default = @default;
        }

        public string BagName { get; }

        public string Namespace { get; }

        public string Default { get; }
    }
}
