/*
 * Converts objects from a source repository into intermediate UML elements, and holds the shared
 * enum parsers, compiled regular expressions and lookup tables for that work. GetElements is the
 * public entry point: it resolves an identifier in SourceRepository and passes the object to
 * ConvertObject. ApplyObjectTags, BuildReferences and UpdateOwnerReferences read from a source
 * object and the repository. They write into the IntermediateObjectBuilder, property bag or
 * reference list the caller passes in. The static fields are set by their initializers, and none
 * of the methods here assign them.
 */
using UsedEaTables = CYRIVEL.DataModels.EaDb.EaTable;
using VisibilityKinds = CYRIVEL.DataModels.MyUml.Uml2.Classes.VisibilityKinds;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using NLog;

using App.Resources;
using Hashing;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Extensions;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : ConverterBase
    {
        #region Logger and Parsers
        /// <summary>
        /// Enum parsers and formatters are built once through EnumMethodBuider and reused for every
        /// call. The table parser is given None and the visibility parser Public as their enum
        /// argument, and the visibility parser matches ignoring case.
        /// </summary>
        private static Func<string, UsedEaTables> _eaTableParser = EnumMethodBuider.GetFastEnumParser(UsedEaTables.None);
        private static Func<string, VisibilityKinds> _visibilityKindsParser = EnumMethodBuider.GetFastEnumParserIgnoreCase(VisibilityKinds.Public);
        private static Func<VisibilityKinds, string> _fastVisibilityKindToString = EnumMethodBuider.GetFastToString<VisibilityKinds>();
        private static Func<UsedEaTables, string> _fastEaTableToString = EnumMethodBuider.GetFastToString<UsedEaTables>();
        /// <summary>
        /// Invariant string forms are cached so code comparing against raw source text does not
        /// format the enum members again on each use.
        /// </summary>
        private static string _publicVisibilityKind = VisibilityKinds.Public.ToInvariantString();
        private static string _noneEaTable = UsedEaTables.None.ToInvariantString();

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        #endregion

        /// <summary>
        /// Four trigger kind names from StringDecoder, decoded once when the type is initialized.
        /// </summary>
        private static readonly string[] TriggerKinds = new string[] { StringDecoder.Text409(), StringDecoder.Text410(), StringDecoder.Text411(), StringDecoder.Text412() };
        /// <summary>
        /// Seven interaction-related UML types grouped together as the ones that carry bounds.
        /// </summary>
        private static readonly AllUmlTypes[] UmlTypesWithBounds = { AllUmlTypes.CollaborationUse, AllUmlTypes.ConsiderIgnoreFragment, AllUmlTypes.CombinedFragment, AllUmlTypes.EventOccurrence, AllUmlTypes.Interaction, AllUmlTypes.InteractionFragment, AllUmlTypes.InteractionUse };

        #region Compiled regex statements

        /// <summary>
        /// Every pattern is decoded at type initialization and compiled, which trades startup cost
        /// for faster repeated matching. PropertyRegex is internal so other types in the assembly
        /// can use the same instance.
        /// </summary>
        internal static readonly System.Text.RegularExpressions.Regex PropertyRegex = new System.Text.RegularExpressions.Regex(StringDecoder.Text413(), System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex GuidFirstSegmentRegex = new System.Text.RegularExpressions.Regex(StringDecoder.Text414(), System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex NameValueRegex = new System.Text.RegularExpressions.Regex(StringDecoder.Text415(), System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex PartitionsRegex = new System.Text.RegularExpressions.Regex(StringDecoder.Text416(), System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex ExtensionPointNamesRegex = new System.Text.RegularExpressions.Regex(StringDecoder.Text417(), System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex GenLinksImplementsRegex = new System.Text.RegularExpressions.Regex(StringDecoder.Text418(), System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex GenLinksParentRegex = new System.Text.RegularExpressions.Regex(StringDecoder.Text419(), System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex TimelineStateRegex = new System.Text.RegularExpressions.Regex(StringDecoder.Text420(), System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex ProfileNameWithSeparatorRegex = new System.Text.RegularExpressions.Regex(StringDecoder.Text421(), System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex virtualEndElementsRegex = new System.Text.RegularExpressions.Regex(StringDecoder.Text422(), System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex virtualEndsRegex = new System.Text.RegularExpressions.Regex(StringDecoder.Text423(), System.Text.RegularExpressions.RegexOptions.Compiled);

        #endregion

        /// <summary>
        /// Cached invariant names of a table member and of the Stereotype UML type, so they can be
        /// compared as plain strings.
        /// </summary>
        private static string t_taggedValue = UsedEaTables.t_taggedvalue.ToInvariantString();
        private static readonly string _umlTypeStereotype = AllUmlTypes.Stereotype.ToInvariantString();
        /// <summary>
        /// Invariant names of the Sequence and Timing diagram types, kept as strings for lookups
        /// against diagram type text.
        /// </summary>
        private static readonly List<string> DiagTypesWithoutMissingLinks = new List<string>()
        {
            DiagramTypes.Sequence.ToInvariantString(),
            DiagramTypes.Timing.ToInvariantString()
        };

        /// <summary>
        /// Resolves the source end of a reference through SourceRepository.GetObject and returns
        /// whatever that call gives back.
        /// </summary>
        private IIntermediateObject GetSourceObject(IntermediateReference reference)
        {
            return SourceRepository.GetObject(reference.Source);
        }

        /// <summary>
        /// Copies visibility-style properties and link-derived tags from the source object onto the
        /// builder.
        /// </summary>
        private void ApplyObjectTags(IntermediateObjectBuilder newIntermediateObject, IIntermediateObject intermediateObject)
        {
            // Each copy tries one source property and then a fallback one, maps the value through
            // AdjustVisibilityValueKinds, and uses the same default string in both calls.
            IntermediateObjectEaExtensions.CopyPropertyToPropertyMappedWithFallback(intermediateObject, newIntermediateObject, StringDecoder.Text218(), StringDecoder.Text148(),
                StringDecoder.Text217(), StringDecoder.Text146(), AdjustVisibilityValueKinds, StringDecoder.Text36());
            IntermediateObjectEaExtensions.CopyPropertyToPropertyMappedWithFallback(intermediateObject, newIntermediateObject, StringDecoder.Text220(), StringDecoder.Text148(),
                StringDecoder.Text219(), StringDecoder.Text146(), AdjustVisibilityValueKinds, StringDecoder.Text36());

            IntermediateProperty genLinksProperty = intermediateObject.GetProperty(StringDecoder.Text225(), StringDecoder.Text148());
            string firstValue, secondValue;
            if (!string.IsNullOrEmpty(genLinksProperty.Value))
            {
                // Every match of the implements pattern yields one piece from
                // GetGroupValueWithSuffix. The pieces are concatenated with no separator into a
                // single tag, and no tag is written when nothing matches.
                MatchCollection matches = GenLinksImplementsRegex.Matches(genLinksProperty.Value);
                if (matches.Count > 0)
                {
                    string implementsValue = string.Concat(matches.OfType<Match>().Select(match => GetGroupValueWithSuffix(match)));
                    newIntermediateObject.AddOrUpdateTag(StringDecoder.Text221(), implementsValue);
                }
                // The same scan is repeated with the parent pattern, using GetGroupValue without a
                // suffix.
                matches = GenLinksParentRegex.Matches(genLinksProperty.Value);
                if (matches.Count > 0)
                {
                    string parentValue = string.Concat(matches.OfType<Match>().Select(match => GetGroupValue(match)));
                    newIntermediateObject.AddOrUpdateTag(StringDecoder.Text223(), parentValue);
                }
            }

            // The default value also passes through AdjustVisibilityValueKinds before the
            // comparison. The tag is written only when the adjusted value differs from that
            // default string, so an absent property leaves any existing tag alone.
            firstValue = AdjustVisibilityValueKinds(intermediateObject.GetPropertyValue(StringDecoder.Text227(), StringDecoder.Text148(), StringDecoder.Text36()));
            if (firstValue != StringDecoder.Text36())
            {
                newIntermediateObject.AddOrUpdateTag(StringDecoder.Text226(), firstValue);
            }
            secondValue = AdjustVisibilityValueKinds(intermediateObject.GetPropertyValue(StringDecoder.Text229(), StringDecoder.Text148(), StringDecoder.Text36()));
            if (secondValue != StringDecoder.Text36())
            {
                newIntermediateObject.AddOrUpdateTag(StringDecoder.Text228(), secondValue);
            }
        }

        /// <summary>
        /// Copies one mapped property onto the builder and collects references derived from an
        /// owned, normalized tag value.
        /// </summary>
        private IEnumerable<IntermediateReference> BuildReferences(IntermediateObjectBuilder newIntermediateObject, IIntermediateObject intermediateObject)
        {
            List<IntermediateReference> references = new List<IntermediateReference>();
            IntermediateObjectEaExtensions.CopyPropertyToPropertyMapped(intermediateObject, newIntermediateObject, StringDecoder.Text230(), StringDecoder.Text148(),
                StringDecoder.Text230(), StringDecoder.Text146(), AdjustVisibilityValueKinds);
            string value = IntermediateObjectEaExtensions.GetOwnedNormalizedTagValue(intermediateObject, SourceRepository, StringDecoder.Text408(), StringComparison.Ordinal);
            if (!string.IsNullOrEmpty(value))
            {
                // The tag value is cast straight to an Identifier, so the returned list holds at
                // most one reference, from this object to that value.
                references.Add(new IntermediateReference(intermediateObject.Identifier, (Identifier)value, StringDecoder.Text408()));
            }
            return references;
        }

        /// <summary>
        /// Fills owner-related properties and tags, and adds or removes entries in outReferences
        /// depending on what the owner holds.
        /// </summary>
        private void UpdateOwnerReferences(IntermediateObjectBuilder newIntermediateObject, IIntermediateObject intermediateObject, PropertyBag propertyBag, List<IntermediateReference> outReferences)
        {
            // The fallback value for this copy is taken out of the property bag first, before any
            // of the later lookups run.
            IntermediateObjectEaExtensions.CopyPropertyToPropertyWithFallback(intermediateObject, newIntermediateObject, StringDecoder.Text191(), StringDecoder.Text148(),
                StringDecoder.Text255(), StringDecoder.Text146(), propertyBag.TakeValue(StringDecoder.Text256(), StringDecoder.Text1()));
            string referencedValue = IntermediateObjectEaExtensions.FindValueInReferencedObjects(intermediateObject, StringDecoder.Text27(), StringDecoder.Text352(), SourceRepository);
            // The value checked here is also the default handed to the lookup, so this branch
            // covers that result as well as the second literal. In either case the Text27 bag
            // entry is taken and its value dropped.
            if (referencedValue == StringDecoder.Text352() || referencedValue == StringDecoder.Text106())
            {
                propertyBag.TakeValue(StringDecoder.Text27(), StringDecoder.Text1());
            }
            AddSplitProperties(intermediateObject, StringDecoder.Text254(), newIntermediateObject, StringDecoder.Text215(), StringDecoder.Text174());
            // The bag value becomes a tag only when it is non-empty.
            string bagValue = propertyBag.TakeValue(StringDecoder.Text258(), StringDecoder.Text1());
            if (!string.IsNullOrEmpty(bagValue))
            {
                newIntermediateObject.AddOrUpdateTag(StringDecoder.Text257(), bagValue);
            }

            // References are rewritten only when the object has an owner in the repository whose
            // referenced value is Text70 or Text69. Otherwise outReferences is not changed.
            Identifier ownerIdentifier = SourceRepository.GetOwner(intermediateObject.Identifier);
            if (ownerIdentifier != null)
            {
                IIntermediateObject owner = SourceRepository.GetObject(ownerIdentifier);
                if (owner != null)
                {
                    string ownerValue = IntermediateObjectEaExtensions.FindValueInReferencedObjects(owner, StringDecoder.Text27(), StringDecoder.Text1(), SourceRepository);
                    if (ownerValue == StringDecoder.Text70() || ownerValue == StringDecoder.Text69())
                    {
                        // The target is read from the repository rather than from outReferences,
                        // so the list edits below cannot change it.
                        Identifier referencedTarget = ModelReaderExtensions.GetOutReferences(SourceRepository, intermediateObject, StringDecoder.Text236()).FirstOrDefault();
                        string ownerReference = intermediateObject.GetPropertyValue(StringDecoder.Text147(), StringDecoder.Text148(), string.Empty);
                        // A non-empty owner reference property is added as a Text236 reference. An
                        // empty one removes every Text236 reference whose source is this object,
                        // so no stale entry remains.
                        if (!string.IsNullOrEmpty(ownerReference))
                        {
                            IntermediateLayerExtensions.AddReference(outReferences, intermediateObject.Identifier, (Identifier)ownerReference, StringDecoder.Text236());
                        }
                        else
                        {
                            outReferences.RemoveAll(reference => reference.Source == intermediateObject.Identifier && reference.GroupName == StringDecoder.Text236());
                        }
                        // The first repository Text236 target is added again under group Text259.
                        // The early return skips the removal below, which clears this object's
                        // Text259 references when there is no target or it equals
                        // Identifier.Empty.
                        if (referencedTarget != null && referencedTarget != Identifier.Empty)
                        {
                            IntermediateLayerExtensions.AddReference(outReferences, intermediateObject.Identifier, referencedTarget, StringDecoder.Text259());
                            return;
                        }
                        outReferences.RemoveAll(reference => reference.Source == intermediateObject.Identifier && reference.GroupName == StringDecoder.Text259());
                    }
                }
            }
        }

        /// <summary>
        /// Splits one property value into two parts with SplitPathPair and writes both parts. A
        /// missing property is read as an empty string, and both target properties are still
        /// written.
        /// </summary>
        private static void AddSplitProperties(IIntermediateObject intermediateObject, string propertyName, IntermediateObjectBuilder newIntermediateObject, string firstPropertyName, string secondPropertyName)
        {
            string value = intermediateObject.GetPropertyValue(propertyName, StringDecoder.Text148(), string.Empty);
            string firstValue, secondValue;
            SplitPathPair(value, out firstValue, out secondValue);
            newIntermediateObject.AddOrUpdateProperty(firstPropertyName, StringDecoder.Text146(), firstValue);
            newIntermediateObject.AddOrUpdateProperty(secondPropertyName, StringDecoder.Text146(), secondValue);
        }

        #region custom equality comparers
        /// <summary>
        /// Treats two builders as equal when their Identifier.Id values match. Two nulls count as
        /// equal, and a null never equals a non-null builder.
        /// </summary>
        private class IntermediateObjectBuilderComparer : IEqualityComparer<IntermediateObjectBuilder>
        {
            public bool Equals(IntermediateObjectBuilder b1, IntermediateObjectBuilder b2)
            {
                if (b1 == null || b2 == null)
                {
                    return b1 == null && b2 == null;
                }
                return b1.Identifier.Id == b2.Identifier.Id;
            }

            public int GetHashCode(IntermediateObjectBuilder bx)
            {
                return bx.Identifier.GetHashCode();
            }
        }
        #endregion

        /// <summary>
        /// Pairs a stereotype object with the string array it applies to.
        /// </summary>
        private class StereotypeApplication
        {
            public IIntermediateObject Stereotype;
            public string[] AppliesTo;
        }

        /// <summary>
        /// Mutable holder for one link entry; it carries values only and has no behavior.
        /// </summary>
        private class LinkEntry
        {
            public string Name { get; set; }
            public string Size { get; set; }
            public string CalculatedGuid { get; set; }
            public string OriginalGuid { get; set; }
            public string ClauseGuid { get; set; }
            public int Pos { get; set; }
        }

        /// <summary>
        /// Returns an empty list rather than null when the repository has no object for the
        /// identifier, so callers can enumerate the result directly. Otherwise the conversion is
        /// done by ConvertObject.
        /// </summary>
        public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            IIntermediateObject sourceObject = SourceRepository.GetObject(identifier);
            if (sourceObject == null)
            {
                return new List<IIntermediateElement>();
            }
            IEnumerable<IIntermediateElement> sourceElements = ConvertObject(sourceObject);
            return sourceElements;
        }
    }
}
