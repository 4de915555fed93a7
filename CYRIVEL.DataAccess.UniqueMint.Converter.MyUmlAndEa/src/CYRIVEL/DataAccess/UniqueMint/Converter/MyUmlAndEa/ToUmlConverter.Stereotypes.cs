/*
 * Resolves which stereotype object applies to a converted element and emits the intermediate
 * objects, references and tags that attach it. GetAdvancedStereotypeObject searches the profiles
 * first, then falls back to the source repository by identifier, by assigned-to references and
 * finally by composed identifiers. GetClassifierProfileMappedTagsList builds on that result: it
 * fabricates an ad hoc stereotype object when nothing is found, then adds stereotype references
 * and mapped tags. Smaller helpers normalise tag values, build deletion requests when stereotype
 * lists change, fabricate package extension builders and parse send/receive pair tags. Most
 * members read the shared SourceRepository and Profiles, and several change the builder passed in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.UseCase;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
	public partial class ToUmlConverter : ConverterBase
	{
		#region Private Static Methods
		/// <summary>
		/// Searches the profiles in order for objects assigned to the stereotype name and returns
		/// the first profile's best match, with sourceModel set to that profile. If the name is
		/// empty or no profile matches, it returns null and sourceModel stays null. Within a
		/// profile, the choice falls through four tiers: a base element GUID equal to the
		/// assignee's table (ignoring case), then a metaclass that the assignee's UML type accepts,
		/// then an entry with no base GUID, then any entry.
		/// </summary>
		private IIntermediateObject GetAdvancedStereotypeObject(MetaInfoBuilder assigneeMetaInfoBuilder, string stereotypeFqName, out IModelView sourceModel)
		{
			sourceModel = null;
			if (!string.IsNullOrEmpty(stereotypeFqName))
			{
				ReadUmlTypeInfo(assigneeMetaInfoBuilder, out string assigneeEaTable, out string _, out AllUmlTypes assigneeUmlType);
				foreach (var profile in Profiles)
				{
					// Each assigned-to in-reference's source object is paired with its base
					// element GUID property and the FqName of its metaclass tag, which the tiers
					// below compare against.
					var assignedList = profile.GetInReferences(stereotypeFqName, ReferenceData.Instance.AssignedTo).Select(_ => profile.GetObject(_.Source)).Select(_ => new
					{
						element = _,
						res = (_.GetPropertyValue(PropertyData.Instance.BaseElementGuidPropertyName, ValueTypeData.Instance.GuidValueType, string.Empty), // Stereotype dependency Target GUID
							FqName(_.GetTagValue(TagData.Instance.MetaclassTagName, string.Empty))) // Stereotype dependency Target FQ name
					}).ToList();
					var stereotypeClassification = assignedList.FirstOrDefault(_ => string.Equals(_.res.Item1, assigneeEaTable , StringComparison.OrdinalIgnoreCase));
					if (stereotypeClassification == null)
					{
						stereotypeClassification = assignedList.FirstOrDefault(_ => assigneeUmlType.HasEaStereotypeClassification(_.res.Item2));
					}

					if (stereotypeClassification == null)
					{
						// No "adjacent" profile element targeting the actual assignee
						stereotypeClassification = assignedList.FirstOrDefault(_ => string.IsNullOrEmpty(_.res.Item1));
					}

					if (stereotypeClassification == null)
					{
						// No suitable "adjacent" profile element targeting the actual assignee
						stereotypeClassification = assignedList.FirstOrDefault();
					}

					// Returning inside the loop means an earlier profile wins, even if a later
					// profile would match a stricter tier.
					if (stereotypeClassification != null)
					{
						sourceModel = profile;
						return stereotypeClassification.element;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Adds repository fallbacks to the profile lookup, each tried only when the previous one
		/// yields nothing. First comes the object at identifierFallback, if its base GUID equals
		/// guidFallback or the stereotype name and its base type applies to the assignee. Next is
		/// the applicable object among repository sources assigned to the stereotype name. Last,
		/// when the name is empty and only a GUID is given, come composed identifiers. Only the
		/// profile lookup sets sourceModel, so it is null for every fallback result.
		/// </summary>
		private IIntermediateObject GetAdvancedStereotypeObject(MetaInfoBuilder assigneeMetaInfoBuilder, string stereotypeFqName, string guidFallback, Identifier identifierFallback, out IModelView sourceModel)
		{
			ReadUmlTypeInfo(assigneeMetaInfoBuilder, out string assigneeEaTable, out string assigneeEaType, out AllUmlTypes assigneeUmlType);

			var resultElement = GetAdvancedStereotypeObject(assigneeMetaInfoBuilder, stereotypeFqName, out sourceModel);
			if (resultElement != null)
			{
				return resultElement;
			}

			var baseObject = SourceRepository.GetObject(identifierFallback);
			if (baseObject != null)
			{
				var assigneeName = baseObject.GetPropertyValue(PropertyData.Instance.BaseElementGuidPropertyName, ValueTypeData.Instance.GuidValueType, string.Empty);
				if (assigneeName == guidFallback || assigneeName == stereotypeFqName)
				{
					var baseElementEaType = ((IReadOnlyIntermediateObject)baseObject).GetPropertyValue(PropertyData.Instance.BaseElementEaTypePropertyName, ValueTypeData.Instance.GuidValueType, string.Empty);
					if (EaSpecificTools.IsStereotypeApplicable(baseElementEaType, assigneeEaTable, assigneeEaType, assigneeUmlType))
					{
						return baseObject;
					}
				}
			}

			var adjacentReferencesList = SourceRepository.GetInReferences(stereotypeFqName, ReferenceData.Instance.AssignedTo).Select(GetSourceObject).Where(_ => _ != null).ToList();
			// The selector returns each candidate's profile tagged name in lower case, or an empty
			// string when the property is missing.
			var element = EaSpecificTools.GetStereotypeApplicable(adjacentReferencesList, _ => _.GetPropertyValue(PropertyData.Instance.NameAsProfileTaggedValueName, StringValueType.Instance, string.Empty).ToLowerInvariant(),
				assigneeEaTable, assigneeEaType, assigneeUmlType);
			if (element != null)
			{
				return element;
			}

			if (string.IsNullOrEmpty(stereotypeFqName))
			{
				// Two composed identifiers are tried in order, built from guidFallback plus the
				// lower-cased assignee type string, then plus the lower-cased UML type name; for
				// guidFallback "X" and type "Class" the first is EAID_X_class_.
				if(string.IsNullOrEmpty(identifierFallback?.Id) && !string.IsNullOrEmpty(guidFallback))
				{
					// Tentative de récupération par Guid comme index
					baseObject = SourceRepository.GetObject($"EAID_{guidFallback}_{assigneeEaType.ToLowerInvariant()}_") ??
					SourceRepository.GetObject($"EAID_{guidFallback}_{assigneeUmlType.ToStringFast().ToLowerInvariant()}_");
					if(baseObject != null)
					{
						return baseObject;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Resolves the stereotype for the builder's element, returns the intermediate elements
		/// that apply it and updates the builder's tags in place. If no stereotype object is found
		/// and a name is given, it fabricates an ad hoc stereotype object. That object is emitted,
		/// with a root ownership reference, only when no profile already holds the name. When a
		/// profile object is found under the profile prefix, its Extension children copy their
		/// source type into reduction tags. Stereotype references, initial assignee tags and tag
		/// mappings follow.
		/// </summary>
		private IEnumerable<IIntermediateElement> GetClassifierProfileMappedTagsList(IntermediateObjectBuilder iob, string assigneeFqName, string guidFallback, string identifierFallback, bool hasStereotype, params Tuple<string, string, string>[] mappings)
		{
			// Keeps the name as passed in, because assigneeFqName is replaced by guidFallback when
			// empty and later checks need the original.
			var localAssigneeFqName = assigneeFqName;
			var sourceObject = GetAdvancedStereotypeObject(iob.MetaInfo, assigneeFqName, guidFallback, (Identifier)(identifierFallback ?? string.Empty), out IModelView sourceModel);

			if (string.IsNullOrEmpty(assigneeFqName))
			{
				assigneeFqName = guidFallback;
			}

			List<IIntermediateElement> result = new List<IIntermediateElement>();
			// Only if hasStereotype
			if (hasStereotype)
			{
				// guidFallback serves as the base element type here. It is replaced by the
				// builder's type when that type ends with "::" plus it, so for type "Pkg::Class"
				// and guidFallback "Class" the tag receives "Pkg::Class".
				var baseElementEaType = guidFallback; // Stereotype base element type
				var eaType = iob.MetaInfo.GetInfoTag(InfoTagData.Instance.UmlBaseElementEaType);
				if (eaType != null && eaType.EndsWith("::" + guidFallback, StringComparison.Ordinal))
				{
					baseElementEaType = eaType;
				}

				iob.AddOrUpdateTag(TagData.Instance.AssigneeReduction, baseElementEaType);
			}

			// Without a resolved object, the identifier is composed from the name, e.g.
			// "EAID_Foo_" for "Foo"; below, it is replaced by a generated GUID when the foreign
			// element exists.
			var localIdentifier = sourceObject != null ? sourceObject.Identifier : (Identifier)("EAID_" + assigneeFqName + "_");
			var localForeignElement = string.IsNullOrEmpty(identifierFallback) ? null : SourceRepository.GetObject((Identifier)identifierFallback);
			if (sourceObject == null)
			{
				if (localForeignElement != null)
				{
					localIdentifier = (Identifier)GuidGenerator.GetGuid("AdHocStereotype", assigneeFqName);
					var elementOrigin = localForeignElement.GetPropertyValue(PropertyData.Instance.BaseElementEaTypePropertyName, ValueTypeData.Instance.GuidValueType, string.Empty);
					Logger.Debug("Element ({0}) base could not be found => will fabricate an adhoc stereotype with EA type {1} ({2} {3})", identifierFallback, elementOrigin, iob.Identifier, iob.MetaInfo);
				}

				// When no stereotype name was passed, the empty result is returned, although the
				// assignee reduction tag may already be on the builder.
				if (string.IsNullOrEmpty(localAssigneeFqName) || string.IsNullOrEmpty(assigneeFqName))
				{
					return result;
				}

				var assigneeMetaInfoBuilder = new MetaInfoBuilder();
				var assigneeInheritedIntermediateObjectBuilder = new IntermediateObjectBuilder(assigneeMetaInfoBuilder, localIdentifier);

				// The core name is the full name with every match of ProfileNameWithSeparatorRegex
				// removed. It becomes the base GUID property, while the full name is kept as the
				// profile tagged name.
				var assigneeCoreName = ProfileNameWithSeparatorRegex.Replace(assigneeFqName, string.Empty);
				assigneeInheritedIntermediateObjectBuilder.AddOrUpdateProperty(PropertyData.Instance.BaseElementGuidPropertyName, ValueTypeData.Instance.GuidValueType, assigneeCoreName);
				assigneeInheritedIntermediateObjectBuilder.AddOrUpdateProperty(PropertyData.Instance.NameAsProfileTaggedValueName, StringValueType.Instance, assigneeFqName);
				// The fabricated object gets a full property set with empty defaults, public
				// visibility and a false abstract flag.
				assigneeInheritedIntermediateObjectBuilder.AddOrUpdateProperty(PropertyData.Instance.Guid, StringValueType.Instance, string.Empty);
				assigneeInheritedIntermediateObjectBuilder.AddOrUpdateProperty(PropertyData.Instance.ExpressionPropertyName, StringValueType.Instance, string.Empty);
				assigneeInheritedIntermediateObjectBuilder.AddOrUpdateProperty(PropertyData.Instance.BaseElementEaTypePropertyName, StringValueType.Instance, string.Empty);
				assigneeInheritedIntermediateObjectBuilder.AddOrUpdateProperty(PropertyData.Instance.VisibilityPropertyName, ValueTypeData.Instance.VisibilityKindValueType, _publicVisibilityKind);
				assigneeInheritedIntermediateObjectBuilder.AddOrUpdateProperty(PropertyData.Instance.StereotypeAbstractProfileTaggedValueName, StringValueType.Instance, TagData.Instance.False);
				assigneeInheritedIntermediateObjectBuilder.AddOrUpdateProperty(PropertyData.Instance.HasStereotype, StringValueType.Instance, string.Empty);

				assigneeInheritedIntermediateObjectBuilder.AddOrUpdateProperty(PropertyData.Instance.IsAdhoc, StringValueType.Instance, string.Empty);

				// Meta-info marks the object as a stereotype with the none table for both base and
				// reduction types.
				assigneeMetaInfoBuilder.AddOrUpdateInfoTag(InfoTagData.Instance.UmlBaseElementType, _umlTypeStereotype);
				assigneeMetaInfoBuilder.AddOrUpdateInfoTag(InfoTagData.Instance.UmlBaseElementEaType, _noneEaTable);
				assigneeMetaInfoBuilder.AddOrUpdateInfoTag(InfoTagData.Instance.UmlBaseElementInitialEaType, AllUmlTypes.Stereotype.ToInvariantString());
				assigneeMetaInfoBuilder.AddOrUpdateInfoTag(InfoTagData.Instance.UmlReductionBaseElementEaType, _noneEaTable);

				// When a profile already holds the name, nothing is fabricated, yet the stereotype
				// references below still point to localIdentifier.
				if (Profiles.All(_ => _.GetObject(assigneeFqName) == null))
				{
					// Only if it does not already exist externally
					result.Add(assigneeInheritedIntermediateObjectBuilder.ToIntermediateObject());
					var rr = new IntermediateReference(assigneeInheritedIntermediateObjectBuilder.Identifier, ReferenceData.Instance.Root, ReferenceData.Instance.NameAsElementOwnership);
					result.Add(rr);
				}
			}
			else
			{
				// assigneeFqName is the "thinner" stereotype name (can be a GUID too)
				if (sourceModel != null && assigneeFqName.StartsWith(AknProfile.Prefix, StringComparison.Ordinal))
				{
					// This is the trick to assign profile element an EA type
					foreach (var childIdentifier in sourceModel.GetOwned(sourceObject.Identifier))
					{
						var child = sourceModel.GetObject(childIdentifier);
						// For each Extension child, a tag named from the reduction template with
						// the name and the child's base GUID receives the child's source type
						// tagged value. This is skipped when the builder's element owns an object
						// whose id starts with the child's base stereotype reference.
						if (child?.GetUmlType() == AllUmlTypes.Extension)
						{
							var baseStereotypeRef = child.GetTagValue(TagData.Instance.BaseStereotype, string.Empty);
							var stereotypeName = child.GetPropertyValue(PropertyData.Instance.BaseElementGuidPropertyName, ValueTypeData.Instance.GuidValueType, null);
							var initialAssigneeFqName = string.Format(TagData.Instance.AssigneeReductionTagTemplate, assigneeFqName, stereotypeName);
							if (!IsEaSpecificStereotype(iob.Identifier, baseStereotypeRef))
							{
								var escapedTaggedValue = child.GetPropertyValue(PropertyData.Instance.SourceEaTypeTaggedValue, ValueTypeData.Instance.GuidValueType, string.Empty);
								iob.AddOrUpdateTag(initialAssigneeFqName, escapedTaggedValue);
							}
						}
					}
				}
			}

			// Only if hasStereotype
			if (hasStereotype)
			{
				// The application-source reference depends on hasStereotype, while the Stereotypes
				// reference is added on every path that reaches this point.
				result.Add(new IntermediateReference(iob.Identifier, localIdentifier, ReferenceData.Instance.StereotypeApplicationSource));
			}

			result.Add(new IntermediateReference(iob.Identifier, localIdentifier, ReferenceData.Instance.Stereotypes));
			// Initial assignee tags are keyed by guidFallback and are recorded only for names
			// outside the profile prefix. The element tag is added only when identifierFallback
			// resolved to an object.
			if (!string.IsNullOrEmpty(localAssigneeFqName) && !localAssigneeFqName.StartsWith(AknProfile.Prefix, StringComparison.Ordinal))
			{
				if (localForeignElement != null)
				{
					iob.AddTag(TagData.Instance.AllInitialAssigneeFqNamePrefix + guidFallback + TagData.Instance.AllInitialAssigneeFqNameIsElementSuffix, identifierFallback);
				}

				iob.AddTag(TagData.Instance.AllInitialAssigneeFqNamePrefix + guidFallback + TagData.Instance.AllInitialAssigneeFqNameSuffix, localAssigneeFqName);
			}

			// Each tag whose name matches a mapping's first item (ignoring case) has its value
			// replaced by the second item. If the third item is non-empty and the second names an
			// existing repository object, a reference of that kind to it is also emitted.
			foreach (var tagValue in iob.Tags)
			{
				var mapping = mappings.FirstOrDefault(_ => string.Equals(_.Item1, tagValue.Name, StringComparison.InvariantCultureIgnoreCase));
				if (mapping != null)
				{
					iob.AddOrUpdateTag(tagValue.Name, mapping.Item2);
					if (!string.IsNullOrEmpty(mapping.Item3) && mapping.Item2 != null && SourceRepository.GetObject(mapping.Item2) != null)
					{
						result.Add(new IntermediateReference(iob.Identifier, mapping.Item2, mapping.Item3));
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Passes no GUID or identifier fallback and false for hasStereotype, so no reduction tag
		/// or application-source reference is produced.
		/// </summary>
		private IEnumerable<IIntermediateElement> GetClassifierProfileMappedTagsList(IntermediateObjectBuilder intermediateObject, string stereotypeFqName, params Tuple<string, string, string>[] mappings)
		{
			return GetClassifierProfileMappedTagsList(intermediateObject, stereotypeFqName, string.Empty, null, false, mappings);
		}

		/// <summary>
		/// Returns the source of the first ReflectsUml reference pointing at id, or id itself when
		/// there is none or the source is empty.
		/// </summary>
		private string FetchReflectedElementId(string id)
		{
			var referenceObjectId = SourceRepository.GetInReferences(id, ReferenceData.Instance.ReflectsUml).Select(_ => _.Source).FirstOrDefault();
			if (referenceObjectId != null && referenceObjectId != Identifier.Empty)
			{
				return referenceObjectId.Id;
			}

			return id;
		}

		/// <summary>
		/// Identifiers shorter than 19 characters give null; otherwise their first 19 characters
		/// are looked up through TaggedValueMap.QualifiedName.
		/// </summary>
		private string EaTypeFromId(Identifier id)
		{
			var eaType = id.Id.Length < 19 ? null : TaggedValueMap.QualifiedName(id.Id.Substring(0, 19));

			return eaType;
		}

		/// <summary>
		/// True only when guidPrefix is non-empty and some object owned by id has an identifier
		/// starting with it, compared ordinally.
		/// </summary>
		private bool IsEaSpecificStereotype(Identifier id, string guidPrefix)
		{
			var isEaSpecificStereotype = false;
			if (!string.IsNullOrEmpty(guidPrefix))
			{
				isEaSpecificStereotype = SourceRepository.GetOwned(id).Any(x => x.Id.StartsWith(guidPrefix, StringComparison.Ordinal));
			}

			return isEaSpecificStereotype;
		}

		/// <summary>
		/// Lazily yields deletion requests for stereotype entries that changed. It yields nothing
		/// unless there are at least two deletion candidates, at least two previous entries and no
		/// more new entries than previous ones. Walking new entries from last to first, an entry is
		/// deleted when it is an AknProfile entry whose key differs from both of the first two
		/// previous keys. Otherwise it is deleted when its key differs from the previous key at the
		/// same index. deletionCandidates must hold an entry at i + 1 for each index.
		/// </summary>
		private IEnumerable<IIntermediateElement> GetClearExtensions(IIntermediateObject nameItem, List<KeyValuePair<string, string>> previousStereotypes, List<KeyValuePair<string, string>> newStereotypes, List<string> deletionCandidates)
		{
			if (deletionCandidates.Count > 1 && previousStereotypes.Count > 1 && previousStereotypes.Count >= newStereotypes.Count)
			{
				for (var i = newStereotypes.Count - 1; i >= 0; i--)
				{
					if (newStereotypes[i].Value == AknProfile.Identifier && previousStereotypes.Exists(_ => _.Value == AknProfile.Identifier) && newStereotypes[i].Key != previousStereotypes[0].Key && newStereotypes[i].Key != previousStereotypes[1].Key)
					{
						yield return DataAccessContext.CreateDeletionRequest(deletionCandidates[i + 1].AsEaIdentifier(), deletionCandidates[i].AsEaIdentifier(), nameItem.Identifier, 0, newStereotypes.Count);
					}
					else if (newStereotypes[i].Key != previousStereotypes[i].Key)
					{
						yield return DataAccessContext.CreateDeletionRequest(deletionCandidates[i + 1].AsEaIdentifier(), deletionCandidates[i].AsEaIdentifier(), nameItem.Identifier, 0, newStereotypes.Count);
					}
				}
			}
		}

		/// <summary>
		/// "general" in any case, plus exact "general::generalization" and "generalization", become
		/// "general"; anything else, e.g. "Generalization", becomes "custom". value must not be
		/// null.
		/// </summary>
		private string AdjustSpecialization(string value)
		{
			if (value.ToLower() == "general"
				|| value == "general::generalization"
				|| value == "generalization")
			{
				return "general";
			}

			return "custom";
		}

		/// <summary>
		/// "good" maps to Composite and "bad" to Shared, both ignoring case; null, empty or any
		/// other value maps to None.
		/// </summary>
		private string AdjustAggregation(string value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				if (value.Equals("good", StringComparison.InvariantCultureIgnoreCase))
				{
					return AggregationKinds.Composite.ToInvariantString();
				}

				if (value.Equals("bad", StringComparison.InvariantCultureIgnoreCase))
				{
					return AggregationKinds.Shared.ToInvariantString();
				}
			}
			return AggregationKinds.None.ToInvariantString();
		}

		private string AdjustValueKind(string value)
		{
			// Null and empty both become the literal "not specified"; any other value passes
			// through unchanged.
			if (string.IsNullOrEmpty(value))
			{
				return "not specified";
			}
			return value;
		}

		private string AdjustVisibilityValueKinds(string rawVisibility)
		{
			// Spaces become underscores before parsing, so "package private" is parsed as
			// "package_private"; rawVisibility must not be null.
			var protoVisibility = _visibilityKindsParser(rawVisibility.Replace(" ", "_"));
			var visibility = _fastVisibilityKindToString(protoVisibility);
			return visibility;
		}

		/// <summary>
		/// Returns a closure over the builder, so each lookup reads its meta-info when the selector
		/// is called, not when AdjustRefRM runs.
		/// </summary>
		private Func<string, string> AdjustRefRM(IntermediateObjectBuilder intermediateObject)
		{
			string selector(string metaInfoTag)
			{
				return intermediateObject.MetaInfo.GetInfoTag(metaInfoTag);
			}

			return selector;
		}

		/// <summary>
		/// Only display types that fail to parse are rewritten. The IsX value becomes
		/// local_UseCase; any other becomes FeatureDiagram, with the original text kept in the
		/// synced diagram type tag. Parsing ignores case and treats spaces as underscores, and a
		/// missing tag counts as empty, which fails to parse.
		/// </summary>
		private void ManageLongXmiValue(IntermediateObjectBuilder intermediateObjectBuilder, IIntermediateObject element)
		{
			var diaghramType = element.MetaInfo.GetInfoTag(InfoTagData.Instance.UmlDiagramDisplayType) ?? string.Empty;
			if (!Enum.TryParse(diaghramType.Replace(" ", "_"), true, out DiagramTypes obj))
			{
				var isxNutNorm = diaghramType == InteropTools.DiagramTypeIsX;
				intermediateObjectBuilder.MetaInfo.AddOrUpdateInfoTag(InfoTagData.Instance.UmlDiagramDisplayType, isxNutNorm ? DiagramTypes.local_UseCase.ToInvariantString() : DiagramTypes.FeatureDiagram.ToInvariantString());
				if (!isxNutNorm)
				{
					intermediateObjectBuilder.AddOrUpdateTag(TagData.Instance.SyncedDiagramTypeTag, diaghramType);
				}
			}
		}

		/// <summary>
		/// Builds a package object whose identifier is a GUID generated from the extension and
		/// identifier ids, with empty property and tag defaults. The builder is returned
		/// unconverted to the caller.
		/// </summary>
		private static IntermediateObjectBuilder CreateProfileObjectBuilder(Identifier identifier, Identifier extensionData)
		{
			var mib = new MetaInfoBuilder();
			mib.AddOrUpdateInfoTag(InfoTagData.Instance.UmlBaseElementType, AllUmlTypes.Package.ToInvariantString());
			mib.AddOrUpdateInfoTag(InfoTagData.Instance.UmlBaseElementEaType, InteropTools.PackageEaTypeTag);
			mib.AddOrUpdateInfoTag(InfoTagData.Instance.UmlBaseElementInitialEaType, AllUmlTypes.Stereotype.ToInvariantString());
			mib.AddOrUpdateInfoTag(InfoTagData.Instance.UmlReductionBaseElementEaType, CYRIVEL.DataModels.EaDb.AllEaTypes.None.ToInvariantString());
			var guid = GuidGenerator.GetGuid("PackageExtension", extensionData.Id, identifier.Id);
			var iob = new IntermediateObjectBuilder(mib, (Identifier)guid);
			iob.AddOrUpdateProperty(PropertyData.Instance.BaseElementGuidPropertyName, ValueTypeData.Instance.GuidValueType, string.Empty);
			iob.AddOrUpdateProperty(PropertyData.Instance.Guid, StringValueType.Instance, string.Empty);
			iob.AddOrUpdateProperty(PropertyData.Instance.VisibilityPropertyName, ValueTypeData.Instance.VisibilityKindValueType, _publicVisibilityKind);
			iob.AddOrUpdateProperty(PropertyData.Instance.IsAbstractPropertyName, StringValueType.Instance, TagData.Instance.False);
			iob.AddOrUpdateProperty(PropertyData.Instance.ExpressionPropertyName, StringValueType.Instance, string.Empty);
			iob.AddOrUpdateTag(TagData.Instance.PackageVersionTag, string.Empty);
			iob.AddOrUpdateTag(TagData.Instance.RequiredProfilesTag, string.Empty);
			iob.AddOrUpdateTag(TagData.Instance.FqPackageNameTag, string.Empty);
			Logger.Trace("An extension was fabricated {0} for {1} and is named {2}", extensionData, identifier, guid);
			return iob;
		}

		private static string ConvertDateTimeToUmlDateTimeFormat(string dateTimeAsString)
		{
			return dateTimeAsString.ToUTCDateString();
		}

		/// <summary>
		/// Reads the object's send/receive pairs property and finds the entry whose Guid group
		/// equals the target id. Inside that entry's Virtuals text, it finds the entry for the
		/// connector id and pairs its Coords and Typ captures by position. The 'T' value is parsed
		/// into bufferSize and the 'A' value into avgArrivalPeriod. Returns true only when both
		/// parse; on failure, the outputs are 0, except that bufferSize keeps its value when only
		/// the arrival period fails.
		/// </summary>
		private bool TryParseUmlSendReceivePairTag(Identifier identifier, Identifier connectorId, Identifier targetElementId, out long bufferSize, out long avgArrivalPeriod)
		{
			bufferSize = 0;
			avgArrivalPeriod = 0;
			var obj = SourceRepository.GetObject(identifier);
			var tagValue = obj?.GetPropertyValue(PropertyData.Instance.UmlSendReceivePairsTag, ValueTypeData.Instance.XmiType, TagData.Instance.EmptyTag);
			if (!string.IsNullOrEmpty(tagValue))
			{
				var matches = virtualEndElementsRegex.Matches(tagValue).OfType<Match>();
				var firstOrDefault = matches.FirstOrDefault(_ => _.Groups["Guid"].Value == targetElementId.Id);
				var value = firstOrDefault?.Groups["Virtuals"].Value;
				if (!string.IsNullOrEmpty(value))
				{
					var matchCollection = virtualEndsRegex.Matches(value);
					var source = matchCollection.OfType<Match>();
					var match = source.FirstOrDefault(_ => _.Groups["Guid"].Value == connectorId.Id);
					var list = match?.Groups["Coords"].Captures.OfType<Capture>().Zip(match.Groups["Typ"].Captures.OfType<Capture>(), (coord, typ) => new KeyValuePair<char, string>(System.Convert.ToChar(typ.Value), coord.Value)).ToList();
					if (list != null)
					{
						if (long.TryParse(list.FirstOrDefault(_ => _.Key == 'T').Value ?? TagData.Instance.EmptyTag, out bufferSize))
						{
							return long.TryParse(list.FirstOrDefault(_ => _.Key == 'A').Value ?? TagData.Instance.EmptyTag, out avgArrivalPeriod);
						}

						return false;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Runs lazily: the association lookup happens on enumeration. It yields one AssociationEnd
		/// reference from the association to the target derived from its information flow property.
		/// </summary>
		private IEnumerable<IIntermediateElement> ProcessInformationFlow(Identifier obj,string source)
		{
			var qual = SourceRepository.GetObject(source.AsEaIdentifier(AllUmlTypes.Association));
			var targetElement = EaSpecificTools.GetInformationFlowTarget(qual.GetPropertyValue(PropertyData.Instance.UmlInformationFlowProperty,ValueTypeData.Instance.XmiType), SourceRepository);
			yield return new IntermediateReference(source.AsEaIdentifier(AllUmlTypes.Association), targetElement, ReferenceData.Instance.AssociationEnd);

		}
		/// <summary>
		/// Yields four references from identifier: the information flow source and connector source
		/// point to connectorId, and the information flow target and connector target point to
		/// targetElementId.
		/// </summary>
		private IEnumerable<IIntermediateElement> BuildConntectorReferences(Identifier identifier, Identifier connectorId, Identifier targetElementId, long xPos, long yPos, long width, long height)
		{
			yield return new IntermediateReference(identifier, connectorId, ReferenceData.Instance.UmlSourceInformationFlow);
			yield return new IntermediateReference(identifier, targetElementId, ReferenceData.Instance.UmlTargetInformationFlow);
			yield return new IntermediateReference(identifier, connectorId, ReferenceData.Instance.UmlConnectorSource);
			yield return new IntermediateReference(identifier, targetElementId, ReferenceData.Instance.UmlConnectorTarget);
		}
		#endregion Private Static Methods
	}
}
