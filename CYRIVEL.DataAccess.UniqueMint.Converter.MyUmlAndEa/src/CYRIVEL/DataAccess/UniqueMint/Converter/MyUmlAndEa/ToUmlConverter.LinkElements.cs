/*
 * Turns property-like intermediate objects into UML intermediate elements. GenerateLinkElements
 * builds one attribute object that reuses the source identifier and writes its owner reference
 * into the caller's list. It applies fixed property defaults, runs the type provider, and then
 * yields the classifier-profile tag elements before the object itself. ConvertIdentifiedElements
 * splits the property-string values of filtered cross-reference entries into segments. For each
 * matching segment it yields a Property object, a TypeSpecification object, an optional type
 * reference and four links between parent, type specification and attribute. Both methods are
 * iterators, so none of this work runs until the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Resources;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
	public partial class ToUmlConverter : ConverterBase
	{
		#region Methods

		/// <summary>
		/// Because this is an iterator, the owner reference is added to convertedReferences only
		/// once enumeration starts, so callers must enumerate the result before they read that
		/// list.
		/// </summary>
		private IEnumerable<IIntermediateElement> GenerateLinkElements(IIntermediateObject matrixOrSwimlaneProperty,
			IIntermediateObject intermediateObject, List<IntermediateReference> convertedReferences)
		{
			// These values are not set on the new object; they are only passed on, each paired
			// with Text0, to GetClassifierProfileMappedTagsList.
			var name = matrixOrSwimlaneProperty.GetPropertyValueEx(StringDecoder.Text163(), StringDecoder.Text148(), string.Empty);
			var propertyString = matrixOrSwimlaneProperty.GetPropertyValueEx(StringDecoder.Text236(), StringDecoder.Text148(), string.Empty);
			var visibility = matrixOrSwimlaneProperty.GetPropertyValueEx(StringDecoder.Text172(), StringDecoder.Text148(), string.Empty);
			var value = matrixOrSwimlaneProperty.GetPropertyValueEx(StringDecoder.hn(), StringDecoder.Text148(), string.Empty);
			var defaultValue = matrixOrSwimlaneProperty.GetPropertyValueEx(StringDecoder.Fk(), StringDecoder.Text148(), string.Empty);
			var type = matrixOrSwimlaneProperty.GetPropertyValueEx(StringDecoder.fN(), StringDecoder.Text148(), string.Empty);
			var documentation = matrixOrSwimlaneProperty.GetPropertyValueEx(StringDecoder.Text325(), StringDecoder.Text148(), string.Empty);
			var ordering = matrixOrSwimlaneProperty.GetPropertyValueEx(StringDecoder.hQ(), StringDecoder.Text148(), string.Empty);
			var propertyStringValue = matrixOrSwimlaneProperty.GetPropertyValueEx(StringDecoder.Text326(), StringDecoder.Text148(), string.Empty);
			var alias = matrixOrSwimlaneProperty.GetPropertyValueEx(StringDecoder.Text366(), StringDecoder.Text148(), string.Empty);
			var remarks = matrixOrSwimlaneProperty.GetPropertyValueEx(StringDecoder.hS(), StringDecoder.Text148(), string.Empty);

			// The meta info marks the result as an Attribute on both the UML and EA sides, with
			// _noneEaTable as its table.
			var m = new MetaInfoBuilder();
			m.AddOrUpdateInfoTag(StringDecoder.dg(), AllUmlTypes.Attribute.ToInvariantString());
			m.AddOrUpdateInfoTag(StringDecoder.Text288(), _noneEaTable);
			m.AddOrUpdateInfoTag(StringDecoder.Text232(), AllEaTypes.Attribute.ToInvariantString());
			m.AddOrUpdateInfoTag(StringDecoder.dH(), StringDecoder.Text185());

			// The builder reuses the source identifier, so the generated attribute keeps the
			// identity of the input object.
			var property = new IntermediateObjectBuilder(m, matrixOrSwimlaneProperty.Identifier);

			// Add UmlType and Owner Reference
			IntermediateReference reference = new IntermediateReference(property.Identifier, intermediateObject.Identifier, StringDecoder.Text286());
			// This reference goes into the caller's list rather than into the yielded sequence.
			convertedReferences.Add(reference);

			// Add all other tags
			property.AddOrUpdateProperty(StringDecoder.Text163(), StringDecoder.Text146(), propertyString);
			// Visibility below is always _publicVisibilityKind; the visibility read earlier
			// reaches only the tag list.
			property.AddOrUpdateProperty(StringDecoder.Text169(), StringDecoder.Text146(), string.Empty);
			property.AddOrUpdateProperty(StringDecoder.Text172(), StringDecoder.Text146(), _publicVisibilityKind);
			property.AddOrUpdateProperty(StringDecoder.Text180(), StringDecoder.Text181(), string.Empty);
			property.AddOrUpdateProperty(StringDecoder.dm(), StringDecoder.Text181(), StringDecoder.Text36());
			property.AddOrUpdateProperty(StringDecoder.Text217(), StringDecoder.Text146(), string.Empty);
			property.AddOrUpdateProperty(StringDecoder.Text230(), StringDecoder.Text146(), string.Empty);

			// This runs after the defaults are set and before the tag mapping, so the type
			// provider sees the defaults.
			MyUmlTypeProvider.ToUmlType(property, SourceRepository, this);

			// Stereotype elements are yielded before the property object, so consumers see them
			// first. GetClassifierProfileMappedTagsList receives the builder before ToIntermediateObject is
			// called.
			foreach (var element in GetClassifierProfileMappedTagsList(property, StringDecoder.Lh(), Tuple.Create(StringDecoder.Text163(), name, StringDecoder.Text0()),
				Tuple.Create(StringDecoder.Text172(), visibility, StringDecoder.Text0()),
				Tuple.Create(StringDecoder.hn(), value, StringDecoder.Text0()),
				Tuple.Create(StringDecoder.Fk(), defaultValue, StringDecoder.Text0()),
				Tuple.Create(StringDecoder.fN(), type, StringDecoder.Text0()),
				Tuple.Create(StringDecoder.Text325(), documentation, StringDecoder.Text0()),
				Tuple.Create(StringDecoder.hQ(), ordering, StringDecoder.Text0()),
				Tuple.Create(StringDecoder.Text326(), propertyStringValue, StringDecoder.Text0()),
				Tuple.Create(StringDecoder.Text366(), alias, StringDecoder.Text0()),
				Tuple.Create(StringDecoder.hS(), remarks, StringDecoder.Text0())))
				yield return element;

			// The object is built last, after the tag mapping has had the builder.
			yield return property.ToIntermediateObject();
		}

		/// <summary>
		/// The parent is the endpoint for the links that every generated type specification gets.
		/// </summary>
		private static IEnumerable<IIntermediateElement> ConvertIdentifiedElements(Identifier parent, ICollection<IIntermediateObject> xRefEntries)
		{
			// Only entries that pass HasFtAndDyValuesAlt are parsed; the rest produce nothing.
			foreach (var xRefEntry in xRefEntries.Where(CachedDelegates.Instance.HasFtAndDyValuesAlt))
			{
				var propertyStringValue = xRefEntry.GetPropertyValue(StringDecoder.Text326(), StringDecoder.Text148(), StringDecoder.Text0());

				// Split and Parse
				var propertyStrings = propertyStringValue.Split(new[] { StringDecoder.jw(), StringDecoder.Kd() }, StringSplitOptions.RemoveEmptyEntries);

				foreach (var propertyStringAsString in propertyStrings)
				{
					var propertyString = new PropertyString(propertyStringAsString);

					// Segments whose Text236 entry is not LF are skipped, so one entry can yield
					// zero or many attributes.
					if (propertyString.Get(StringDecoder.Text236()) != StringDecoder.LF())
						continue;

					var attributeId = propertyString.Get(StringDecoder.Kj());

					// When the segment carries no id, one is derived from the segment string
					// and the entry id. Converting the same input again therefore yields the same
					// identifier.
					if (string.IsNullOrEmpty(attributeId))
						attributeId = GuidGenerator.GetGuid(StringDecoder.LF(), propertyStringAsString, xRefEntry.Identifier.Id);

					var attributeObject = new IntermediateObjectBuilder((Identifier)attributeId);
					attributeObject.MetaInfo.AddOrUpdateInfoTag(StringDecoder.dg(), AllUmlTypes.Property.ToString());

					// The type specification's id is derived from the attribute id, which ties
					// each type object to exactly one attribute.
					var typeObject = new IntermediateObjectBuilder((Identifier)GuidGenerator.GetGuid(StringDecoder.Lf(), attributeId));
					typeObject.MetaInfo.AddOrUpdateInfoTag(StringDecoder.dg(), AllUmlTypes.TypeSpecification.ToString());

					var nameValue = propertyString.Get(StringDecoder.Text163());
					var typeValue = propertyString.Get(StringDecoder.LG());

					// Only create a reference if there's a type set.
					if (!string.IsNullOrEmpty(typeValue))
					{
						// This reference is yielded before the attribute and type objects. The raw
						// type text is cast to an Identifier without any lookup.
						yield return new IntermediateReference(typeObject.Identifier, (Identifier)typeValue, StringDecoder.jK());
					}

					var scopeValue = propertyString.Get(StringDecoder.Lg());
					var rangeValue = propertyString.Get(StringDecoder.Text314());
					var defaultValue = propertyString.Get(StringDecoder.Fn());
					var orderdValue = propertyString.Get(StringDecoder.Text180());
					var derivedValue = propertyString.Get(StringDecoder.id());

					attributeObject.AddOrUpdateProperty(StringDecoder.Text163(), StringDecoder.Text146(), nameValue);
					attributeObject.AddOrUpdateProperty(StringDecoder.Text169(), StringDecoder.Text146(), defaultValue);
					attributeObject.AddOrUpdateProperty(StringDecoder.Text180(), StringDecoder.Text181(), orderdValue);

					attributeObject.AddOrUpdateTag(StringDecoder.jj(), scopeValue);
					attributeObject.AddOrUpdateTag(StringDecoder.EO(), derivedValue);

					attributeObject.AddOrUpdateProperty(StringDecoder.Text314(), StringDecoder.Text146(), rangeValue);
					// Visibility is forced to Public regardless of the segment contents.
					attributeObject.AddOrUpdateProperty(StringDecoder.Text172(), StringDecoder.Text146(), VisibilityKinds.Public.ToString());

					// The attribute is yielded first, then its type specification, then four
					// references linking parent, type specification and attribute in both
					// directions, with a separate kind for each direction.
					yield return attributeObject.ToIntermediateObject();
					yield return typeObject.ToIntermediateObject();
					yield return new IntermediateReference(parent, typeObject.Identifier, StringDecoder.LH());
					yield return new IntermediateReference(typeObject.Identifier, parent, StringDecoder.Text286());
					yield return new IntermediateReference(attributeObject.Identifier, typeObject.Identifier, StringDecoder.Text286());
					yield return new IntermediateReference(typeObject.Identifier, attributeObject.Identifier, StringDecoder.Text97());
				}
			}
		}

		#endregion
	}
}
