/*
 * Copies one property value from the input object into a property of the object being built; the
 * name and namespace may differ between the two sides. ConvertFrom and ConvertTo have identical
 * bodies: each reads the source property and writes the value to the target property.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Converter
{
    using System.Collections.Generic;
    using Contracts;
    using Contracts.ModelReaders;

    public class OneToOneMapping : IMapping
    {
        private string _sourceNamespace;
        private string _targetNamespace;

        private string _sourceProperty;
        private string _targetProperty;

        public OneToOneMapping(
            string sourceNamespace, string sourceProperty,
            string targetNamespace, string targetProperty)
        {
            _sourceNamespace = sourceNamespace;
            _targetNamespace = targetNamespace;

            _sourceProperty = sourceProperty;
            _targetProperty = targetProperty;
        }

        public IEnumerable<IIntermediateElement> ConvertFrom(IIntermediateObject inObject, IntermediateObjectBuilder outObject, IModelReader sourceRepository)
        {
            // Unlike ConstMapping, there is no check for empty names, so the read and the write go
            // ahead with whatever names were stored.
            var value = inObject.GetPropertyValue(_sourceProperty, _sourceNamespace, null);
            outObject.AddOrUpdateProperty(_targetProperty, _targetNamespace, value);

            yield break;
        }

        /// <summary>
        /// The direction is not swapped here, so the target property is still written from the
        /// source property, exactly as in ConvertFrom.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertTo(IIntermediateObject inObject, IntermediateObjectBuilder outObject, IModelReader sourceRepository)
        {
            var value = inObject.GetPropertyValue(_sourceProperty, _sourceNamespace, null);
            outObject.AddOrUpdateProperty(_targetProperty, _targetNamespace, value);

            yield break;
        }
    }
}
