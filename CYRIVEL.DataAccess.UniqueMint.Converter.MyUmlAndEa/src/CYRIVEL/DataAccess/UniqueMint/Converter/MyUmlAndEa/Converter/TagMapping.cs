/*
 * Writes a fixed tag and value onto the object being built and ignores the input object.
 * ConvertFrom uses the source pair and ConvertTo the target pair, each only if its tag name is
 * non-empty; neither method yields elements.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Converter
{
    using System.Collections.Generic;
    using Contracts;
    using Contracts.ModelReaders;

    public class TagMapping : IMapping
    {
        private string _sourceTag;
        private string _targetTag;

        private string _sourceValue;
        private string _targetValue;

        public TagMapping(
            string sourceTag, string sourceValue,
            string targetTag, string targetValue)
        {
            _sourceTag = sourceTag;
            _targetTag = targetTag;

            _sourceValue = sourceValue;
            _targetValue = targetValue;
        }

        public IEnumerable<IIntermediateElement> ConvertFrom(IIntermediateObject inObject, IntermediateObjectBuilder outObject, IModelReader sourceRepository)
        {
            if (!string.IsNullOrEmpty(_sourceTag))
            {
                outObject.AddOrUpdateTag(_sourceTag, _sourceValue);
            }

            yield break;
        }

        public IEnumerable<IIntermediateElement> ConvertTo(IIntermediateObject inObject, IntermediateObjectBuilder outObject, IModelReader sourceRepository)
        {
            // ConvertMachine.TagTo leaves the source pair null, so only this branch writes. For
            // example, TagTo("x", "y") sets tag Constants.BaseTag + "x" to "y".
            if (!string.IsNullOrEmpty(_targetTag))
            {
                outObject.AddOrUpdateTag(_targetTag, _targetValue);
            }

            yield break;
        }
    }
}
