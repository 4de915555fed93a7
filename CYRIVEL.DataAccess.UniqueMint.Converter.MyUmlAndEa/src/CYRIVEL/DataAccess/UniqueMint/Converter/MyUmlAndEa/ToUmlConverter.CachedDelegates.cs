/*
 * Holds the predicates, projections and string mappings used as LINQ delegates when intermediate
 * objects, references, properties and identifiers are turned into UML. Each method is a small
 * instance member on the shared Instance, so it can be bound once to a delegate and kept in one of
 * the static Func fields instead of building a new delegate on each call. SplitPropertyTokens
 * shows the pattern: it reads PropertyStringFactory and, if it is still null, binds
 * Instance.CreatePropertyString into it before using it. Most checks compare a property value,
 * group name or identifier against a StringDecoder constant or Identifier.Empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using App.Resources;
using Hashing;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Constants;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Extensions;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : ConverterBase
    {
        [Serializable]
        private sealed partial class CachedDelegates
        {
            /// <summary>
            /// Each static field caches one delegate of the shown signature, shared across all
            /// converter runs. A field stays null until code assigns it, so readers use the "field
            /// ?? (field = Instance.Method)" form seen in SplitPropertyTokens.
            /// </summary>
            public static Func<IntermediateReference, bool> ReferenceFilter1;
            public static Func<IIntermediateObject, bool> ObjectFilter1;
            public static Func<IIntermediateObject, bool> ObjectFilter2;
            public static Func<IIntermediateObject, bool> ObjectFilter3;
            public static Func<IIntermediateObject, bool> ObjectFilter4;
            public static Func<IIntermediateObject, bool> ObjectFilter5;
            public static Func<IIntermediateObject, bool> ObjectFilter6;
            public static Func<IIntermediateObject, bool> ObjectFilter7;
            public static Func<IIntermediateObject, bool> ObjectFilter8;
            public static Func<IIntermediateObject, bool> ObjectFilter9;
            public static Func<string, string> TextTransform1;
            public static Func<IIntermediateObject, bool> ObjectFilter10;
            public static Func<IIntermediateObject, bool> ObjectFilter11;
            public static Func<IntermediateReference, bool> ReferenceFilter2;
            public static Func<IntermediateProperty, bool> PropertyFilter1;
            public static Func<IntermediateProperty, string> PropertyNameSelector;
            public static Func<IntermediateReference, bool> ReferenceFilter3;
            public static Func<IntermediateReference, bool> ReferenceFilter4;
            public static Func<IntermediateProperty, bool> PropertyFilter2;
            public static Func<IntermediateReference, bool> ReferenceFilter5;
            public static Func<IIntermediateObject, bool> ObjectFilter12;
            public static Func<IIntermediateObject, bool> ObjectFilter13;
            public static Func<IntermediateReference, bool> ReferenceFilter6;
            public static Func<IIntermediateObject, bool> ObjectFilter14;
            public static Func<string, string> TextTransform2;
            public static Func<string, string> TextTransform3;
            public static Func<string, string> TextTransform4;
            public static Func<IIntermediateObject, bool> ObjectFilter15;
            public static Func<IIntermediateObject, bool> ObjectFilter16;
            public static Func<Identifier, bool> IdentifierFilter1;
            public static Func<IIntermediateObject, bool> ObjectFilter17;
            public static Func<Identifier, bool> IdentifierFilter2;
            public static Func<IIntermediateObject, bool> ObjectFilter18;
            public static Func<Identifier, bool> IdentifierFilter3;
            public static Func<IIntermediateObject, bool> ObjectFilter19;
            public static Func<Identifier, bool> IdentifierFilter4;
            public static Func<IntermediateProperty, bool> PropertyFilter3;
            public static Func<IIntermediateObject, bool> ObjectFilter20;
            public static Func<string, bool> TextFilter1;
            public static Func<string, bool> TextFilter2;
            public static Func<IntermediateReference, bool> ReferenceFilter7;
            public static Func<IIntermediateObject, bool> ObjectFilter21;
            /// <summary>
            /// Takes groups keyed by IntermediateObjectBuilder. HasNonNullKey has this exact
            /// signature.
            /// </summary>
            public static Func<IGrouping<IntermediateObjectBuilder, IIntermediateObject>, bool> GroupFilter;
            /// <summary>
            /// Assigned lazily inside SplitPropertyTokens on its first enumeration, then reused by
            /// every later call.
            /// </summary>
            public static Func<string, PropertyString> PropertyStringFactory;
            public static Func<IIntermediateObject, IEnumerable<PropertyString>> PropertyTokenSelector;
            public static Func<PropertyString, string> PropertyStringSelector1;
            public static Func<PropertyString, string> PropertyStringSelector2;
            public static Func<string, bool> TextFilter3;
            public static Func<PropertyString, string> PropertyStringSelector3;
            public static Func<string, bool> TextFilter4;
            public static Func<GuidStereotypePair<string, IIntermediateObject>, IIntermediateObject> StereotypeSelector;
            public static Func<IIntermediateObject, bool> ObjectFilter22;
            public static Func<IIntermediateObject, string> ObjectNameSelector1;
            public static Func<GuidStereotypePair<string, IIntermediateObject>, bool> StereotypeFilter;
            public static Func<string, string> TextTransform5;
            public static Func<string, string> TextTransform6;
            public static Func<IntermediateReference, bool> ReferenceFilter8;
            public static Func<IIntermediateObject, bool> ObjectFilter23;
            public static Func<IIntermediateObject, string> ObjectNameSelector2;
            public static Func<IIntermediateObject, bool> ObjectFilter24;
            public static Func<Identifier, bool> IdentifierFilter5;
            public static Func<Identifier, bool> IdentifierFilter6;
            public static Func<Identifier, bool> IdentifierFilter7;
            public static Func<Identifier, bool> IdentifierFilter8;
            public static Func<Identifier, bool> IdentifierFilter9;
            public static Func<Identifier, bool> IdentifierFilter10;
            public static Func<Identifier, bool> IdentifierFilter11;
            public static Func<Identifier, bool> IdentifierFilter12;
            public static Func<Identifier, bool> IdentifierFilter13;
            public static Func<Identifier, bool> IdentifierFilter14;
            public static Func<Identifier, bool> IdentifierFilter15;
            public static Func<Identifier, bool> IdentifierFilter16;
            /// <summary>
            /// Matches CreateStereotypeApplication, and StereotypeApplicationFilter on the next
            /// line matches HasNoAppliesTo, so the two can be chained as a select followed by a
            /// where.
            /// </summary>
            public static Func<IIntermediateObject, StereotypeApplication> StereotypeApplicationFactory;
            public static Func<StereotypeApplication, bool> StereotypeApplicationFilter;
            public static Func<IIntermediateObject, bool> ObjectFilter25;
            public static Func<IIntermediateObject, string> ObjectNameSelector3;
            public static Func<IntermediateReference, Identifier> ReferenceIdentifierSelector1;
            public static Func<IntermediateReference, Identifier> ReferenceIdentifierSelector2;
            public static Func<IIntermediateObject, bool> ObjectFilter26;
            public static Func<IIntermediateObject, Identifier> ObjectIdentifierSelector;
            public static Func<IntermediateReference, Identifier> ReferenceIdentifierSelector3;
            public static Func<IntermediateReference, Identifier> ReferenceIdentifierSelector4;
            public static Func<IntermediateReference, Identifier> ReferenceIdentifierSelector5;
            /// <summary>
            /// The regex-based fields take Capture or Match values from
            /// System.Text.RegularExpressions and yield char/string or string/string pairs, or
            /// plain text.
            /// </summary>
            public static Func<Capture, KeyValuePair<char, string>> CaptureCharPairSelector1;
            public static Func<KeyValuePair<char, string>, bool> CharPairFilter1;
            public static Func<KeyValuePair<char, string>, bool> CharPairFilter2;
            public static Func<Match, KeyValuePair<string, string>> MatchPairSelector;
            public static Func<Capture, KeyValuePair<char, string>> CaptureCharPairSelector2;
            public static Func<Match, KeyValuePair<string, List<KeyValuePair<char, string>>>> MatchGroupSelector;
            public static Func<Match, string> MatchTextSelector1;
            public static Func<Match, string> MatchTextSelector2;

            /// <summary>
            /// The one shared receiver for the cached delegates. The class has no instance fields,
            /// so every delegate bound to it behaves the same no matter which field holds it.
            /// </summary>
            public static readonly CachedDelegates Instance = new CachedDelegates();

            internal bool IsDefaultGroup(IntermediateReference s)
            {
                // Compares the reference's group name with ==. A null GroupName is simply unequal
                // and does not throw.
                return s.GroupName == StringDecoder.KF();
            }

            internal bool IsObjectPresent(IIntermediateObject s)
            {
                return s != null;
            }

            internal bool HasMatchingPropertyValue(IIntermediateObject s)
            {
                // Uses GetPropertyValue with null as the third argument, not
                // GetProperty(...).Value as the next few checks do. An object that fails the
                // comparison gives false.
                return s.GetPropertyValue(StringDecoder.Text163(), StringDecoder.Text148(), null) == StringDecoder.jQ();
            }

            internal bool HasPrimaryValue(IIntermediateObject s)
            {
                // Reads GetProperty(...).Value directly and relies on GetProperty returning an
                // object. It tests the same property pair as HasMatchingPropertyValue against a
                // different constant.
                return s.GetProperty(StringDecoder.Text163(), StringDecoder.Text148()).Value == StringDecoder.EZ();
            }

            internal bool HasSecondaryValue(IIntermediateObject s)
            {
                // Same property as HasPrimaryValue, compared with eR(). HasSecondaryValueAlt
                // repeats this exact test.
                return s.GetProperty(StringDecoder.Text163(), StringDecoder.Text148()).Value == StringDecoder.eR();
            }

            internal bool IsPresentWithMatchingValue(IIntermediateObject s)
            {
                // The && short-circuits, so a null object returns false before any property is
                // read. This is HasMatchingPropertyValue with a null guard in front of it.
                return s != null && s.GetPropertyValue(StringDecoder.Text163(), StringDecoder.Text148(), null) == StringDecoder.jQ();
            }

            internal bool HasTertiaryValue(IIntermediateObject s)
            {
                // Same property lookup as HasPrimaryValue, compared with Jj().
                return s.GetProperty(StringDecoder.Text163(), StringDecoder.Text148()).Value == StringDecoder.Jj();
            }

            internal bool HasEitherOfTwoValues(IIntermediateObject s)
            {
                // The property is looked up twice: once for Kf() and again for KG() only if the
                // first comparison fails. The result is true when the value equals either
                // constant.
                if (s.GetProperty(StringDecoder.Text236(), StringDecoder.Text148()).Value == StringDecoder.Kf())
                {
                    return true;
                }
                return s.GetProperty(StringDecoder.Text236(), StringDecoder.Text148()).Value == StringDecoder.KG();
            }

            internal bool HasQuaternaryValue(IIntermediateObject s)
            {
                // Same property lookup as HasPrimaryValue, compared with FT().
                return s.GetProperty(StringDecoder.Text163(), StringDecoder.Text148()).Value == StringDecoder.FT();
            }

            internal bool IsNeitherOfTwoValues(IIntermediateObject s)
            {
                // True only when the value differs from both Text292() and Text291(). The lookup
                // passes Text1() as the third argument and runs again for the second comparison.
                return s.GetPropertyValue(StringDecoder.Text323(), StringDecoder.Text148(), StringDecoder.Text1()) != StringDecoder.Text292()
                    && s.GetPropertyValue(StringDecoder.Text323(), StringDecoder.Text148(), StringDecoder.Text1()) != StringDecoder.Text291();
            }

            internal string GetDiagramOrientation(string s)
            {
                // Maps the input to the invariant string of a DiagramOrientationKinds value. EN()
                // gives value 1, Em() gives value 2, and any other input, including null, gives
                // value 0.
                if (s == StringDecoder.EN())
                {
                    return ((DiagramOrientationKinds)1).ToInvariantString();
                }
                if (s == StringDecoder.Em())
                {
                    return ((DiagramOrientationKinds)2).ToInvariantString();
                }
                return ((DiagramOrientationKinds)0).ToInvariantString();
            }

            internal bool IsObjectPresentAlt(IIntermediateObject s)
            {
                // Same null check as IsObjectPresent, kept as a separate member so it can back its
                // own delegate field.
                return s != null;
            }

            internal bool IsEaTableOfType14(IIntermediateObject s)
            {
                // Both the table and the type must match. The table is cast from 1 and the type
                // from 14, and the type is read only when the table matches.
                return s.GetEaTable() == (EaTable)1 && s.GetEaType() == (AllEaTypes)14;
            }

            internal bool IsBuGroup(IntermediateReference s)
            {
                // Same comparison as IsBuGroupRef. Each can back a different delegate field.
                return s.GroupName == StringDecoder.Text144();
            }

            internal bool NameContainsMarker(IntermediateProperty s)
            {
                // Name must be non-null, or the call throws. string.Contains(string) compares
                // ordinally, so case matters.
                return s.Name.Contains(StringDecoder.Kg());
            }

            internal string GetPropertyName(IntermediateProperty s)
            {
                // Plain projection of the property name, suited to ordering, grouping or building
                // name sets.
                return s.Name;
            }

            internal bool IsBuGroupRef(IntermediateReference s)
            {
                return s.GroupName == StringDecoder.Text144();
            }

            internal bool IsClGroup(IntermediateReference s)
            {
                // Checks the reference's group name against Text283().
                return s.GroupName == StringDecoder.Text283();
            }

            internal bool NameStartsWithPrefix(IntermediateProperty s)
            {
                // Ordinal StartsWith is case-sensitive and ignores culture. Name must be non-null.
                return s.Name.StartsWith(StringDecoder.Text194(), StringComparison.Ordinal);
            }

            internal bool IsKhGroup(IntermediateReference s)
            {
                return s.GroupName == StringDecoder.KH();
            }

            internal bool HasEzStereotypeValue(IIntermediateObject s)
            {
                // Reads the Text325() property with null as the third argument and compares the
                // result with Ez().
                return s.GetPropertyValue(StringDecoder.Text325(), StringDecoder.Text148(), null) == StringDecoder.Ez();
            }

            internal bool HasSecondaryValueAlt(IIntermediateObject s)
            {
                // Same test as HasSecondaryValue.
                return s.GetProperty(StringDecoder.Text163(), StringDecoder.Text148()).Value == StringDecoder.eR();
            }

            internal bool IsBcOrBdGroup(IntermediateReference s)
            {
                // Accepts either of two group names. GroupName is read again for the second
                // comparison only when the first fails.
                return s.GroupName == StringDecoder.Text161() || s.GroupName == StringDecoder.Text162();
            }

            internal bool IsObjectAssigned(IIntermediateObject s)
            {
                // One of several identical null checks, each kept for a separate delegate slot.
                return s != null;
            }

            internal string GetVisibilityOrDefault(string s)
            {
                // Null, empty and whitespace-only input all fall back to _publicVisibilityKind, so
                // "  " yields that fallback and " x " comes back unchanged, spaces included.
                if (!string.IsNullOrWhiteSpace(s))
                {
                    return s;
                }
                return _publicVisibilityKind;
            }

            internal string MapEpToSecondary(string s)
            {
                // Exactly EP() yields Text185(). Every other input, null included, yields
                // Text36().
                if (s != StringDecoder.EP())
                {
                    return StringDecoder.Text36();
                }
                return StringDecoder.Text185();
            }

            internal string MapAggregationKind(string s)
            {
                // Text35() maps to AggregationKinds value 0 and Text113() to value 1. Anything
                // else, including null, falls through both tests to value 2.
                if (s != StringDecoder.Text35())
                {
                    if (s != StringDecoder.Text113())
                    {
                        return ((AggregationKinds)2).ToInvariantString();
                    }
                    return ((AggregationKinds)1).ToInvariantString();
                }
                return ((AggregationKinds)0).ToInvariantString();
            }

            internal bool HasDgValueDm(IIntermediateObject s)
            {
                // The HasDgValue* checks all read the same Text325() property through
                // GetPropertyValueEx with string.Empty as the third argument. They differ only in
                // the constant they compare against, here Text337().
                return s.GetPropertyValueEx(StringDecoder.Text325(), StringDecoder.Text148(), string.Empty) == StringDecoder.Text337();
            }

            internal bool HasDgValueDn(IIntermediateObject s)
            {
                return s.GetPropertyValueEx(StringDecoder.Text325(), StringDecoder.Text148(), string.Empty) == StringDecoder.Text338();
            }

            /// <summary>
            /// Identifier is compared with != against Identifier.Empty. The many IsIdentifierSet*
            /// variants below share this body and exist only to back separate delegate fields.
            /// </summary>
            internal bool IsIdentifierSet(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool HasDgValueFu(IIntermediateObject s)
            {
                // Same lookup as HasDgValueDm, compared with FU().
                return s.GetPropertyValueEx(StringDecoder.Text325(), StringDecoder.Text148(), string.Empty) == StringDecoder.FU();
            }

            internal bool IsIdentifierSetAlt(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool HasDgValueFv(IIntermediateObject s)
            {
                // Same lookup as HasDgValueDm, compared with FV().
                return s.GetPropertyValueEx(StringDecoder.Text325(), StringDecoder.Text148(), string.Empty) == StringDecoder.FV();
            }

            internal bool IsIdentifierSetB(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool HasDgValueFw(IIntermediateObject s)
            {
                // Same lookup as HasDgValueDm, compared with FW().
                return s.GetPropertyValueEx(StringDecoder.Text325(), StringDecoder.Text148(), string.Empty) == StringDecoder.FW();
            }

            internal bool IsIdentifierSetC(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool NameStartsWithKh(IntermediateProperty s)
            {
                // Ordinal, case-sensitive prefix test on the property name against Kh().
                return s.Name.StartsWith(StringDecoder.Kh(), StringComparison.Ordinal);
            }

            internal bool HasDgValueGn(IIntermediateObject s)
            {
                // Same lookup as HasDgValueDm, compared with gN().
                return s.GetPropertyValueEx(StringDecoder.Text325(), StringDecoder.Text148(), string.Empty) == StringDecoder.gN();
            }

            internal bool NameStartsWithKi(string s)
            {
                // This and NameNotStartsWithKi are exact complements, so for any non-null string
                // exactly one of them holds. Splitting a sequence with both gives two disjoint
                // parts.
                return s.StartsWith(StringDecoder.KI(), StringComparison.Ordinal);
            }

            internal bool NameNotStartsWithKi(string s)
            {
                return !s.StartsWith(StringDecoder.KI(), StringComparison.Ordinal);
            }

            internal bool IsFpGroup(IntermediateReference s)
            {
                // Checks the reference's group name against FP().
                return s.GroupName == StringDecoder.FP();
            }

            internal bool HasJrValue(IIntermediateObject s)
            {
                // Same property lookup as HasPrimaryValue, compared with JR().
                return s.GetProperty(StringDecoder.Text163(), StringDecoder.Text148()).Value == StringDecoder.JR();
            }

            internal bool HasNonNullKey(IGrouping<IntermediateObjectBuilder, IIntermediateObject> s)
            {
                // Drops groups whose builder key is null, so code after it can use Key without a
                // check.
                return s.Key != null;
            }

            internal IEnumerable<PropertyString> SplitPropertyTokens(IIntermediateObject s)
            {
                // Reads the Text326() property through GetProperty(...).Value, so that property
                // must exist.
                string value = s.GetProperty(StringDecoder.Text326(), StringDecoder.Text148()).Value;
                // Splits on either of two separator strings and drops empty pieces. With
                // separators written as S1 and S2, "aS1S2bS1" yields just "a" and "b".
                string[] tokens = value.Split(new[] { StringDecoder.Jq(), StringDecoder.Ki() }, StringSplitOptions.RemoveEmptyEntries);
                // The split runs now, but Select is deferred, so each PropertyString is built only
                // when the result is enumerated. The factory field is filled the first time this
                // line runs.
                return tokens.Select(PropertyStringFactory ?? (PropertyStringFactory = Instance.CreatePropertyString));
            }

            internal PropertyString CreatePropertyString(string s)
            {
                return new PropertyString(s);
            }

            internal string GetPrimaryPropertyValue(PropertyString s)
            {
                // Looks up the Text163() entry in the parsed token. The same key names the
                // property tested by HasPrimaryValue and its relatives.
                return s.Get(StringDecoder.Text163());
            }

            internal string GetKjPropertyValue(PropertyString s)
            {
                return s.Get(StringDecoder.KJ());
            }

            internal bool IsNotDefaultString(string s)
            {
                // Compares against Text1(), the same value several lookups here pass as their
                // third argument. IsNotEmptyToken is identical.
                return s != StringDecoder.Text1();
            }

            internal string GetSecondaryPropertyValue(PropertyString s)
            {
                // Kj() differs from KJ() in GetKjPropertyValue only by case. The two are separate
                // keys because the strings are compared as given.
                return s.Get(StringDecoder.Kj());
            }

            internal bool IsNotEmptyToken(string s)
            {
                return s != StringDecoder.Text1();
            }

            internal IIntermediateObject GetStereotype(GuidStereotypePair<string, IIntermediateObject> s)
            {
                // Projects the pair to its stereotype, which may be null. HasNoStereotype tests
                // that case.
                return s.stereotype;
            }

            internal bool IsPresentObject(IIntermediateObject s)
            {
                return s != null;
            }

            internal string GetNameValue(IIntermediateObject s)
            {
                // Name lookup with string.Empty as the third argument. GetNameOrEmpty performs the
                // same call.
                return s.GetPropertyValue(StringDecoder.dJ(), StringDecoder.Text148(), string.Empty);
            }

            internal bool HasNoStereotype(GuidStereotypePair<string, IIntermediateObject> s)
            {
                // True for pairs with no stereotype object attached.
                return s.stereotype == null;
            }

            internal string MapEpOrDefault(string s)
            {
                // Same mapping as MapEpToSecondary. The two are separate methods, so a change to
                // one does not reach the other.
                if (s != StringDecoder.EP())
                {
                    return StringDecoder.Text36();
                }
                return StringDecoder.Text185();
            }

            internal string MapAggregationKindAlt(string s)
            {
                // Same three-way mapping as MapAggregationKind: Text35() gives 0, Text113() gives
                // 1, anything else gives 2.
                if (s != StringDecoder.Text35())
                {
                    if (s != StringDecoder.Text113())
                    {
                        return ((AggregationKinds)2).ToInvariantString();
                    }
                    return ((AggregationKinds)1).ToInvariantString();
                }
                return ((AggregationKinds)0).ToInvariantString();
            }

            internal bool IsCoGroup(IntermediateReference s)
            {
                // Text236() is used here as a group name and elsewhere as a property key. These
                // are separate uses that only share the constant.
                return s.GroupName == StringDecoder.Text236();
            }

            internal bool HasFtAndDyValues(IIntermediateObject s)
            {
                // Both property tests must pass. The second lookup runs only when the first equals
                // FT(). HasFtAndDyValuesAlt repeats this check.
                return s.GetPropertyValue(StringDecoder.Text163(), StringDecoder.Text148(), StringDecoder.Text1()) == StringDecoder.FT()
                    && s.GetPropertyValue(StringDecoder.Text236(), StringDecoder.Text148(), StringDecoder.Text1()) == StringDecoder.Text361();
            }

            internal string GetDhValue(IIntermediateObject s)
            {
                // Reads the same Text326() property that SplitPropertyTokens splits, but returns
                // the raw value with Text1() as the third argument instead of requiring the
                // property to exist.
                return s.GetPropertyValue(StringDecoder.Text326(), StringDecoder.Text148(), StringDecoder.Text1());
            }

            internal bool HasFtAndDyValuesAlt(IIntermediateObject s)
            {
                return s.GetPropertyValue(StringDecoder.Text163(), StringDecoder.Text148(), StringDecoder.Text1()) == StringDecoder.FT()
                    && s.GetPropertyValue(StringDecoder.Text236(), StringDecoder.Text148(), StringDecoder.Text1()) == StringDecoder.Text361();
            }

            internal bool IsIdentifierSetD(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool IsIdentifierSetE(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool IsIdentifierSetF(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool IsIdentifierSetG(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool IsIdentifierSetH(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool IsIdentifierSetI(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool IsIdentifierSetJ(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool IsIdentifierSetK(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool IsIdentifierSetL(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool IsIdentifierSetM(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool IsIdentifierSetN(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal bool IsIdentifierSetO(Identifier s)
            {
                return s != Identifier.Empty;
            }

            internal StereotypeApplication CreateStereotypeApplication(IIntermediateObject s)
            {
                // Builds a fresh application per stereotype. Stereotype keeps the very object
                // passed in.
                StereotypeApplication application = new StereotypeApplication();
                application.Stereotype = s;
                // The KK() tag is split on single spaces with empty pieces dropped, so "A  B"
                // gives {"A","B"}, and an all-space or empty value gives an empty array.
                application.AppliesTo = s.GetTagValue(StringDecoder.KK(), string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                return application;
            }

            internal bool HasNoAppliesTo(StereotypeApplication s)
            {
                // True when the KK() tag produced no names, including when the tag value was
                // empty. AppliesTo is never null when built by CreateStereotypeApplication.
                return s.AppliesTo.Length == 0;
            }

            internal bool IsObjectAvailable(IIntermediateObject s)
            {
                return s != null;
            }

            internal string GetNameOrEmpty(IIntermediateObject s)
            {
                return s.GetPropertyValue(StringDecoder.dJ(), StringDecoder.Text148(), string.Empty);
            }

            internal Identifier GetSourceIdentifier(IntermediateReference s)
            {
                // Projects a reference to its source end. GetTargetIdentifier below gives the
                // other end, and neither filters out Identifier.Empty.
                return s.Source;
            }

            internal Identifier GetTargetIdentifier(IntermediateReference s)
            {
                return s.Target;
            }
        }
    }
}
