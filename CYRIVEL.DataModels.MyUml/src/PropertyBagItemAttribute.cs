using System;

namespace CYRIVEL.DataModels.MyUml
{
    /// <summary>
    /// Marks an interface property that is stored in the property bag under Key in Namespace, and
    /// the value an element gets when the property is missing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class PropertyBagItemAttribute : Attribute
    {
        public PropertyBagItemAttribute(string key, string @default)
        {
            Key = key;
            Default = @default;
        }

        public string Key { get; }

        public string Default { get; }

        public string Namespace { get; set; } = "MyUml";
    }
}
