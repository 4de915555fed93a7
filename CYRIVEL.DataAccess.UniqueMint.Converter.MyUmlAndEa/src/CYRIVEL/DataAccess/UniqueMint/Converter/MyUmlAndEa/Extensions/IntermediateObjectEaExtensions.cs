/*
 * Copies values between intermediate model objects and an IntermediateObjectBuilder, and sorts
 * those objects by their EA and UML types. The copy helpers read the source in one of two ways: a
 * tag through GetTagValue, or a sectioned property through GetProperty(...).Value. They write
 * through the builder's AddOrUpdateProperty or AddOrUpdateTag, and their variants differ only in
 * whether a missing value is skipped, replaced by a default, or mapped first. Lookup helpers walk
 * objects reachable through an IModelReader (owned objects, owner, incoming references) to find
 * tag values or a keyed entry inside a scope object. Type helpers resolve meta-info tags through
 * TypeProvider and fall back to Undefined, and the predicates such as ShouldSkipObject build on
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using App.Resources;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Extensions
{
    /// <summary>
    /// Holds no state apart from the logger. Four members are public (GetXrefType, GetEaType and
    /// both GetEaTable overloads), and the rest are internal to this assembly.
    /// </summary>
    public static class IntermediateObjectEaExtensions
    {
        #region Private

        /// <summary>
        /// Class-level NLog logger, written to only at Debug level by the type-resolution methods
        /// when a meta-info tag is missing or TypeProvider rejects it.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion


        #region Internal

        /// <summary>
        /// Writes into the property section given by StringDecoder.Text148(). When the tag lookup
        /// yields null, the default is written instead, so the target property is set on every
        /// call.
        /// </summary>
        internal static void CopyTagToProperty(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourceTagName, string targetPropertyName, string defaultPropertyValue)
        {
            CopyTagToPropertyWithFallback(sourceObject, builder, sourceTagName, targetPropertyName,
                StringDecoder.Text148(),
                defaultPropertyValue);
        }

        /// <summary>
        /// Uses the same fixed section as CopyTagToProperty, but a found tag value goes through
        /// valueFunc first; the default is written unmapped.
        /// </summary>
        internal static void CopyTagToPropertyMapped(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourceTagName, string targetPropertyName,
            Func<string, string> valueFunc, string defaultPropertyValue)
        {
            CopyTagToPropertyMappedOrDefault(sourceObject, builder, sourceTagName, targetPropertyName,
                StringDecoder.Text148(),
                valueFunc, defaultPropertyValue);
        }

        /// <summary>
        /// The tag is looked up with a null default so that absence can be told apart, and only a
        /// present value is mapped. Example: with valueFunc s =&gt; s + "!", a tag "a" becomes
        /// "a!", while a missing tag writes defaultPropertyValue exactly as given.
        /// </summary>
        internal static void CopyTagToPropertyMappedOrDefault(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourceTagName, string targetPropertyName, string targetPropertySection,
            Func<string, string> valueFunc, string defaultPropertyValue)
        {
            var value = sourceObject.GetTagValue(sourceTagName, null);

            if (value != null)
                builder.AddOrUpdateProperty(targetPropertyName, targetPropertySection, valueFunc.Invoke(value));
            else
                builder.AddOrUpdateProperty(targetPropertyName, targetPropertySection, defaultPropertyValue);
        }

        internal static void CopyTagToPropertyWithFallback(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourceTagName, string targetPropertyName, string targetPropertySection,
            string defaultPropertyValue)
        {
            // The default is passed to GetTagValue and is also written if the lookup still returns
            // null. A present tag therefore wins, and otherwise the target receives
            // defaultPropertyValue.
            var value = sourceObject.GetTagValue(sourceTagName, defaultPropertyValue);

            if (value != null)
                builder.AddOrUpdateProperty(targetPropertyName, targetPropertySection, value);
            else
                builder.AddOrUpdateProperty(targetPropertyName, targetPropertySection, defaultPropertyValue);
        }

        /// <summary>
        /// Leaves the builder untouched when the tag is absent, so nothing is written for the
        /// target property.
        /// </summary>
        internal static void CopyTagToPropertyIfPresent(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourceTagName, string targetPropertyName, string targetPropertySection)
        {
            var value = sourceObject.GetTagValue(sourceTagName, null);

            if (value != null)
                builder.AddOrUpdateProperty(targetPropertyName, targetPropertySection, value);
        }

        /// <summary>
        /// Reads a sectioned source property and, through CopyPropertyToProperty, writes it to
        /// property targetPropertyName in section StringDecoder.Text148(). Nothing is written when
        /// the source value is null.
        /// </summary>
        internal static void CopyPropertyToTag(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourcePropertyName, string sourcePropertySection, string targetPropertyName)
        {
            CopyPropertyToProperty(sourceObject, builder, sourcePropertyName, sourcePropertySection,
                targetPropertyName, StringDecoder.Text148());
        }

        /// <summary>
        /// Reads a sectioned source property rather than a tag. Through
        /// CopyPropertyToPropertyWithFallback it writes that value, or defaultPropertyValue when it
        /// is null, into section StringDecoder.Text148().
        /// </summary>
        internal static void CopyTagToPropertyDefaulted(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourcePropertyName, string sourcePropertySection, string targetPropertyName,
            string defaultPropertyValue)
        {
            CopyPropertyToPropertyWithFallback(sourceObject, builder, sourcePropertyName, sourcePropertySection,
                targetPropertyName, StringDecoder.Text148(), defaultPropertyValue);
        }

        /// <summary>
        /// Maps a non-null source property value with valueFunc into section
        /// StringDecoder.Text148(). A null value writes nothing, because
        /// CopyPropertyToPropertyMapped skips it.
        /// </summary>
        internal static void CopyTagToPropertyMappedDefaulted(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourcePropertyName, string sourcePropertySection, string targetPropertyName,
            Func<string, string> valueFunc)
        {
            CopyPropertyToPropertyMapped(sourceObject, builder, sourcePropertyName, sourcePropertySection,
                targetPropertyName, StringDecoder.Text148(), valueFunc);
        }

        /// <summary>
        /// Combines mapping and fallback: a non-null property value is mapped and a null one is
        /// replaced by the unmapped default, both landing in section StringDecoder.Text148().
        /// </summary>
        internal static void CopyTagToPropertyMappedAndDefaulted(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourcePropertyName, string sourcePropertySection, string targetPropertyName,
            Func<string, string> valueFunc, string defaultPropertyValue)
        {
            CopyPropertyToPropertyMappedWithFallback(sourceObject, builder, sourcePropertyName, sourcePropertySection,
                targetPropertyName, StringDecoder.Text148(), valueFunc, defaultPropertyValue);
        }

        /// <summary>
        /// Core of the property-to-property family: the source is read by name and section, and the
        /// target is updated only when the value is non-null.
        /// </summary>
        internal static void CopyPropertyToProperty(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourcePropertyName, string sourcePropertySection,
            string targetPropertyName, string targetPropertySection)
        {
            var value = sourceObject.GetProperty(sourcePropertyName, sourcePropertySection).Value;

            if (value != null)
                builder.AddOrUpdateProperty(targetPropertyName, targetPropertySection, value);
        }

        /// <summary>
        /// valueFunc runs only on non-null values, so it never receives null input. Whatever it
        /// returns, including null, is passed to the builder.
        /// </summary>
        internal static void CopyPropertyToPropertyMapped(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourcePropertyName, string sourcePropertySection,
            string targetPropertyName, string targetPropertySection,
            Func<string, string> valueFunc)
        {
            var value = sourceObject.GetProperty(sourcePropertyName, sourcePropertySection).Value;

            if (value != null)
            {
                var newValue = valueFunc.Invoke(value);
                builder.AddOrUpdateProperty(targetPropertyName, targetPropertySection, newValue);
            }
        }

        /// <summary>
        /// Tag counterpart of CopyPropertyToPropertyWithFallback. The target is addressed by tag
        /// name alone with no section, and it always receives either the property value or
        /// defaultTagValue.
        /// </summary>
        internal static void CopyPropertyToTagWithFallback(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourcePropertyName, string sourcePropertySection,
            string targetTagName,
            string defaultTagValue)
        {
            var value = sourceObject.GetProperty(sourcePropertyName, sourcePropertySection).Value;

            if (value != null)
                builder.AddOrUpdateTag(targetTagName, value);
            else
                builder.AddOrUpdateTag(targetTagName, defaultTagValue);
        }

        /// <summary>
        /// Works like CopyPropertyToTagWithFallback, except that a present value first passes
        /// through valueFunc; defaultTagValue is written unmapped.
        /// </summary>
        internal static void CopyPropertyToTagMappedOrDefault(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourcePropertyName, string sourcePropertySection,
            string targetTagName,
            Func<string, string> valueFunc, string defaultTagValue)
        {
            var value = sourceObject.GetProperty(sourcePropertyName, sourcePropertySection).Value;

            if (value != null)
            {
                var newValue = valueFunc.Invoke(value);
                builder.AddOrUpdateTag(targetTagName, newValue);
            }
            else
                builder.AddOrUpdateTag(targetTagName, defaultTagValue);
        }

        /// <summary>
        /// Declared without this, so it is called as an ordinary static method rather than on the
        /// source object. Nothing is written when the property value is null.
        /// </summary>
        internal static void CopyPropertyToTagMapped(
            IIntermediateObject sourceObject, IntermediateObjectBuilder builder,
            string sourcePropertyName, string sourcePropertySection,
            string targetTagName,
            Func<string, string> valueFunc)
        {
            var value = sourceObject.GetProperty(sourcePropertyName, sourcePropertySection).Value;

            if (value != null)
            {
                var newValue = valueFunc.Invoke(value);
                builder.AddOrUpdateTag(targetTagName, newValue);
            }
        }

        /// <summary>
        /// Copies the raw property value into a tag only when it is non-null; otherwise the builder
        /// is not touched.
        /// </summary>
        internal static void CopyPropertyToTagIfPresent(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourcePropertyName, string sourcePropertySection, string targetTagName)
        {
            var value = sourceObject.GetProperty(sourcePropertyName, sourcePropertySection).Value;

            if (value != null)
                builder.AddOrUpdateTag(targetTagName, value);
        }

        /// <summary>
        /// Every call ends with the target property set, to the source value if present and to
        /// defaultPropertyValue otherwise.
        /// </summary>
        internal static void CopyPropertyToPropertyWithFallback(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourcePropertyName, string sourcePropertySection,
            string targetPropertyName, string targetPropertySection,
            string defaultPropertyValue)
        {
            var value = sourceObject.GetProperty(sourcePropertyName, sourcePropertySection).Value;

            if (value != null)
                builder.AddOrUpdateProperty(targetPropertyName, targetPropertySection, value);
            else
                builder.AddOrUpdateProperty(targetPropertyName, targetPropertySection, defaultPropertyValue);
        }

        /// <summary>
        /// valueFunc applies only to a found value. The fallback bypasses it, so the default is
        /// written exactly as passed.
        /// </summary>
        internal static void CopyPropertyToPropertyMappedWithFallback(this IIntermediateObject sourceObject,
            IntermediateObjectBuilder builder,
            string sourcePropertyName, string sourcePropertySection,
            string targetPropertyName, string targetPropertySection,
            Func<string, string> valueFunc, string defaultPropertyValue)
        {
            var value = sourceObject.GetProperty(sourcePropertyName, sourcePropertySection).Value;

            if (value != null)
            {
                var newValue = valueFunc.Invoke(value);
                builder.AddOrUpdateProperty(targetPropertyName, targetPropertySection, newValue);
            }
            else
                builder.AddOrUpdateProperty(targetPropertyName, targetPropertySection, defaultPropertyValue);
        }

        /// <summary>
        /// Returns defaultValue unless a scope entry object is found and one of its entries carries
        /// entryKey. Example: if the scope object's text yields matches whose key groups are "x",
        /// "y", "y" and entryKey is "y", the value group of the second match is returned and the
        /// third is ignored. With entryKey "z", or an empty sequence, defaultValue comes back.
        /// </summary>
        internal static string FindMatchingPropertyValue(IEnumerable<IIntermediateObject> ownedIntermediateObjects,
            string entryKey, string defaultValue)
        {
            var newElementName = defaultValue;

            // The null-conditional keeps a null item in the sequence from throwing. The first
            // object whose StringDecoder.Text163() property equals StringDecoder.ScopeEntryName()
            // is taken as the scope object.
            var scopeObject = ownedIntermediateObjects.FirstOrDefault(obj =>
                obj?.GetPropertyValue(StringDecoder.Text163(), StringDecoder.Text148(), string.Empty) ==
                StringDecoder.ScopeEntryName());

            if (scopeObject != null)
            {
                // Each regex match is one entry parsed from the scope object's
                // StringDecoder.Text326() property; a missing property is read as an empty string.
                foreach (Match matched in ToUmlConverter.PropertyRegex.Matches
                    (scopeObject.GetPropertyValue(StringDecoder.Text326(), StringDecoder.Text148(), string.Empty)))
                {
                    // Keys are compared ordinally and case-sensitively through ==.
                    if (matched.Groups[StringDecoder.Text163()].Value == entryKey)
                    {
                        newElementName = matched.Groups[StringDecoder.Text314()].Value;

                        // Stopping here keeps the first matching entry, so later duplicates of the
                        // same key never override it.
                        break;
                    }
                }
            }

            return newElementName;
        }

        /// <summary>
        /// Gathers every object that refers to this one through an in-reference of kind
        /// StringDecoder.InReferenceKind(). It then searches those referencing objects, not the
        /// object itself, for the scope entry.
        /// </summary>
        internal static string FindValueInReferencedObjects(this IReadOnlyIntermediateObject intermediateObject,
            string entryKey, string defaultValue,
            IModelReader modelReader)
        {
            // ToList materialises the reference sources once before the search; a null entry in
            // that list does not throw in FindMatchingPropertyValue.
            var intermediateObjects = modelReader.GetInReferences(intermediateObject.Identifier, StringDecoder.InReferenceKind())
                                                 .Select(r => modelReader.GetObject(r.Source))
                                                 .ToList();

            return FindMatchingPropertyValue(intermediateObjects, entryKey, defaultValue);
        }

        /// <summary>
        /// Five tables have fixed strings. Every other value, including Undefined, falls to the
        /// StringDecoder.Text361() result.
        /// </summary>
        public static string GetXrefType(this EaTable eaTable) =>
            eaTable switch
            {
                EaTable.t_package => "package",
                EaTable.t_stereotype => "stereotype",
                EaTable.t_object => StringDecoder.Text373(),
                EaTable.t_enumliteral => "enum",
                EaTable.t_value => "guidref",
                _ => StringDecoder.Text361()
            };

        /// <summary>
        /// Searches only direct owned objects, and only those of a tag EA type accepted by
        /// IsExcludedEaType. The first one whose StringDecoder.Text316() property equals tagName
        /// under comparisonFlag supplies its StringDecoder.Text314() property; the default
        /// comparison is ordinal and case-sensitive. Returns null when no such object exists, and
        /// that property lookup also defaults to null.
        /// </summary>
        internal static string GetOwnedTagValue(this IReadOnlyIntermediateObject intermediateObject, IModelReader modelReader,
            string tagName, StringComparison comparisonFlag = StringComparison.Ordinal)
        {
            var tagElement = modelReader.GetOwnedObjects(intermediateObject.Identifier).FirstOrDefault
                (obj => obj.IsExcludedEaType()
                        && obj.GetPropertyValue(StringDecoder.Text316(), StringDecoder.Text148(), StringDecoder.Text0())
                              .Equals(tagName, comparisonFlag));

            return tagElement?.GetPropertyValue(StringDecoder.Text314(), StringDecoder.Text148(), null);
        }

        /// <summary>
        /// Works like GetOwnedTagValue, but in each candidate name every match of
        /// IntermediateTag.ProfileAndStereotypeNameWithTvSeparatorRegex is first replaced by
        /// StringDecoder.Text0(). tagName is therefore compared against the rewritten name, not the
        /// stored one.
        /// </summary>
        internal static string GetOwnedNormalizedTagValue(this IReadOnlyIntermediateObject intermediateObject, IModelReader modelReader,
            string tagName, StringComparison comparisonFlag = StringComparison.Ordinal)
        {
            var tagElement = modelReader.GetOwnedObjects(intermediateObject.Identifier).FirstOrDefault
                (obj => obj.IsExcludedEaType()
                        && IntermediateTag.ProfileAndStereotypeNameWithTvSeparatorRegex
                                          .Replace(obj.GetPropertyValue(StringDecoder.Text316(), StringDecoder.Text148(), StringDecoder.Text0()),
                                                   StringDecoder.Text0())
                                          .Equals(tagName, comparisonFlag));

            return tagElement?.GetPropertyValue(StringDecoder.Text314(), StringDecoder.Text148(), null);
        }

        /// <summary>
        /// True for the seven EA tag kinds listed below. A null object gives a null type, and every
        /// comparison with it is false.
        /// </summary>
        internal static bool IsExcludedEaType(this IReadOnlyIntermediateObject intermediateObject)
        {
            var eaType = intermediateObject?.GetEaType();

            return eaType == AllEaTypes.ElementTag
                   || eaType == AllEaTypes.ConnectorTag
                   || eaType == AllEaTypes.OperationTag
                   || eaType == AllEaTypes.AttributeTag
                   || eaType == AllEaTypes.ParameterTag
                   || eaType == AllEaTypes.RoleTag
                   || eaType == AllEaTypes.Tag;
        }

        /// <summary>
        /// Compares the StringDecoder.Text293() info tag with StringDecoder.Text185(), ignoring
        /// case. A missing tag compares unequal rather than throwing, but the object itself must be
        /// non-null, which is why ShouldSkipObject tests for null first.
        /// </summary>
        internal static bool HasMatchingInfoTag(this IReadOnlyIntermediateObject intermediateObject) =>
            StringDecoder.Text185().Equals(intermediateObject.MetaInfo.GetInfoTag(StringDecoder.Text293()),
                StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// True only for a stereotyped tagged value whose owner, fetched from modelReader, has UML
        /// type TaggedValue. Every other UML type, and an object without an owner, yields false.
        /// </summary>
        internal static bool IsOwnedByPackageElement(this IReadOnlyIntermediateObject intermediateObject, IModelReader modelReader)
        {
            // The delegate is invoked at once, so test is simply the object's UML type.
            var test = new Func<IReadOnlyIntermediateObject, AllUmlTypes>(obj => obj.GetUmlType())(intermediateObject);

            switch (test)
            {
                case AllUmlTypes.StereotypedTaggedValue:
                    var ownerObject = modelReader.GetOwnerObject(intermediateObject.Identifier);

                    if (ownerObject == null)
                        return false;

                    return new Func<IReadOnlyIntermediateObject, AllUmlTypes>(obj => obj.GetUmlType())(ownerObject) ==
                           AllUmlTypes.TaggedValue;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Conditions are evaluated left to right and stop at the first true one. The null test
        /// must stay first because HasMatchingInfoTag and IsOwnedByPackageElement dereference the
        /// object. modelReader is consulted only when the object is a stereotyped tagged value.
        /// </summary>
        internal static bool ShouldSkipObject(this IReadOnlyIntermediateObject intermediateObject, IModelReader modelReader)
        {
            return intermediateObject == null
                   || HasMatchingInfoTag(intermediateObject)
                   || IsOwnedByPackageElement(intermediateObject, modelReader)
                   || IsExcludedUmlType(intermediateObject)
                   || IsOwnedUmlKind(intermediateObject);
        }

        /// <summary>
        /// True for Association, AssociationClass, Realization and Usage; null yields false.
        /// </summary>
        internal static bool IsExcludedUmlType(this IReadOnlyIntermediateObject intermediateObject)
        {
            var umlType = intermediateObject?.GetUmlType();

            return umlType == AllUmlTypes.Association
                   || umlType == AllUmlTypes.AssociationClass
                   || umlType == AllUmlTypes.Realization
                   || umlType == AllUmlTypes.Usage;
        }

        /// <summary>
        /// True only for interfaces; null yields false.
        /// </summary>
        internal static bool IsOwnedUmlKind(this IReadOnlyIntermediateObject intermediateObject) =>
            intermediateObject != null &&
            intermediateObject.GetUmlType() == AllUmlTypes.Interface;

        /// <summary>
        /// Accepts comments by UML type and notes by EA type. The EA check goes through GetEaType,
        /// which logs and returns Undefined rather than throwing when a name cannot be resolved.
        /// </summary>
        internal static bool IsSpecialUmlOrEaObject(this IReadOnlyIntermediateObject intermediateObject)
        {
            return (intermediateObject != null) &&
                   ((intermediateObject.GetUmlType() == AllUmlTypes.Comment) ||
                    (GetEaType(intermediateObject) == AllEaTypes.Note));
        }

        /// <summary>
        /// Returns the first directly owned comment or note, or null when there is none.
        /// </summary>
        internal static IIntermediateObject GetFirstOwnedObject(this IReadOnlyIntermediateObject intermediateObject,
            IModelReader modelReader) =>
            modelReader.GetOwnedObjects(intermediateObject?.Identifier)
                       .FirstOrDefault(obj => obj.IsSpecialUmlOrEaObject());

        /// <summary>
        /// Resolves the EA type from the StringDecoder.Text232() info tag. A missing or empty tag,
        /// or a name that TypeProvider rejects with TypeProviderException, gives
        /// AllEaTypes.Undefined after a Debug log entry; any other exception propagates. The object
        /// itself must not be null.
        /// </summary>
        public static AllEaTypes GetEaType(this IReadOnlyIntermediateObject intermediateObject)
        {
            var intermedoateObjectTypeName =
                intermediateObject.MetaInfo.GetInfoTag(StringDecoder.Text232());

            if (string.IsNullOrEmpty(intermedoateObjectTypeName))
            {
                _logger.Debug("Skipping, because of missing 'CanonicalUmlTypeName': {0}; {1}",
                    intermediateObject.Identifier,
                    intermediateObject.MetaInfo.ToString());

                return AllEaTypes.Undefined;
            }
            try
            {
                return TypeProvider.GetEaType(intermedoateObjectTypeName);
            }
            catch (DataModels.EaDb.Exceptions.TypeProviderException ex)
            {
                _logger.Debug(ex, $"Skipping, because of unknown UMLType {intermediateObject.Identifier}; {intermediateObject.MetaInfo.ToString()}; {intermedoateObjectTypeName}");

                return AllEaTypes.Undefined;
            }
        }

        /// <summary>
        /// Follows the same pattern as GetEaType for the table name held in the
        /// StringDecoder.Text288() info tag. Returns EaTable.Undefined when the name is missing or
        /// unknown, and GetXrefType turns Undefined into its fallback string.
        /// </summary>
        public static EaTable GetEaTable(this IReadOnlyMetaInfo metaInfo)
        {
            var metaInfoTypeName = metaInfo.GetInfoTag(StringDecoder.Text288());

            if (string.IsNullOrEmpty(metaInfoTypeName))
            {
                _logger.Debug("Skipping, because of missing 'CanonicalDatabaseTableName': {0}",
                    metaInfo.ToString());

                return EaTable.Undefined;
            }

            try
            {
                return TypeProvider.GetEaTable(metaInfoTypeName);
            }
            catch (DataModels.EaDb.Exceptions.TypeProviderException ex)
            {
                _logger.Debug(ex, "Skipping, because of unknown EaTable {0}",
                    metaInfo.ToString());

                return EaTable.Undefined;
            }
        }

        /// <summary>
        /// Reads the same info tag as the meta-info overload and passes it to the same TypeProvider
        /// call, so results match for the same meta-info. Because it works from the object, its log
        /// entries also carry the identifier.
        /// </summary>
        public static EaTable GetEaTable(this IReadOnlyIntermediateObject intermediateObject)
        {
            var intermedoateObjectTypeName =
                intermediateObject.MetaInfo.GetInfoTag(StringDecoder.Text288());

            if (string.IsNullOrEmpty(intermedoateObjectTypeName))
            {
                _logger.Debug("Skipping, because of missing 'CanonicalDatabaseTableName': {0}; {1}",
                    intermediateObject.Identifier,
                    intermediateObject.MetaInfo.ToString());
                return EaTable.Undefined;
            }

            try
            {
                return TypeProvider.GetEaTable(intermedoateObjectTypeName);
            }
            catch (DataModels.EaDb.Exceptions.TypeProviderException ex)
            {
                _logger.Debug(ex, "Skipping, because of unknown EaTable {0}; {1}",
                    intermediateObject.Identifier,
                    intermediateObject.MetaInfo.ToString());

                return EaTable.Undefined;
            }
        }

        #endregion
    }
}
