/*
 * Turns MyUml intermediate objects into EaDb-shaped intermediate elements, reading owners, owned
 * siblings, tags and references from the model reader given to the constructor. Convert returns
 * the element sequence as a list. The private helpers fill an IntermediateObjectBuilder or
 * PropertyBag: copying tag values into properties that are still unset, serialising tagged values
 * into one string, normalising flags and aggregation kinds, and picking the EA table from the
 * owner's UML type. ResolveObjectType also rewrites the caller's out-reference list when a
 * stereotype override resolves. The only state the helpers share is SourceRepository.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using App.Resources;
    using DataModels.EaDb;
    using DataModels.MyUml.Uml2;
    using DataModels.MyUml.Uml2.Classes;
    using Contracts;
    using Contracts.Extensions;
    using Converters;
    using Extensions;
    using Hashing;
    using UniqueMint.Extensions;

    [SourceScheme("MYUML")]
    [TargetScheme("EaDb")]
    public partial class ToEaDbConverter : ConverterBase
    {
        /// <summary>
        /// EaDb boolean encoding as stored strings: "-1" for true, "0" for false.
        /// </summary>
        private const string EadbValueTrue = "-1";
        private const string EadbValueFalse = "0";
        /// <summary>
        /// Format template with one placeholder, {0}, which receives the trigger kind value.
        /// </summary>
        private const string TriggerKindXrefDescription = "@PROP=@NAME=kind@ENDNAME;@TYPE=TriggerKind@ENDTYPE;@VALU={0}@ENDVALU;@PRMT=@ENDPRMT;@ENDPROP;";
        /// <summary>
        /// Format template whose four placeholders fill, in order, the NAME, TYPE, VALU and PRMT
        /// sections of one property entry.
        /// </summary>
        private const string CustpropXrefDescription = "@PROP=@NAME={0}@ENDNAME;@TYPE={1}@ENDTYPE;@VALU={2}@ENDVALU;@PRMT={3}@ENDPRMT;@ENDPROP;";
        private const string EA_SPECIFICS_1_0 = "EA Specifics 1.0";

        /// <summary>
        /// The reader is kept in SourceRepository, which every owner, sibling, object and reference
        /// lookup below goes through.
        /// </summary>
        public ToEaDbConverter(Contracts.ModelReaders.IModelReader sourceRepository)
        {
            this.SourceRepository = sourceRepository;
        }

        /// <summary>
        /// Converts intermediate object to the sequence of intermediate elements.
        /// </summary>
        /// <param name="intermediateObject">Source intermediate object.</param>
        /// <returns>The sequence of intermediate elements.</returns>
        public IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
        {
            // ToList runs the sequence once here, so a lazily built sequence is not recomputed
            // each time the caller enumerates it.
            IList<IIntermediateElement> convertedObjects = this.GetConvertedElements(intermediateObject).ToList();
            return convertedObjects;
        }

        /// <summary>
        /// Returns the 1-based position of the object among its owner's owned objects, ordered by
        /// the numeric order property (descending) and then by a source id (descending, ordinal).
        /// For example, siblings A (order 3), B (order 1) and C (order 2) sort as A, C, B, so B
        /// gets TakeWhile count 2 and the result 3. If the object is not in the list (for example
        /// it is a Constraint), every entry is counted and the result is the list size plus one.
        /// </summary>
        private int CountOrderedSiblings(IIntermediateObject intermediateObject)
        {
            Identifier ownerId = SourceRepository.GetOwner(intermediateObject.Identifier);
            IEnumerable<Identifier> siblings = SourceRepository.GetOwned(ownerId);
            List<Tuple<int, string, Identifier>> ownerSiblingsOrder = new List<Tuple<int, string, Identifier>>();
            foreach (Identifier siblingId in siblings)
            {
                IIntermediateObject sibling = SourceRepository.GetObject(siblingId);
                // Missing objects and Constraints take no part in the ordering.
                if (sibling == null || sibling.GetUmlType() == AllUmlTypes.Constraint)
                {
                    continue;
                }

                // Tie-breaker for equal orders: the Source id of the first out-reference of this
                // kind, or null when there is none. With Ordinal comparison, null sorts below any
                // string, so it comes last in descending order.
                string sourceId = SourceRepository.GetOutReferences(siblingId, StringDecoder.Text144())
                    .Select(x => x.Source.Id).FirstOrDefault();
                string orderString = sibling.GetPropertyValue(StringDecoder.Text145(), StringDecoder.Text146(), StringDecoder.Text113());
                int order;
                // A missing or non-numeric order counts as 1.
                if (!int.TryParse(orderString, out order))
                {
                    order = 1;
                }

                ownerSiblingsOrder.Add(Tuple.Create(order, sourceId, siblingId));
            }

            int changeOrder = ownerSiblingsOrder.OrderByDescending(x => x.Item1).
                ThenByDescending(x => x.Item2, StringComparer.Ordinal).TakeWhile(x => x.Item3 != intermediateObject.Identifier).Count() + 1;
            return changeOrder;
        }

        /// <summary>
        /// Fills five properties from tags, but only when the builder has no value for them yet, so
        /// existing values are never overwritten. A missing tag yields the Text1 default. The
        /// subsets, restrictedTo and union flags suppress the first, second and fourth copies
        /// respectively; the third and fifth always run when the property is unset.
        /// </summary>
        private static void CopyMissingProperties(IIntermediateObject intermediateObject, IntermediateObjectBuilder builder, bool subsets, bool restrictedTo, bool union)
        {
            if (builder.GetPropertyValue(StringDecoder.Text147(), StringDecoder.Text148(), null) == null && !subsets)
            {
                string propertyValue = intermediateObject.GetTagValue(StringDecoder.Text149(), StringDecoder.Text1());
                builder.AddOrUpdateProperty(StringDecoder.Text147(), StringDecoder.Text148(), propertyValue);
            }

            if (builder.GetPropertyValue(StringDecoder.Text150(), StringDecoder.Text148(), null) == null && !restrictedTo)
            {
                string propertyValue = intermediateObject.GetTagValue(StringDecoder.Text151(), StringDecoder.Text1());
                builder.AddOrUpdateProperty(StringDecoder.Text150(), StringDecoder.Text148(), propertyValue);
            }

            if (builder.GetPropertyValue(StringDecoder.Text152(), StringDecoder.Text148(), null) == null)
            {
                string propertyValue = intermediateObject.GetTagValue(StringDecoder.Text153(), StringDecoder.Text1());
                builder.AddOrUpdateProperty(StringDecoder.Text152(), StringDecoder.Text148(), propertyValue);
            }

            if (builder.GetPropertyValue(StringDecoder.Text154(), StringDecoder.Text148(), null) == null && !union)
            {
                string propertyValue = intermediateObject.GetTagValue(StringDecoder.Text155(), StringDecoder.Text1());
                builder.AddOrUpdateProperty(StringDecoder.Text154(), StringDecoder.Text148(), propertyValue);
            }

            if (builder.GetPropertyValue(StringDecoder.Text156(), StringDecoder.Text148(), null) == null)
            {
                string propertyValue = intermediateObject.GetTagValue(StringDecoder.Text157(), StringDecoder.Text1());
                builder.AddOrUpdateProperty(StringDecoder.Text156(), StringDecoder.Text148(), propertyValue);
            }
        }

        /// <summary>
        /// Returns null both when there is no owner id and when the owner id resolves to no object.
        /// </summary>
        private IIntermediateObject GetOwnerObject(IIntermediateObject intermediateObject)
        {
            IIntermediateObject owner = null;
            Identifier ownerId = SourceRepository.GetOwner(intermediateObject.Identifier);
            if (ownerId != null)
            {
                owner = SourceRepository.GetObject(ownerId);
            }

            return owner;
        }

        /// <summary>
        /// Builds one serialised tagged-values string and hands it to
        /// CopyPropertyToPropertyWithFallback as its last argument.
        /// </summary>
        private void WriteTaggedValues(IIntermediateObject intermediateObject, IntermediateObjectBuilder builder)
        {
            // SortedDictionary keeps keys unique and emits them in sorted key order, so the output
            // does not depend on tag or property order.
            SortedDictionary<string, string> taggedValues = new SortedDictionary<string, string>();

            foreach (IIntermediateTag customTag in intermediateObject.Tags.Where(x => x.Name.StartsWith(StringDecoder.Text193())))
            {
                // The key is the tag name with the prefix stripped. A later tag with the same key
                // replaces an earlier one.
                string key = customTag.Name.Substring(StringDecoder.Text193().Length);
                taggedValues[key] = customTag.Value;
            }

            // Builder properties are read after the tags, so a property with the same stripped key
            // overrides the tag value.
            foreach (IntermediateProperty property in builder.PropertyBag.Where(x => x.Name.StartsWith(StringDecoder.Text194())))
            {
                string key = property.Name.Substring(StringDecoder.Text194().Length);

                // Only the Text195 key is dropped when its value is empty; other keys keep empty
                // values.
                if (key != StringDecoder.Text195() || !string.IsNullOrEmpty(property.Value))
                {
                    taggedValues[key] = property.Value;
                }
            }

            string propertyReferenceCodes = this.FindTagValue(intermediateObject, StringDecoder.Text196(), null);
            string propertyReferenceNames = this.FindTagValue(intermediateObject, StringDecoder.Text197(), null);
            string typeReferenceCodes = this.FindTagValue(intermediateObject, StringDecoder.Text198(), null);
            string typeReferenceNames = this.FindTagValue(intermediateObject, StringDecoder.Text199(), null);

            // Concatenation treats null parts as empty. The combined maps are stored only when
            // both halves are non-empty, as checked below.
            string propertyMap = propertyReferenceCodes + typeReferenceCodes;
            string typeMap = propertyReferenceNames + typeReferenceNames;

            if (!string.IsNullOrEmpty(propertyReferenceCodes) && !string.IsNullOrEmpty(typeReferenceCodes))
            {
                taggedValues[StringDecoder.Text200()] = propertyMap;
            }

            if (!string.IsNullOrEmpty(propertyReferenceNames) && !string.IsNullOrEmpty(typeReferenceNames))
            {
                taggedValues[StringDecoder.Text201()] = typeMap;
            }

            StringBuilder taggedValuesString = new StringBuilder();
            foreach (KeyValuePair<string, string> taggedValue in taggedValues)
            {
                // Each entry is formatted as key then value through the Text190 template and
                // appended in sorted order.
                taggedValuesString.Append(string.Format(StringDecoder.Text190(), taggedValue.Key, taggedValue.Value));
            }

            IntermediateObjectEaExtensions.CopyPropertyToPropertyWithFallback(intermediateObject, builder, StringDecoder.Text191(), StringDecoder.Text146(), StringDecoder.Text202(), StringDecoder.Text148(), taggedValuesString.ToString());
        }

        /// <summary>
        /// Adds x3 to every key and y3 to every value in a ';'-separated list of "key:value" pairs.
        /// For example, "10:20;5:5" with x3=1 and y3=2 becomes 11 and 22, then 6 and 7, each pair
        /// written with the Text203 separator and the Text204 terminator and joined with Text1.
        /// </summary>
        private string ShiftCoordinates(string map, long x3, long y3)
        {
            var pairs = new List<string>();
            string[] pairsAsOriginalStrings = map.Split(';');
            foreach (string pairAsOriginalString in pairsAsOriginalStrings)
            {
                string[] keyValue = pairAsOriginalString.Split(':');

                // Pieces with no colon or more than one colon, including the empty piece after a
                // trailing ';', are dropped.
                if (keyValue.Length == 2)
                {
                    long key;
                    // TryParse leaves 0 on failure, so a non-numeric coordinate becomes just the
                    // shift amount.
                    long.TryParse(keyValue[0], out key);
                    long value;
                    long.TryParse(keyValue[1], out value);

                    key += x3;
                    value += y3;

                    pairs.Add(key + StringDecoder.Text203() + value + StringDecoder.Text204());
                }
            }

            return string.Join(StringDecoder.Text1(), pairs);
        }

        /// <summary>
        /// Splits the Text208 tag on '-' with empty pieces removed. "A-B-C" returns A with suffix
        /// B, and C is ignored. "-A" returns A with a null suffix. An empty or missing tag returns
        /// Text1 with a null suffix.
        /// </summary>
        private string ParseHyphenatedValue(IIntermediateObject intermediateObject, out string suffix)
        {
            string value = intermediateObject.GetTagValue(StringDecoder.Text208(), string.Empty);
            string[] parts = value.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length > 1)
            {
                suffix = parts[1];
                return parts[0];
            }

            suffix = null;
            if (parts.Length == 1)
            {
                return parts[0];
            }

            return StringDecoder.Text1();
        }

        /// <summary>
        /// Lower-cases the value and compares it with Text36: a match gives Text35, and anything
        /// else gives Text209. The value must not be null, because ToLower is called on it.
        /// </summary>
        private string ToEaBoolean(string value)
        {
            if (value.ToLower() != StringDecoder.Text36())
            {
                return StringDecoder.Text209();
            }

            return StringDecoder.Text35();
        }

        /// <summary>
        /// Matching is case-insensitive against the invariant strings of Composite and Shared.
        /// Null, empty or any other value falls through to Text212.
        /// </summary>
        private string MapAggregationKind(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (value.Equals(AggregationKinds.Composite.ToInvariantString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    return StringDecoder.Text210();
                }

                if (value.Equals(AggregationKinds.Shared.ToInvariantString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    return StringDecoder.Text211();
                }
            }

            return StringDecoder.Text212();
        }

        /// <summary>
        /// Null passes through unchanged. Text36 or Text35 in any letter case becomes Text35, and
        /// every other value becomes Text113.
        /// </summary>
        private string NormalizeFlag(string value)
        {
            if (value == null)
            {
                return null;
            }

            string lowered = value.ToLower();
            if (lowered == StringDecoder.Text36() || lowered == StringDecoder.Text35())
            {
                return StringDecoder.Text35();
            }

            return StringDecoder.Text113();
        }

        /// <summary>
        /// Chooses the EA table from the owner: no owner object gives t_xref, and a Class owner
        /// gives t_diagram when its Text213 property equals Text214, otherwise t_object. A Project
        /// owner gives t_package. Any other owner gives t_objectproperties when it has a Text161
        /// out-reference, otherwise t_object. The type checks run before the reference check, so a
        /// Class or Project owner never reaches it.
        /// </summary>
        private EaTable GetTableKind(Identifier identifier)
        {
            Identifier ownerIdentifier = SourceRepository.GetOwner(identifier);

            IIntermediateObject owner = SourceRepository.GetObject(ownerIdentifier);

            if (owner != null)
            {
                AllUmlTypes ownerType = owner.GetUmlType();

                if (ownerType == AllUmlTypes.Class)
                {
                    if (owner.GetPropertyValue(StringDecoder.Text213(), StringDecoder.Text181(), string.Empty) == StringDecoder.Text214())
                    {
                        return EaTable.t_diagram;
                    }

                    return EaTable.t_object;
                }

                if (ownerType == AllUmlTypes.Project)
                {
                    return EaTable.t_package;
                }

                if (SourceRepository.GetOutReferences(owner.Identifier, StringDecoder.Text161()).Any())
                {
                    return EaTable.t_objectproperties;
                }

                return EaTable.t_object;
            }

            return EaTable.t_xref;
        }

        /// <summary>
        /// When both properties are equal, including both missing (empty), the value appears once.
        /// Otherwise they are joined with Text216, for example "P" and "Q" become P, Text216, Q.
        /// </summary>
        private string GetCombinedName(IIntermediateObject intermediateObject)
        {
            string wholePath = intermediateObject.GetPropertyValueEx(StringDecoder.Text215(), StringDecoder.Text146(), string.Empty);
            string nextPart = intermediateObject.GetPropertyValueEx(StringDecoder.Text174(), StringDecoder.Text146(), string.Empty);
            string result;
            if (nextPart == wholePath)
            {
                result = nextPart;
            }
            else
            {
                result = wholePath + StringDecoder.Text216() + nextPart;
            }

            return result;
        }

        private void SetConnectorProperties(IntermediateObjectBuilder builder, IIntermediateObject intermediateObject)
        {
            // Each of the two flags goes through NormalizeFlag, with Text35 as the default.
            IntermediateObjectEaExtensions.CopyTagToPropertyMappedAndDefaulted(intermediateObject, builder, StringDecoder.Text217(), StringDecoder.Text146(), StringDecoder.Text218(), NormalizeFlag, StringDecoder.Text35());
            IntermediateObjectEaExtensions.CopyTagToPropertyMappedAndDefaulted(intermediateObject, builder, StringDecoder.Text219(), StringDecoder.Text146(), StringDecoder.Text220(), NormalizeFlag, StringDecoder.Text35());

            string constraints = string.Empty;
            string sourceConstraints = intermediateObject.GetTagValue(StringDecoder.Text221(), StringDecoder.Text1());
            // The trailing ';' is trimmed first and empty pieces are skipped, so "a;b;" gives a
            // and b. Each piece is wrapped in the Text222 prefix and the Text204 suffix.
            foreach (string constraint in sourceConstraints.TrimEnd(';').Split(';'))
            {
                if (!string.IsNullOrEmpty(constraint))
                {
                    constraints = constraints + StringDecoder.Text222() + constraint + StringDecoder.Text204();
                }
            }

            // Target constraints follow all source constraints, with the Text224 prefix, in the
            // same combined string.
            string targetConstraints = intermediateObject.GetTagValue(StringDecoder.Text223(), StringDecoder.Text1());
            foreach (string constraint in targetConstraints.TrimEnd(';').Split(';'))
            {
                if (!string.IsNullOrEmpty(constraint))
                {
                    constraints = constraints + StringDecoder.Text224() + constraint + StringDecoder.Text204();
                }
            }

            builder.AddOrUpdateProperty(StringDecoder.Text225(), StringDecoder.Text148(), constraints);

            string sourceFlag = this.FindTagValue(intermediateObject, StringDecoder.Text226(), StringDecoder.Text1());
            // An empty or missing source flag becomes Text35; any other value is normalised to
            // Text35 or Text113.
            if (string.IsNullOrEmpty(sourceFlag))
            {
                sourceFlag = StringDecoder.Text35();
            }
            else
            {
                sourceFlag = NormalizeFlag(sourceFlag);
            }

            builder.AddOrUpdateProperty(StringDecoder.Text227(), StringDecoder.Text148(), sourceFlag);

            string targetFlag = this.FindTagValue(intermediateObject, StringDecoder.Text228(), StringDecoder.Text1());
            // Same rule as the source flag, applied to the target flag.
            if (string.IsNullOrEmpty(targetFlag))
            {
                targetFlag = StringDecoder.Text35();
            }
            else
            {
                targetFlag = NormalizeFlag(targetFlag);
            }

            builder.AddOrUpdateProperty(StringDecoder.Text229(), StringDecoder.Text148(), targetFlag);
        }

        private void SetEndProperties(IntermediateObjectBuilder builder, IIntermediateObject intermediateObject)
        {
            // Copies the tag to the property of the same name through ToEaBoolean, defaulting to
            // Text35.
            IntermediateObjectEaExtensions.CopyTagToPropertyMappedAndDefaulted(intermediateObject, builder, StringDecoder.Text230(), StringDecoder.Text146(), StringDecoder.Text230(), this.ToEaBoolean, StringDecoder.Text35());
        }

        /// <summary>
        /// Starts from t_object, ea_model and Text231. The table is never changed here, so it
        /// always comes back as t_object. When the meta-info tag marks a profile, the type and type
        /// name switch to the profile values and the name property is not written.
        /// </summary>
        private void ResolveObjectType(IIntermediateObject intermediateObject, PropertyBag builder, out EaTable table, out AllEaTypes type, out string typeName, string name, List<IntermediateReference> outReferences)
        {
            table = EaTable.t_object;
            type = AllEaTypes.ea_model;
            typeName = StringDecoder.Text231();

            if (intermediateObject.MetaInfo.GetInfoTag(StringDecoder.Text232()) == StringDecoder.Text233())
            {
                type = AllEaTypes.ea_uml_Profile;
                typeName = StringDecoder.Text233();
            }
            else
            {
                builder[StringDecoder.Text27()] = name;
            }

            // For each mapping, a present action tag (Text234 plus Item2) is converted by
            // ToEaBoolean into the property named by Item1; absent tags leave the property
            // untouched.
            foreach (Tuple<string, string, string> mapping in MyUmlTypeProvider.ActionPropertiesToTaggedValues)
            {
                string action = intermediateObject.GetTagValue(StringDecoder.Text234() + mapping.Item2, null);
                if (action != null)
                {
                    builder[mapping.Item1] = this.ToEaBoolean(action);
                }
            }

            string automatedOverridedStereotype = intermediateObject.GetTagValue(StringDecoder.Text235(), null);
            // The override applies only when the tag names an identifier that resolves to an
            // object in the repository.
            if (!string.IsNullOrEmpty(automatedOverridedStereotype) && SourceRepository.GetObject((Identifier)automatedOverridedStereotype) != null)
            {
                // Mutates the caller's list in place: every reference sourced from this object is
                // replaced by a single Text236 reference to the override object.
                outReferences.RemoveAll(x => x.Source == intermediateObject.Identifier);
                outReferences.Add(new IntermediateReference(intermediateObject.Identifier, (Identifier)automatedOverridedStereotype, StringDecoder.Text236()));
            }
        }
    }
}
