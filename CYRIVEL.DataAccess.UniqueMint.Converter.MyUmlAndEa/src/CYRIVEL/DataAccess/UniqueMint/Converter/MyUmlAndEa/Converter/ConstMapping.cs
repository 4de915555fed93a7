/*
 * Writes a fixed value into one property of the object being built, without reading the input
 * object. ConvertFrom writes the source triple and ConvertTo writes the target triple, each only
 * when its property name and namespace are both non-empty. Neither method yields elements, so the
 * builder change is the only effect.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Converter
{
    using System.Collections.Generic;
    using Contracts;
    using Contracts.ModelReaders;

    public class ConstMapping : IMapping
    {
        private string _sourceNamespace;
        private string _targetNamespace;

        private string _sourceProperty;
        private string _targetProperty;

        private string _sourceValue;
        private string _targetValue;

        public ConstMapping(
            string sourceNamespace, string sourceProperty, string sourceValue,
            string targetNamespace, string targetProperty, string targetValue)
        {
            _sourceNamespace = sourceNamespace;
            _targetNamespace = targetNamespace;

            _sourceProperty = sourceProperty;
            _targetProperty = targetProperty;

            _sourceValue = sourceValue;
            _targetValue = targetValue;
        }

        /// <summary>
        /// The yield break makes this an iterator, so the property is written only when a caller
        /// enumerates the result, as ConvertMachine.Apply does.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertFrom(IIntermediateObject inObject, IntermediateObjectBuilder outObject, IModelReader sourceRepository)
        {
            // ConvertMachine.ConstTo passes null for all source fields, so for those mappings this
            // guard skips the write and nothing happens in this direction.
            if (!string.IsNullOrEmpty(_sourceProperty) && !string.IsNullOrEmpty(_sourceNamespace))
            {
                outObject.AddOrUpdateProperty(_sourceProperty, _sourceNamespace, _sourceValue);
            }

            yield break;
        }

        public IEnumerable<IIntermediateElement> ConvertTo(IIntermediateObject inObject, IntermediateObjectBuilder outObject, IModelReader sourceRepository)
        {
            if (!string.IsNullOrEmpty(_targetProperty) && !string.IsNullOrEmpty(_targetNamespace))
            {
                outObject.AddOrUpdateProperty(_targetProperty, _targetNamespace, _targetValue);
            }

            yield break;
        }
    }
}
