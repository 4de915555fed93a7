/*
 * Shows a property bag as text and as expandable rows through the System.ComponentModel
 * TypeConverter mechanism. ConvertTo to string joins each property as "namespace:name=value" with
 * ", ". GetProperties wraps each property in a string-typed descriptor named "namespace:name"
 * whose value is the property's value. A value that isn't a sequence of IntermediateProperty, null
 * included, gives "[]" or an empty collection, and other destination types go to the base
 * converter.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    public class IntermediateObjectConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            if (destinationType != typeof (string))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
            var propertyBag = value as IEnumerable<IntermediateProperty>;
            if (propertyBag == null)
            {
                return "[]";
            }
            return string.Join(", ", propertyBag.Select(x => x.Namespace + ":" + x.Name + "=" + x.Value));
        }
        
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
        {
            var properties = new List<PropertyDescriptor>();
            var bag = value as IEnumerable<IntermediateProperty>;
            if (bag != null)
            {
                foreach (var p in bag)
                {
                    // Each descriptor keeps the property it was built from, so it shows the value
                    // as it was when GetProperties ran.
                    properties.Add(new PropertyDescriptor(p));
                }
            }
            
            return new PropertyDescriptorCollection(properties.ToArray());
        }
        
        private class PropertyDescriptor : SimplePropertyDescriptor
        {
            public PropertyDescriptor(IntermediateProperty prop)
                : base(prop.GetType(), prop.Namespace + ":" + prop.Name, typeof(string))
            {
                this.Property = prop;
            }
            
            public IntermediateProperty Property { get; private set; }
            
            public override object GetValue(object component)
            {
                return this.Property.Value;
            }

            /// <summary>
            /// Assignments made through the descriptor are discarded, so the bag cannot be changed
            /// from a property view.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                // ignore changes
            }
        }
    }
}
