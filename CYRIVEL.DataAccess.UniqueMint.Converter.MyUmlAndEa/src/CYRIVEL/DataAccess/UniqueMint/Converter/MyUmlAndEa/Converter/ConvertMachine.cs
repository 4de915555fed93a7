/*
 * Collects an ordered list of mappings through chained calls, then runs them against one input
 * object. Create starts with an empty list. OneToOne, TagTo, ConstTo and ConstFrom each append one
 * mapping and return the same instance, so the calls can be chained. Apply walks the mappings in
 * insertion order and calls ConvertTo on each with one shared builder. It finishes by yielding the
 * builder's resulting intermediate object.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Converter
{
    using System.Collections.Generic;
    using Contracts;
    using Contracts.ModelReaders;

    public class ConvertMachine
    {
        private List<IMapping> _mappings;

        private ConvertMachine()
        {
            _mappings = new List<IMapping>();
        }

        public static ConvertMachine Create()
        {
            return new ConvertMachine();
        }

        public ConvertMachine OneToOne(
            string sourceNamespace, string sourceProperty,
            string targetNamespace, string targetProperty)
        {
            _mappings.Add(new OneToOneMapping(sourceNamespace, sourceProperty, targetNamespace, targetProperty));

            return this;
        }

        public ConvertMachine TagTo(
            string targetTag, string targetValue)
        {
            // The tag name is Constants.BaseTag followed by targetTag. The source pair is null, so
            // this mapping's ConvertFrom writes nothing.
            _mappings.Add(new TagMapping(null, null, MDE.DataAccess.UniqueMint.Constants.BaseTag + targetTag, targetValue));

            return this;
        }

        public ConvertMachine ConstTo(
            string targetNamespace, string targetProperty, string targetValue)
        {
            _mappings.Add(new ConstMapping(null, null, null, targetNamespace, targetProperty, targetValue));

            return this;
        }

        public ConvertMachine ConstFrom(
            string sourceNamespace, string sourceProperty, string sourceValue)
        {
            _mappings.Add(new ConstMapping(sourceNamespace, sourceProperty, sourceValue, null, null, null));

            return this;
        }

        /// <summary>
        /// Nothing runs until the result is enumerated. The builder's object is yielded last, after
        /// every mapping has written into the shared builder.
        /// </summary>
        public IEnumerable<IIntermediateElement> Apply(IIntermediateObject inObject, IModelReader repository, IntermediateObjectBuilder builder)
        {
            foreach (var mapping in _mappings)
            {
                // Each mapping's writes happen only because this loop enumerates its ConvertTo
                // iterator.
                foreach (var element in mapping.ConvertTo(inObject, builder, repository))
                {
                    yield return element;
                }
            }

            yield return builder.ToIntermediateObject();
        }
    }
}
