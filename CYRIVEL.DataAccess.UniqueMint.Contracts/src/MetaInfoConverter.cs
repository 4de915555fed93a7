/*
 * Shows a MetaInfo as text and as read-only descriptor rows for TypeDescriptor-based views.
 * ConvertTo joins each key with its GetInfoTag value as "key=value", separated by ", ".
 * GetProperties builds one string-typed descriptor per key, named after that key. Anything that
 * isn't a MetaInfo gives "[]" or an empty collection, and other destination types go to the base
 * converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    public class MetaInfoConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            if (destinationType != typeof (string))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
            var metaInfo = value as MetaInfo;
            if (metaInfo == null)
            {
                return "[]";
            }
            return string.Join(", ", metaInfo.Keys.Select(x => x + "=" + metaInfo.GetInfoTag(x)));
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
        {
            var properties = new List<PropertyDescriptor>();
            var metaInfo = value as MetaInfo;
            if (metaInfo != null)
            {
                var keys = metaInfo.Keys;
                foreach (var key in keys)
                {
                    properties.Add(new PropertyDescriptor(key, metaInfo.GetInfoTag(key)));
                }
            }
            
            return new PropertyDescriptorCollection(properties.ToArray());
        }
        
        private class PropertyDescriptor : SimplePropertyDescriptor
        {
            public PropertyDescriptor(string key, string mapItem)
                : base(key.GetType(), key, typeof (string))
            {
                // The value is captured once here, so the row keeps showing this snapshot rather
                // than tracking later changes.
                Value = mapItem;
            }

            public String Value { get; private set; }

            public override object GetValue(object component)
            {
                return Value;
            }

            /// <summary>
            /// Assignments are ignored, leaving the meta info unchanged.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                // ignore changes
            }
        }
    }
}
