/*
 * Converts a single UML model object, fetched from an IModelReader, into intermediate elements for
 * CodeBeamer, using a Map built from a mapping string and per-type value converters. GetElements
 * looks the object up and hands it to the lazy ConvertObject iterator, which filters out skipped
 * objects, resolves the mapping rule and then takes one of two paths. Objects reached by an
 * incoming AssemblyLinkEnd reference yield only a containment reference between two associations.
 * All other objects yield a built intermediate object, followed by the references gathered from
 * ref-link tags and whitelisted outgoing links. _getPropertyValue and GetMetaInfoForQueueElement
 * supply property values and copied meta info for that object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Converter;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Converter.Configuration;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataModels.CodeBeamer;
using CYRIVEL.DataModels.MyUml.Uml2;
using NLog;
using CYRIVEL.DataAccess.UniqueMint.Extensions;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.CodeBeamer
{
    public partial class FromUmlConverter : ConverterBase
    {
        public FromUmlConverter(IModelReader sourceRepository, string mapping)
        {
            SourceRepository = sourceRepository;
            // Field initializers run before the constructor body, so _valueConverters is already
            // filled when Map.Create receives it.
            _map = Map.Create(mapping, _valueConverters);
        }

        /// <summary>
        /// Returns an empty sequence when the identifier is unknown; otherwise the result is lazy,
        /// so no mapping or logging happens until the caller enumerates it.
        /// </summary>
        public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            var obj = SourceRepository.GetObject(identifier);

            if (obj == null)
                return Enumerable.Empty<IIntermediateElement>();

            return ConvertObject(obj);
        }

        private IEnumerable<IIntermediateElement> ConvertObject(IIntermediateObject objectToBeConverted)
        {
            // Each of these early exits yields nothing, neither the object nor any reference:
            // objects made by conversion, or tagged suppressed, proxy or transient.
            if (objectToBeConverted.MetaInfo.IsCreatedByConversion() ||
                objectToBeConverted.MetaInfo.GetInfoTag(MetaInfoTags.Suppressed) == "true")
            {
                yield break;
            }

            if (objectToBeConverted.MetaInfo.GetInfoTag(MetaInfoTags.IsProxy) == "true")
            {
                yield break;
            }

            if (objectToBeConverted.MetaInfo.GetInfoTag(MetaInfoTags.Transient) == "true")
            {
                yield break;
            }

            // Also stops without output when _toBeConverted returns true for the object.
            if (_toBeConverted(objectToBeConverted))
            {
                yield break;
            }

            var references = new List<IntermediateReference>();

            // These are the references pointing into the object, despite the variable name; an
            // incoming AssemblyLinkEnd marks it as reached from a parent.
            var outReferences = SourceRepository.GetInReferences(objectToBeConverted.Identifier).ToList();

            var referencesFromParent = outReferences.Any(x => x.GroupName == "AssemblyLinkEnd");

            var umlType = objectToBeConverted.GetUmlType();
            var typeString = umlType.ToString();

            var typeSuccess = MappingExtensions.TryGetRuleForModelObject(_map, SourceRepository, objectToBeConverted,
                out var targetType, out var foundExternalPropertyItems, out var foundPropertyItems,
                out var containmentRefName);

            // With debug logging on, the whole object is logged at debug level; otherwise only its
            // UML type name is logged as a warning.
            if (!typeSuccess)
            {
                if (_logger.IsDebugEnabled)
                {
                    _logger.Debug("Can't find matching entries in mapping configuration  => Type: {0}", objectToBeConverted);
                }
                else
                {
                    _logger.Warn("Can't find matching entries in mapping configuration  => Type: {0}", typeString);
                }

                yield break;
            }

            if (referencesFromParent)
            {
                if (string.IsNullOrEmpty(containmentRefName))
                {
                    _logger.Warn("Can't find matching containment link in mapping configuration:\t{0}", objectToBeConverted);
                    yield break;
                }

                // Takes the source of the first incoming AssemblyLinkEnd and the source of the
                // first incoming LinkEnd; the first outgoing Uml.Association target of each source
                // becomes one end of the reference.
                var startRefs = outReferences.Where(x => x.GroupName == "AssemblyLinkEnd")
                    .Select(x => x.Source)
                    .FirstOrDefault();
                var endRefs = outReferences.Where(x => x.GroupName == "LinkEnd")
                    .Select(x => x.Source)
                    .FirstOrDefault();

                var association1 = SourceRepository.GetOutReferences(startRefs, "Uml.Association")
                    .Select(x => x.Target)
                    .FirstOrDefault();
                var association2 = SourceRepository.GetOutReferences(endRefs, "Uml.Association")
                    .Select(x => x.Target)
                    .FirstOrDefault();

                // In this branch no intermediate object is built; only this reference, grouped as
                // ReferencingType plus the containment name, is yielded at the end.
                references.Add(new IntermediateReference(association1, association2, MetaInfoTags.ReferencingType +
                                                                                     containmentRefName));
            }
            else
            {
                var taggedValues = objectToBeConverted.Tags.Where(x => x.Name.StartsWith(ModelDataConverter.RefLinkPrefix, StringComparison.Ordinal));

                foreach (var tag in taggedValues)
                {
                    // A tag name needs at least three parts after splitting on the separator
                    // characters: part 1 names the tag rule, and part 2 is split on ':' into the
                    // reference names checked against the map.
                    var split = tag.Name.Split(MetaInfoTags.RefLinkSeprator.ToCharArray());

                    if (split.Length > 2)
                    {
                        var refName = split[2].Split(':');

                        if (!MappingExtensions.TryGetRuleForTag(_map, split[1], refName.ToList(), out var propertyName))
                        {
                            _logger.Debug("Ignoring reference {0} => {1}", split[1], split[2]);
                            continue;
                        }

                        if (!string.IsNullOrEmpty(propertyName))
                        {
                            // The tag's value is cast to an Identifier and used as the reference
                            // target.
                            references.Add(new IntermediateReference(objectToBeConverted.Identifier, (Identifier)tag.Value,
                                MetaInfoTags.ReferencingType + propertyName));
                        }
                        else
                        {
                            _logger.Warn("Can't find matching entries in mapping configuration => Name: {0}", tag.Name);
                        }
                    }
                }

                var allReferences = SourceRepository.GetOutReferences(objectToBeConverted.Identifier).ToList();

                // Only outgoing groups in _referenceWhitelist are kept, and only if the target is
                // not the null reference and still resolves to an object.
                foreach (var outRef in allReferences.Where(x => _referenceWhitelist.Contains(x.GroupName)))
                {
                    // check if reference points to existing object,
                    //otherwise do not transfer reference

                    if (outRef.Target != ModelDataConverter.NullReference && SourceRepository.GetObject(outRef.Target) != null)
                    {
                        references.Add(outRef);
                    }
                    else
                    {
                        _logger.Trace("Invalid reference: {0}=[{2}]=>{1} ", outRef.Source, outRef.Target, outRef.GroupName);
                    }
                }

                var builder = new IntermediateObjectBuilder(GetMetaInfoForQueueElement(objectToBeConverted.MetaInfo),
                    objectToBeConverted.Identifier);

                // If the tracker type can't be set, the method ends here, so the references
                // collected so far are dropped as well.
                if (!CodeBeamerTypeExtensions.TrySetCodeBeamerType(builder, targetType))
                {
                    _logger.Warn("Can't transfer tracker identifier for type \t{0}", targetType);
                    yield break;
                }

                // Artifact attributes get neither the name nor the TypeName property.
                if (targetType != AllTypes.ArtifactAttribute.ToString())
                {
                    // name handling
                    var actualName = objectToBeConverted.GetTagValue(MyUmlTags.Name);
                    if (!string.IsNullOrEmpty(actualName))
                    {
                        builder.AddOrUpdateProperty(CodeBeamerTags.Name, PropertyTypes.Text, actualName);
                    }

                    // type name
                    builder.AddOrUpdateProperty(CodeBeamerTags.TypeName, PropertyTypes.Text, typeString);
                }

                foreach (var item in foundPropertyItems)
                {
                    // Items without an external name have no target property and are skipped.
                    if (string.IsNullOrEmpty(item.ExternalName))
                    {
                        continue;
                    }

                    string propertyValue;

                    if (!item.IsTaggedValue)
                    {
                        propertyValue = _getPropertyValue(objectToBeConverted, allReferences, item.MyUmlName);
                    }
                    else
                    {
                        propertyValue = objectToBeConverted.GetTagValue(item.MyUmlName);
                    }

                    // Only null skips the item; an empty string is still converted and written.
                    if (propertyValue == null)
                    {
                        continue;
                    }

                    if (item.ValueConverter != null)
                    {
                        propertyValue = item.ValueConverter(propertyValue);
                    }

                    builder.AddOrUpdateProperty(item.ExternalName, PropertyTypes.Text, propertyValue);
                }

                // Fixed name/value pairs from the rule are applied after the mapped properties.
                foreach (var item in foundExternalPropertyItems)
                {
                    builder.AddOrUpdateProperty(item.Name, PropertyTypes.Text, item.Value);
                }

                // The object is yielded before its references, and null references are filtered
                // out.
                yield return builder.ToIntermediateObject();
            }

            foreach (var reference in references.Where(x => x != null))
            {
                yield return reference;
            }
        }

        /// <summary>
        /// Resolves a mapped property value, where references are the object's outgoing references.
        /// For Parent, the target of the first AssemblyLinkEnd is looked up, and its value gets the
        /// separator and the parent identifier appended. For other names, "x:Priority" splits into
        /// two parts and Priority is read with MyUmlTags.Property, while "Priority" or "a:b:c" is
        /// read whole with MyUmlTags.Name. The result stays null when no parent reference exists.
        /// </summary>
        private string _getPropertyValue(IIntermediateObject parentObject, List<IntermediateReference> references, string propertyName)
        {
            string propertyValue = null;

            if (propertyName == MetaInfoTags.Parent)
            {
                var parentIdentifier = references.FirstOrDefault(x => x.GroupName == "AssemblyLinkEnd")?.Target;

                if (parentIdentifier != null)
                {
                    propertyValue = SourceRepository.GetObject(parentIdentifier)
                        ?.GetPropertyValue(CodeBeamerTags.ReferenceName, MyUmlTags.Name);
                }

                // Empty or missing parent values are returned as they are, without the identifier
                // suffix.
                if (!string.IsNullOrEmpty(propertyValue))
                {
                    propertyValue += MetaInfoTags.CodeBeamerPropertySeparator + parentIdentifier;
                }
            }
            else
            {
                // Empty parts are removed, so ":Priority" yields one part and is read whole.
                var values = propertyName.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                if (values.Length == 2)
                {
                    propertyValue = parentObject.GetPropertyValue(values[1], MyUmlTags.Property);
                }
                else
                {
                    propertyValue = parentObject.GetPropertyValue(propertyName, MyUmlTags.Name);
                }
            }

            return propertyValue;
        }

        /// <summary>
        /// Copies every meta info tag except SourceType and CreatedFromChangeType into a fresh
        /// builder for the new object.
        /// </summary>
        private MetaInfoBuilder GetMetaInfoForQueueElement(MetaInfo metaInfo)
        {
            var builder = new MetaInfoBuilder();

            var copyableTags = metaInfo.Keys.Where(x => x != MetaInfoTags.SourceType && x != MetaInfoTags.CreatedFromChangeType);
            foreach (var key in copyableTags)
            {
                builder.AddOrUpdateInfoTag(key, metaInfo.GetInfoTag(key));
            }

            return builder;
        }

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Only outgoing references in the RefinePostconditions group are carried over by
        /// ConvertObject.
        /// </summary>
        private static readonly HashSet<string> _referenceWhitelist = new HashSet<string> { "RefinePostconditions" };
        private readonly Map _map;
        /// <summary>
        /// Value converters keyed by UML type name (Merge, Deploy, Model), handed to Map.Create in
        /// the constructor.
        /// </summary>
        private readonly IDictionary<string, Func<string, string>> _valueConverters = new Dictionary<string, Func<string, string>>
        {
            {AllUmlTypes.Merge.ToString(), _convertToCodeBeamerDateTime},
            {AllUmlTypes.Deploy.ToString(), _convertToCodeBeamerDateTime},
            {AllUmlTypes.Model.ToString(), _convertToCodeBeamerLabel},
        };

        /// <summary>
        /// Parses with DateTime.TryParse under the current culture and formats to whole seconds
        /// with no offset or fraction; unparsable input becomes an empty string rather than null.
        /// </summary>
        private static string _convertToCodeBeamerDateTime(string val)
        {
            if (DateTime.TryParse(val, out var time))
            {
                return DateTime.SpecifyKind(time, DateTimeKind.Unspecified).ToString("yyyy-MM-ddTHH:mm:ss");
            }

            return string.Empty;
        }

        private static string _convertToCodeBeamerLabel(string val)
        {
            // Only trailing whitespace is removed; leading whitespace stays.
            return val.TrimEnd();
        }
    }
}
