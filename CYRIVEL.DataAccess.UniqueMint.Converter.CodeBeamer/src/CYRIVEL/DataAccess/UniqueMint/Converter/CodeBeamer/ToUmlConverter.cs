/*
 * Converts one object from a source repository into a flat stream of intermediate UML elements,
 * using a mapping whose rules pick the target UML type, the stereotypes and the property mappings
 * for each object and each outgoing reference. GetElements fetches the object and passes it to
 * Generate. Generate builds the converted object, copies the mapped values into tags or
 * properties, and calls CreateReferenceElements to emit a relation with two ends for each
 * non-client reference. Targets that are missing from the repository become placeholder external
 * classes, which hang under a grouping package below a separate model element. Objects without an
 * owner are attached to an implicit model root, and every link between outputs is an
 * IntermediateReference by identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Converter;
using CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Utils;
using CYRIVEL.DataAccess.UniqueMint.Converter.Configuration;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.CodeBeamer;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using NLog;

// ReSharper disable once CheckNamespace
namespace CYRIVEL.DataAccess.UniqueMint.Converter.CodeBeamer
{
	public class ToUmlConverter : ConverterBase
	{
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Parsed mapping rules, built once in the constructor with _valueConverters attached, and
		/// shared by every later GetElements call.
		/// </summary>
		private readonly Map _map;
		/// <summary>
		/// Chooses the default for a missing mapped property in Generate: an empty string in export
		/// mode, so the value is still written, or null otherwise, so the mapping is skipped.
		/// </summary>
		private bool _isExportMapping;
		private const string StereotypeStringTagName = "EA Specifics 1.0::StereotypeString";
		/// <summary>
		/// Gates creation of the placeholder model and grouping package in
		/// CreatePlaceholderGroupingPackageForExternalReferences.
		/// </summary>
		private bool _placeholderPackageCreated;

		/// <summary>
		/// Per-property value transforms handed to Map.Create; the last-change and version-date
		/// properties are both normalised through ConvertToDateString.
		/// </summary>
		private readonly IDictionary<string, Func<string,string>> _valueConverters = new Dictionary<string, Func<string, string>>
		{
			{Constants.ToUmlConverter.PropertyLastChange, ConvertToDateString},
			{Constants.ToUmlConverter.PropertyVersionDate, ConvertToDateString}
		};

		/// <summary>
		/// The mapping is parsed before the export adjustment runs, because that adjustment edits
		/// the parsed rules in place.
		/// </summary>
		public ToUmlConverter(IModelReader sourceRepository, string mapping, bool isExportMapping = false )
		{
			//Ensure compability with Mappings referring the EA repository path
			_isExportMapping = isExportMapping;
			SourceRepository = sourceRepository;  
			_map = Map.Create(mapping, _valueConverters);

			if (isExportMapping)
			{
				// Only rules that do not already match on the tracker-item type are extended. Each
				// one gets an extra external property that copies its UML-side type value, so the
				// rule can also match by that name.
				foreach (var matchingRule in _map.MappingRules.Select(rule => rule.MatchingRule)
					.Where(x => !x.ExternalProperties.Any(y => y.Name == Constants.ToUmlConverter.PropertyType &&
					                                           y.Value == AllTypes.TrackerItem.ToString())))
				{
					var name = matchingRule.MyUmlProperties
						.FirstOrDefault(x => x.Name == Constants.ToUmlConverter.PropertyType)?.Value;
					// A rule with no UML-side type value, or an empty one, is left unchanged.
					if (!String.IsNullOrEmpty(name))
					{
						matchingRule.ExternalProperties.Add(new ExternalPropertyItem()
							{ Name = Constants.ToUmlConverter.ExternalPropertyName, Value = name});
					}
				}
			}
		}

		public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
		{
			// An unknown identifier yields an empty sequence rather than null or an exception.
			var intermediateObject = SourceRepository.GetObject(identifier);

			if (intermediateObject == null)
				return Enumerable.Empty<IIntermediateElement>();

			return Generate(intermediateObject);
		}

		/// <summary>
		/// This is an iterator, so nothing runs (lookups, logging, placeholder creation) until the
		/// caller enumerates it, and enumerating twice repeats all the work. Output order:
		/// stereotype elements, reference placeholders and relation elements, the implicit model if
		/// needed, the client references, and finally the converted object itself.
		/// </summary>
		private IEnumerable<IIntermediateElement> Generate(IIntermediateObject intermediateObject)
		{
			var type = intermediateObject.GetCodeBeamerType();
			// Client references are kept aside here and emitted near the end. The remaining
			// out-references are fetched again further down and turned into relations.
			var intermediateReferences = SourceRepository
				.GetOutReferences(intermediateObject.Identifier)
				.Where(x => x.GroupName == Constants.ToUmlConverter.ClientReference)
				.ToList();
			var intermediateObjectBuilder = new IntermediateObjectBuilder(
				intermediateObject.MetaInfo.ToBuilder(),
				intermediateObject.Identifier);
			// The object's display name is taken from the originator-name info tag of the source
			// metadata.
			intermediateObjectBuilder.AddOrUpdateTag(
				Constants.Converter.ObjectName,
				intermediateObject.MetaInfo.GetInfoTag(Constants.Converter.OriginatorName));

			// Without a matching rule nothing at all is emitted for the object. Debug logging
			// records the whole object, while the warning records only its type.
			if (!_map.TryGetRuleForObject(intermediateObject, out string targetUmlType, out IEnumerable<string> stereotypes, out var myUmlProperties))
			{
				if (_logger.IsDebugEnabled)
					_logger.Debug(Constants.Exceptions.ConverterFailedToResolveMappingRuleForObject, intermediateObject);
				else
					_logger.Warn(Constants.Exceptions.ConverterFailedToResolveMappingRuleForObject, type);

				yield break;
			}

			// If the builder cannot become the rule's UML type, the object is likewise dropped
			// with a warning.
			if (!intermediateObjectBuilder.ConvertToMyUmlInstanceOf(targetUmlType))
			{
				_logger.Warn(Constants.Exceptions.ConverterFailedToConvertToMyUmlInstanceOf, targetUmlType);

				yield break;
			}

			intermediateObjectBuilder.AddUmlTags();

			var appliedExternalValues = new List<string>();
			var versionNumber = intermediateObject.GetProperty(Constants.Converter.ObjectVersionNumber, Constants.Converter.PropertyValue);

			// A version number is copied only when the property exists, and it is then recorded in
			// the applied list.
			if (versionNumber != IntermediateProperty.Empty)
			{
				intermediateObjectBuilder.AddOrUpdateTag(
					Constants.ToUmlConverter.Version,
					versionNumber.Value);
				appliedExternalValues.Add(Constants.ToUmlConverter.AppliedExternalPropertyVersionNumber);
			}

			// Stereotype elements are emitted before the object, because it is produced last.
			foreach (var intermediateElement in intermediateObjectBuilder.ApplyStereotypes(this, stereotypes))
			{
				yield return intermediateElement;
			}

			// The description is marked as applied only if the builder already holds a non-empty
			// description tag at this point.
			if (!string.IsNullOrEmpty(intermediateObjectBuilder.GetTagValue(
				Constants.ToUmlConverter.Description,
				Constants.Strings.Empty)))
			{
				appliedExternalValues.Add(Constants.ToUmlConverter.AppliedExternalPropertyDescription);
			}

			// Mappings with an empty UML name are ignored entirely.
			var mappingTaggedValues = myUmlProperties.Where(item => !string.IsNullOrEmpty(item.MyUmlName));
			foreach (var mappingTaggedValue in mappingTaggedValues)
			{
				var referenceValue = intermediateObject.GetPropertyValue(
					mappingTaggedValue.ExternalName,
					Constants.Converter.PropertyValue,
					_isExportMapping ? Constants.Strings.Empty : null );

				// Null only arises outside export mode, when the source lacks the property.
				if (referenceValue == null)
				{
					continue;
				}

				// A non-empty value for the reference mapping is read as "name;id". An empty value
				// skips this branch and is handled like an ordinary mapping below.
				if (mappingTaggedValue.MyUmlName == Constants.ToUmlConverter.AppliedExternalPropertyReference && 
					!String.IsNullOrEmpty(referenceValue))
				{
					var referenceValueParts = referenceValue.Split(new[] { ';' },
						StringSplitOptions.RemoveEmptyEntries);

					// Splitting drops empty parts, so "a;;b" still gives two parts, while "a",
					// "a;b;c" or ";b" are skipped silently.
					if (referenceValueParts.Length != 2)
					{
						continue;
					}

					var referenceName = referenceValueParts[0];
					
					var referenceId = referenceValueParts[1];
					// When the referenced id is not in the repository, a dirty external-class
					// placeholder with that id and name is emitted and placed under the grouping
					// package.
					if (SourceRepository.GetObject((Identifier)referenceId) == null)
					{
						// Create placeholder target objects (external element reference placeholder objects)
						var placeholderPackageBuilder = MakeReferencesPlaceholderElement((Identifier)referenceId, referenceName, AllUmlTypes.EAExternalClass, true);
						placeholderPackageBuilder.MetaInfo.AddOrUpdateInfoTag(
							Constants.ToUmlConverter.PlaceholderTypeInformationTag,
							Constants.ToUmlConverter.ExternalReferencePlaceholder);
						Identifier placeholderPackageBuilderId;
						foreach (var intermediateElement in CreatePlaceholderGroupingPackageForExternalReferences(out placeholderPackageBuilderId))
						{
							yield return intermediateElement;
						}

						// The reference to the object itself is emitted whether or not a
						// placeholder was needed. The continue skips the applied list, so
						// reference mappings are never recorded there.
						yield return placeholderPackageBuilder.ToIntermediateObject();
						yield return new IntermediateReference(
							placeholderPackageBuilder.Identifier,
							placeholderPackageBuilderId,
							Constants.ToUmlConverter.ClientReference);
					}

					// target position 
					yield return new IntermediateReference(
						intermediateObjectBuilder.Identifier,
						(Identifier)referenceId,
						Constants.ToUmlConverter.ReferenceTargetReference);

					continue;
				}

				// The optional converter, for example the UTC date conversion, runs before the
				// value is stored.
				var taggedValue = mappingTaggedValue.ValueConverter != null
					? mappingTaggedValue.ValueConverter(referenceValue)
					: referenceValue;

				// Tagged values go into the applied list with a prefix; plain properties go in
				// under their bare UML name.
				if (mappingTaggedValue.IsTaggedValue)
				{
					intermediateObjectBuilder.AddOrUpdateTag(
						mappingTaggedValue.MyUmlName,
						taggedValue);
					appliedExternalValues.Add(Constants.ToUmlConverter.AppliedTaggedValuePrefix + mappingTaggedValue.MyUmlName);
				}
				else
				{
					// A name with exactly two non-empty colon-separated parts, such as "Ns:Name",
					// sets property "Name" as a qualified value. Any other shape, such as "Name"
					// or "a:b:c", uses the whole name as a plain property.
					var tokens = mappingTaggedValue.MyUmlName.Split(new[] { ':' },
						StringSplitOptions.RemoveEmptyEntries);

					if (tokens.Length == 2)
					{
						intermediateObjectBuilder.AddOrUpdateProperty(
							tokens[1],
							Constants.ToUmlConverter.QualifiedPropertyValue,
							taggedValue);
					}
					else
					{
						intermediateObjectBuilder.AddOrUpdateProperty(
							mappingTaggedValue.MyUmlName,
							Constants.ToUmlConverter.PropertyValue,
							taggedValue);
					}

					appliedExternalValues.Add(mappingTaggedValue.MyUmlName);
				}
			}

			// The applied list is joined with commas, for example "T:Version,T:Description", and
			// saved as an info tag so later steps know which values came from the tracker.
			intermediateObjectBuilder.MetaInfo.AddOrUpdateInfoTag(
				Constants.Converter.AppliedExternalProperties,
				string.Join(Constants.Strings.Comma, appliedExternalValues));

			// Create placeholder target objects (actual placeholder objects)
			var referencesToBeConverted = SourceRepository.GetOutReferences(intermediateObject.Identifier)
				.Where(x => x.GroupName != Constants.ToUmlConverter.ClientReference).ToList();

			foreach (var originalReference in referencesToBeConverted)
			{
				// A reference with no mapping rule is logged and skipped, and the other references
				// are still converted.
				if (!_map.TryGetRuleForReference(originalReference, out targetUmlType, out stereotypes))
				{
					if (_logger.IsDebugEnabled)
						_logger.Debug(Constants.Exceptions.ConverterFailedToResolveMappingRuleForObject, originalReference);
					else
						_logger.Warn(Constants.Exceptions.ConverterFailedToResolveMappingRuleForObject, originalReference.GroupName);

					continue;
				}

				// Relation elements are produced in full by CreateReferenceElements and then
				// streamed out.
				foreach (var intermediateElement in CreateReferenceElements(
					targetUmlType,
					stereotypes,
					originalReference))
				{
					yield return intermediateElement;
				}
			}

			// An element must sit below a package, so an ownerless object is given a client
			// reference to a fixed implicit model root. That root model is emitted with every such
			// object, always with the same identifier.
			var owner = SourceRepository.GetOwner(intermediateObject.Identifier);
			if (owner == null)
			{
				// Without an owner, an element (or implicit model) is placed to the model root;
				// but a model element has to be a descendant of a package
				var implicitModelBuilder = MakeReferencesPlaceholderElement(
					(Identifier)Constants.ToUmlConverter.ImplicitModelRootObject,
					Constants.Exporter.RootPackageString,
					AllUmlTypes.Model,
					false);

				// Adding the client reference to the same list emitted below makes the object's
				// owner reference appear together with its existing client references.
				intermediateReferences.AddReference(
					intermediateObjectBuilder.Identifier,
					implicitModelBuilder.Identifier,
					Constants.ToUmlConverter.ClientReference);
				yield return implicitModelBuilder.ToIntermediateObject();
			}

			// Null entries are filtered out before the references are yielded.
			var specialReferences = intermediateReferences
				.Where(x => x != null);
			foreach (var reference in specialReferences)
			{
				yield return reference;
			}

			// The object is built last, so every tag and property set above is included.
			yield return intermediateObjectBuilder.ToIntermediateObject();
		}

		/// <summary>
		/// Builds the whole result eagerly into a list: the relation, its source end, its target
		/// end, all linking references, and a placeholder for a target missing from the repository.
		/// </summary>
		private IEnumerable<IIntermediateElement> CreateReferenceElements(string targetUmlType, IEnumerable<string> stereotypes, IntermediateReference reference)
		{
			var elements = new List<IIntermediateElement>();
			var source = reference.Source;
			var target = reference.Target;

			// The relation id is derived from the source and target ids and the reference kind, so
			// converting the same link twice gives the same id. Links of different kinds between
			// the same pair of items get different ids.
			var relationBuilder = MakeReferencesPlaceholderElement(
				(Identifier)GuidGenerator.GetGuid(new[] { source.Id, target.Id, reference.GroupName }),
				Constants.Strings.Empty,
				targetUmlType.ToUmlType(),
				false);
			// The placeholder step has already typed the builder by UML enum. Converting by the
			// rule's type string here sets the exact mapped instance type; the result is not
			// checked.
			relationBuilder.ConvertToMyUmlInstanceOf(targetUmlType);
			relationBuilder.AddUmlTags();
			elements.AddRange(relationBuilder.ApplyStereotypes(this, stereotypes));
			// The relation is owned by its source item (client reference) and also records its
			// source and target.
			elements.Add(new IntermediateReference(relationBuilder.Identifier, source, Constants.ToUmlConverter.ClientReference));
			elements.Add(new IntermediateReference(relationBuilder.Identifier, source, Constants.ToUmlConverter.SourceReference));
			elements.Add(new IntermediateReference(relationBuilder.Identifier, target, Constants.ToUmlConverter.TargetReference));
			elements.Add(relationBuilder.ToIntermediateObject());

			// Source end of the relation
			var sourceEndBuilder = MakeReferencesPlaceholderElement(
				(Identifier)GuidGenerator.GetGuid(new[] { Constants.ToUmlConverter.SourceEnd, relationBuilder.Identifier.Id }),
				Constants.Strings.Empty,
				AllUmlTypes.Property,
				true);
			// Both ends are dirty Property objects marked as association ends. Each end's id is
			// derived from the relation id, so the ends are as stable as the relation.
			sourceEndBuilder.MetaInfo.AddOrUpdateInfoTag(Constants.ToUmlConverter.IsAssociationEndInformationTag, Constants.Strings.True);
			// Aggregation and composition both mark the source end: shared for aggregation,
			// composite for composition.
			if (targetUmlType == AllUmlTypes.UmlAggregation.ToString() || targetUmlType == AllUmlTypes.UmlComposition.ToString())
			{
				sourceEndBuilder.AddOrUpdateProperty(
					Constants.ToUmlConverter.PropertyAggregation,
					Constants.ToUmlConverter.QualifiedPropertyValue,
					(targetUmlType == AllUmlTypes.UmlAggregation.ToString() ? AggregationKinds.Shared : AggregationKinds.Composite).ToInvariantString());
			}

			// The source end is typed by the source item and registered on the relation as a
			// member end.
			elements.Add(sourceEndBuilder.ToIntermediateObject());
			elements.Add(new IntermediateReference(sourceEndBuilder.Identifier, relationBuilder.Identifier, Constants.ToUmlConverter.ClientReference));
			elements.Add(new IntermediateReference(sourceEndBuilder.Identifier, source, Constants.ToUmlConverter.ReferenceTypeReference));
			elements.Add(new IntermediateReference(sourceEndBuilder.Identifier, source, Constants.ToUmlConverter.ReferenceTargetReference));
			elements.Add(new IntermediateReference(sourceEndBuilder.Identifier, relationBuilder.Identifier, Constants.ToUmlConverter.MemberEndReference));

			// Target end of the relation
			var targetEndBuilder = MakeReferencesPlaceholderElement(
				(Identifier)GuidGenerator.GetGuid(new[] { Constants.ToUmlConverter.TargetEnd, relationBuilder.Identifier.Id }),
				Constants.Strings.Empty,
				AllUmlTypes.Property,
				true);
			targetEndBuilder.MetaInfo.AddOrUpdateInfoTag(Constants.ToUmlConverter.IsAssociationEndInformationTag, Constants.Strings.True);
			// For aggregation and composition the target end is set to kind none, because only the
			// source end carries the aggregation.
			if (targetUmlType == AllUmlTypes.UmlAggregation.ToString() || targetUmlType == AllUmlTypes.UmlComposition.ToString())
			{
				targetEndBuilder.AddOrUpdateProperty(
					Constants.ToUmlConverter.PropertyAggregation,
					Constants.ToUmlConverter.QualifiedPropertyValue,
					AggregationKinds.None.ToInvariantString());
			}

			// Only the target end is marked navigable and registered as the navigable end, so the
			// relation reads from source to target.
			targetEndBuilder.AddOrUpdateProperty(
				Constants.ToUmlConverter.PropertyIsNavigable,
				Constants.ToUmlConverter.PropertyValue,
				Constants.Strings.True);
			elements.Add(targetEndBuilder.ToIntermediateObject());
			elements.Add(new IntermediateReference(targetEndBuilder.Identifier, relationBuilder.Identifier, Constants.ToUmlConverter.ClientReference));
			elements.Add(new IntermediateReference(targetEndBuilder.Identifier, target, Constants.ToUmlConverter.ReferenceTypeReference));
			elements.Add(new IntermediateReference(targetEndBuilder.Identifier, target, Constants.ToUmlConverter.ReferenceTargetReference));
			elements.Add(new IntermediateReference(targetEndBuilder.Identifier, relationBuilder.Identifier, Constants.ToUmlConverter.NavigableEndReference));

			// The placeholder reuses the target identifier, so the references already emitted
			// above resolve to it. When the repository is a Reader, its id translation supplies
			// the displayed name; otherwise the raw target id is used.
			if (SourceRepository.GetObject(target) == null)
			{
				// Create a placeholder for a target that is not part of the source repository
				var externalId = (SourceRepository as Reader)?.EaGuidToCbId(target.Id) ?? target.Id;
				Identifier placeholderPackageId;
				elements.AddRange(CreatePlaceholderGroupingPackageForExternalReferences(out placeholderPackageId));

				var placeholderBuilder = MakeReferencesPlaceholderElement(
					target,
					Placeholders.GetPlaceholderObjectName(externalId),
					AllUmlTypes.EAExternalClass,
					true);
				placeholderBuilder.AddOrUpdateTag(Constants.Converter.ObjectName, externalId);
				placeholderBuilder.MetaInfo.AddOrUpdateInfoTag(
					Constants.ToUmlConverter.PlaceholderTypeInformationTag,
					Constants.ToUmlConverter.ExternalReferencePlaceholder);
				elements.Add(placeholderBuilder.ToIntermediateObject());
				elements.Add(new IntermediateReference(placeholderBuilder.Identifier, placeholderPackageId, Constants.ToUmlConverter.ClientReference));
			}

			return elements;
		}

		/// <summary>
		/// Emits a model element with a fixed alias id and, below it, a dirty grouping package
		/// whose id and name are derived from the first root object's originator name and name
		/// property. The package id is returned through the out parameter.
		/// </summary>
		private IEnumerable<IIntermediateElement> CreatePlaceholderGroupingPackageForExternalReferences(out Identifier placeholderPackageBuilderId)
		{
			// When the flag is set or the repository has no root objects, the list comes back
			// empty and the id stays null.
			placeholderPackageBuilderId = null;
			var placeholderElements = new List<IIntermediateElement>();

			if (!_placeholderPackageCreated)
			{
				// Get the first root object and set it as root object ("Model" element in EA) of this package
				var firstRootObject = SourceRepository.GetRootObjects().FirstOrDefault();
				if (firstRootObject != null)
				{
					var firstRootObjectName =
						firstRootObject.GetPropertyValue(Constants.Converter.PropertyName,
							Constants.Converter.PropertyValue,
							Constants.Strings.Empty);
					var rootName = firstRootObject.MetaInfo.GetInfoTag(Constants.Converter.OriginatorName);

					// The package id depends only on the first root object, so every call that
					// produces it yields the same id.
					placeholderPackageBuilderId = Placeholders.GetPlaceholderGroupingPackageId((Identifier)rootName, firstRootObjectName);

					placeholderElements.Add(MakeReferencesPlaceholderElement((Identifier)Constants.ToUmlConverter.AliasModelElement, Constants.ToUmlConverter.ExternalReferencesModelElementName, AllUmlTypes.Model, true).ToIntermediateObject());
					placeholderElements.Add(MakeReferencesPlaceholderElement(
						placeholderPackageBuilderId,
						Placeholders.GetPlaceholderGroupingPackageName((Identifier)rootName, firstRootObjectName), 
						AllUmlTypes.Package,
						true).ToIntermediateObject());
					placeholderElements.Add(new IntermediateReference(
						placeholderPackageBuilderId,
						(Identifier)Constants.ToUmlConverter.AliasModelElement,
						Constants.ToUmlConverter.ClientReference));
				}
			}

			return placeholderElements;
		}

		/// <summary>
		/// Creates a builder already typed, tagged and named, and returns it unbuilt so callers can
		/// add tags or properties before calling ToIntermediateObject. Setting isDirty adds the
		/// dirty-model info tag.
		/// </summary>
		private IntermediateObjectBuilder MakeReferencesPlaceholderElement(Identifier identifier, string name, AllUmlTypes allUmlType, bool isDirty = false)
		{
			var builder = new IntermediateObjectBuilder(identifier);
			builder.ConvertToMyUmlInstanceOf(allUmlType);
			builder.AddUmlTags();
			builder.AddOrUpdateProperty(Constants.ToUmlConverter.PropertyName,
				Constants.ToUmlConverter.PropertyValue,
				name);

			if (isDirty)
			{
				builder.MetaInfo.AddOrUpdateInfoTag(Constants.ToUmlConverter.IsDirtyModelInformationTag, Constants.Strings.True);
			}

			return builder;
		}

		/// <summary>
		/// Value converter registered in _valueConverters; it passes the source date text through
		/// the ToUTCDateString extension.
		/// </summary>
		private static string ConvertToDateString(string dateString)
		{
			return dateString.ToUTCDateString();
		}
	}
}
