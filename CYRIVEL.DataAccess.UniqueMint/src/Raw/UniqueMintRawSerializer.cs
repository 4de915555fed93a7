/*
 * Converts a collection of model entries to and from a JSON text layout, and looks up type,
 * element and property names in one shared pair of static dictionaries in each direction.
 * Serialize writes a root object that holds a version value and an array with one object per
 * entry, and writes the short, repeated groups as one-line arrays. Deserialize walks the JSON
 * tokens with a set of mode flags and per-entry lists, and yields each rebuilt entry when its
 * object closes. It rebuilds the entry's id and checks it against the stored id before yielding
 * it. Reading is lazy, so the caller's VersionInfo is filled only as enumeration moves forward.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;
using CYRIVEL.DataAccess.UniqueMint.Exceptions;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace CYRIVEL.DataAccess.UniqueMint.Raw
{
    public static class UniqueMintRawSerializer
    {
        /// <summary>
        /// translationFrom maps stored names back to internal names, and translationTo maps
        /// internal names to stored names; both are filled once by the static constructor and only
        /// read after that.
        /// </summary>
        private static readonly Dictionary<string, string> translationFrom = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> translationTo = new Dictionary<string, string>();
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Files whose version is below this one get relaxed handling on read: missing reference
        /// constraints are inferred from the group name, and id mismatches are tolerated for
        /// identifiers listed in LostAndFound.
        /// </summary>
        private static readonly RawVersion MINIMUM_VERIFICATION_VERSION = RawVersion.FromString(Strings.Instance.MinimumVerificationVersion);

        static UniqueMintRawSerializer()
        {
            // Each tuple is (internal name, stored name); Dictionary.Add throws on a duplicate
            // key, so two tuples sharing an Item1, or two sharing an Item2, would make the type
            // initializer fail and the whole class unusable.
            List<Tuple<string, string>> elements = new List<Tuple<string, string>>();
            elements.Add(Tuple.Create(Strings.Instance.ElementFolder, Strings.Instance.ElementFolderUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementClass, Strings.Instance.ElementClassUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementSynchroClass, Strings.Instance.ElementSynchroClassUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementRealizeClass, Strings.Instance.ElementRealizeClassUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementDataModelClass, Strings.Instance.ElementDataModelClassUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementInterface, Strings.Instance.ElementInterfaceUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementEnumeration, Strings.Instance.ElementEnumerationUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementPrimitiveType, Strings.Instance.ElementPrimitiveTypeUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementProperty, Strings.Instance.ElementPropertyUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementOperation, Strings.Instance.ElementOperationUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementParameter, Strings.Instance.ElementParameterUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementEnumerationLiteral, Strings.Instance.ElementEnumerationLiteralUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementGeneralization, Strings.Instance.ElementGeneralizationUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementDependency, Strings.Instance.ElementDependencyUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementRealization, Strings.Instance.ElementRealizationUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementInterfaceRealization, Strings.Instance.ElementInterfaceRealizationUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementAssociation, Strings.Instance.ElementAssociationUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementAssociationTarget, Strings.Instance.ElementAssociationTargetUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ReferenceParent, Strings.Instance.ReferenceParentUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementDiagram, Strings.Instance.ElementDiagramUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementLabeledLine, Strings.Instance.ElementLabeledLineUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementClassMap, Strings.Instance.ElementClassMapUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementClassMapReferences, Strings.Instance.ElementClassMapReferencesUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementClassMapReference, Strings.Instance.ElementClassMapReferenceUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementReferenceMapping, Strings.Instance.ElementReferenceMappingUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementPropertyMap, Strings.Instance.ElementPropertyMapUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementValueMap, Strings.Instance.ElementValueMapUniqueMint));
            elements.Add(Tuple.Create(Strings.Instance.ElementTaggedValue, Strings.Instance.ElementTaggedValueUniqueMint));
            // Both directions are registered from the same tuple, so any name that goes through
            // TranslateTo comes back unchanged through TranslateFrom.
            foreach (Tuple<string, string> tuple in elements)
            {
                translationTo.Add(tuple.Item1, tuple.Item2);
                translationFrom.Add(tuple.Item2, tuple.Item1);
            }
        }

        /// <summary>
        /// Unknown names pass through unchanged, so a name with no mapping is stored and read back
        /// as-is; a null value throws from TryGetValue.
        /// </summary>
        private static string TranslateFrom(string value)
        {
            return translationFrom.TryGetValue(value, out string result) ? result : value;
        }

        private static string TranslateTo(string value)
        {
            return translationTo.TryGetValue(value, out string result) ? result : value;
        }

        /// <summary>
        /// Writes the root object {version, store: [entries]}; each entry holds its key id, then,
        /// when it has an object, its identifier, meta-info pairs, property triples and optional
        /// tag groups, then the owner target, reference triples and child object ids. Disposing the
        /// JsonTextWriter also closes the target StreamWriter by default, so target cannot be
        /// written to after this returns.
        /// </summary>
        public static void Serialize(IEnumerable<ModelEntry> entries, StreamWriter target)
        {
            using (JsonTextWriter writer = new JsonTextWriter(target))
            {
                // One indent character per nesting level keeps the output compact while still
                // putting each entry and group on its own lines.
                writer.Indentation = 1;
                writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                writer.WriteStartObject();
                writer.WritePropertyName(Strings.Instance.ElementUniqueMint);
                writer.WriteValue(Version.UniqueMint);
                writer.WritePropertyName(Strings.Instance.RawObjectStore);
                writer.WriteStartArray();
                foreach (ModelEntry entry in entries)
                {
                    // Formatting is set back to Indented at the start of each entry so the entry's
                    // opening brace begins on a new indented line, whatever the previous entry
                    // ended with.
                    writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                    writer.WriteStartObject();
                    writer.WritePropertyName(Strings.Instance.RawKeyId);
                    // The short string written here is parsed back by Deserialize and compared
                    // with the id that ObjectId.Get recomputes from the rebuilt entry.
                    writer.WriteValue(entry.ObjectId.ToShortString());
                    if (null != entry.Object)
                    {
                        writer.WritePropertyName(Strings.Instance.RawValueIdentifier);
                        writer.WriteValue(entry.Object.Identifier.Id);
                        writer.WritePropertyName(Strings.Instance.RawValueObject);
                        writer.WriteStartArray();
                        // Meta-info is written as an array of [key, value] pairs, with the key
                        // translated; the reader puts them back into a list in the same order.
                        foreach (string key in entry.Object.MetaInfo.Keys)
                        {
                            string value = entry.Object.MetaInfo.GetInfoTag(key);
                            writer.WriteStartArray();
                            // Switching to None only after the opening bracket keeps that bracket
                            // on its own indented line but puts the tuple's values and closing
                            // bracket on the same line, e.g. [ "k", "v"]; switching back before
                            // the next tuple puts that one on a new line again.
                            writer.Formatting = Newtonsoft.Json.Formatting.None;
                            writer.WriteValue(TranslateTo(key));
                            writer.WriteValue(value);
                            writer.WriteEndArray();
                            writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                        }
                        // The closing bracket of the outer array is written under None so it
                        // follows the last tuple directly instead of taking a line of its own.
                        writer.Formatting = Newtonsoft.Json.Formatting.None;
                        writer.WriteEndArray();
                        writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                        writer.WritePropertyName(Strings.Instance.RawValuePropertyBag);
                        writer.WriteStartArray();
                        foreach (IntermediateProperty property in entry.Object.PropertyBag)
                        {
                            writer.WriteStartArray();
                            writer.Formatting = Newtonsoft.Json.Formatting.None;
                            // Each property is written in the order namespace, name, value; the
                            // reader takes the three values in that same order.
                            writer.WriteValue(TranslateTo(property.Namespace));
                            writer.WriteValue(TranslateTo(property.Name));
                            writer.WriteValue(property.Value);
                            writer.WriteEndArray();
                            writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                        }
                        writer.Formatting = Newtonsoft.Json.Formatting.None;
                        writer.WriteEndArray();
                        // Tags are split by runtime type, so a tag that is neither IntermediateTag
                        // nor IntermediateTagExt is not written at all.
                        var tags = entry.Object.Tags.OfType<IntermediateTag>().ToList(); //tag as list creates a copy
                        var tagsExt = entry.Object.Tags.OfType<IntermediateTagExt>().ToList(); //tag as list creates a copy
                        // A tag group is written only when it is non-empty; when it is missing,
                        // the reader leaves the tag list empty, so empty and absent read back the
                        // same.
                        if (tags.Count != 0)
                        {
                            writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                            writer.WritePropertyName(Strings.Instance.RawValueTags);
                            writer.WriteStartArray();
                            foreach (IntermediateTag tag in tags)
                            {
                                writer.WriteStartArray();
                                writer.Formatting = Newtonsoft.Json.Formatting.None;
                                writer.WriteValue(tag.Name);
                                writer.WriteValue(tag.Value);
                                writer.WriteEndArray();
                                writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                            }
                            writer.Formatting = Newtonsoft.Json.Formatting.None;
                            writer.WriteEndArray();
                        }
                        if (tagsExt.Count != 0)
                        {
                            writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                            writer.WritePropertyName(Strings.Instance.RawValueTagsExt);
                            writer.WriteStartArray();
                            foreach (IntermediateTagExt tag in tagsExt)
                            {
                                writer.WriteStartArray();
                                writer.Formatting = Newtonsoft.Json.Formatting.None;
                                // Six values in a fixed order; the reader takes the first five as
                                // strings and accepts a bool, a null, or nothing for the sixth.
                                writer.WriteValue(tag.Guid);
                                writer.WriteValue(tag.Name);
                                writer.WriteValue(tag.Value);
                                writer.WriteValue(tag.BaseClass);
                                writer.WriteValue(tag.Notes);
                                writer.WriteValue(tag.NoTruncate);
                                writer.WriteEndArray();
                                writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                            }
                            writer.Formatting = Newtonsoft.Json.Formatting.None;
                            writer.WriteEndArray();
                        }
                        writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                    }
                    // Only the owner's target id is stored; the reader rebuilds the owner with the
                    // current identifier and the ParentDefault group name, so any other group name
                    // or constraints on the owner are not kept.
                    if (null != entry.OwnerReference)
                    {
                        writer.WritePropertyName(Strings.Instance.RawValueOwnerReference);
                        writer.WriteValue(entry.OwnerReference.Target.Id);
                    }
                    // Each reference is written as [target id, group name, constraints]; the
                    // reader checks whether the third value is an integer to tell this layout
                    // apart from older two-element tuples.
                    if (entry.References.Length != 0)
                    {
                        writer.WritePropertyName(Strings.Instance.RawValueReferences);
                        writer.WriteStartArray();
                        foreach (IntermediateReference reference in entry.References)
                        {
                            writer.WriteStartArray();
                            writer.Formatting = Newtonsoft.Json.Formatting.None;
                            writer.WriteValue(reference.Target.Id);
                            writer.WriteValue(reference.GroupName);
                            // Constraints are stored as their integer value; the reader reads them
                            // back as a long and casts that to the enum.
                            writer.WriteValue((int)reference.Constraints);
                            writer.WriteEndArray();
                            writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                        }
                        writer.Formatting = Newtonsoft.Json.Formatting.None;
                        writer.WriteEndArray();
                    }
                    writer.Formatting = Newtonsoft.Json.Formatting.None;
                    // Child object ids are a flat array of strings, not tuples; the reader
                    // collects them as plain String tokens while the last property name is still
                    // this key.
                    if (entry.Objects.Length != 0)
                    {
                        writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                        writer.WritePropertyName(Strings.Instance.RawValueObjects);
                        writer.WriteStartArray();
                        foreach (ObjectId subentry in entry.Objects)
                        {
                            writer.WriteValue(subentry.ToShortString());
                        }
                        writer.Formatting = Newtonsoft.Json.Formatting.None;
                        writer.WriteEndArray();
                    }
                    writer.WriteEndObject();
                    writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                }
                // Closes the store array and the root object; Flush pushes the buffered text into
                // the StreamWriter before the using block disposes the writer.
                writer.WriteEndArray();
                writer.WriteEndObject();
                writer.Flush();
            }
        }

        /// <summary>
        /// Holds the version read from the stream; an iterator method cannot take out or ref
        /// parameters, so the caller passes this holder in and reads it as enumeration moves
        /// forward.
        /// </summary>
        public class VersionInfo
        {
            public RawVersion Version { get; set; }
        }
        /// <summary>
        /// A token-driven state machine. tagName keeps the last property name, so String tokens are
        /// routed by it. A StartArray either opens a section, which sets one mode flag, or, while a
        /// mode is set, is read as one whole tuple by the matching handler. The source stream is
        /// wrapped and disposed when enumeration ends or the enumerator is disposed.
        /// </summary>
        public static IEnumerable<ModelEntry> Deserialize(Stream source, VersionInfo versionInfo)
        {
            using (StreamReader sr = new StreamReader(source, Encoding.UTF8))
            using (JsonTextReader reader = new JsonTextReader(sr))
            {
                // At most one flag is true at a time, because a flag is set only when no tuple
                // handler matched, and every flag is cleared at the next EndArray that reaches the
                // switch.
                bool tagMetainfoMode = false;
                bool tagRefMode = false;
                bool tagPropertyMode = false;
                bool tagTagsMode = false;
                bool tagTagsExtMode = false;
                bool tagRawObjectReferenceMode = false;

                // Uninitialized works as a sentinel: value stays at it until an entry's key id is
                // read, and an EndObject seen while it still holds that sentinel is ignored, which
                // is how the root object's closing brace is skipped.
                string tagName = Strings.Instance.Uninitialized;
                string value = Strings.Instance.Uninitialized;
                string id = Strings.Instance.Uninitialized;
                // These lists collect one entry's data and are reused: they are cleared after each
                // entry is built.
                List<ObjectId> objects = new List<ObjectId>();
                List<IntermediateReference> references = new List<IntermediateReference>();
                List<KeyValuePair<string, string>> metainfo = new List<KeyValuePair<string, string>>();
                List<IntermediateProperty> properties = new List<IntermediateProperty>();
                List<IIntermediateTag> tags = new List<IIntermediateTag>();
                IntermediateReference owner = null;
                while (reader.Read())
                {
                    switch (reader.TokenType)
                    {
                        case JsonToken.PropertyName:
                            // The name stays in force until the next property name, so every
                            // string element of an objects array is still matched against
                            // RawValueObjects.
                            tagName = reader.Value.ToInvariantString();
                            break;
                        case JsonToken.String:
                            // id must be read before the owner and the references, because both
                            // capture the current id when they are built; Serialize writes the
                            // identifier before them, which keeps this order.
                            if (tagName == Strings.Instance.RawValueIdentifier)
                                id = reader.Value.ToInvariantString();
                            else if (tagName == Strings.Instance.RawKeyId)
                                value = reader.Value.ToInvariantString();
                            else if (tagName == Strings.Instance.RawValueOwnerReference)
                                owner = new IntermediateReference(id, reader.Value.ToInvariantString(), Strings.Instance.ParentDefault);
                            else if (tagName == Strings.Instance.RawValueObjects)
                            {
                                // Each string in the objects array becomes one child id, in the
                                // same order as written.
                                string readObjectId = reader.Value.ToInvariantString();
                                objects.Add(ObjectId.FromShortString(readObjectId));
                            }
                            else if (tagName == Strings.Instance.ElementUniqueMint)
                            {
                                // A version string that cannot be parsed falls back to
                                // RawVersionDefault instead of failing the read; this runs every
                                // time the property appears and overwrites any version taken from
                                // a comment.
                                try
                                {
                                    versionInfo.Version = RawVersion.FromString(reader.Value.ToInvariantString());
                                }
                                catch
                                {
                                    versionInfo.Version = RawVersion.FromString(Strings.Instance.RawVersionDefault);
                                }
                            }
                            break;

                        // Scalars outside tuples carry no data in this layout; scalars inside
                        // tuples are taken by the StartArray handlers and never reach here.
                        case JsonToken.Integer:
                            break;

                        case JsonToken.Float:
                            break;

                        case JsonToken.Boolean:
                            break;

                        case JsonToken.StartArray:
                            // The tuple handlers are checked before the section names: the
                            // StartArray that opens a section arrives while no mode is set, so it
                            // sets the flag, and every StartArray after it is then treated as a
                            // tuple.
                            if (tagPropertyMode) // must be first due to nested arrays
                            {
                                // ReadAsString moves forward one token each time; for
                                // ["ns","n","v"] the reader ends on "v", and the Read below moves
                                // it onto the tuple's closing bracket, so the main loop's next
                                // Read skips that bracket and does not clear the mode.
                                string key = reader.ReadAsString();
                                string key2 = reader.ReadAsString();
                                string value2 = reader.ReadAsString();
                                // The second stored value (the name) is passed before the first
                                // (the namespace); both are mapped back through TranslateFrom,
                                // while value2 is kept as read.
                                properties.Add(IntermediateProperty.Create(TranslateFrom(key2), TranslateFrom(key), value2));
                                // we need to enforce reading the next token here as we are operating on raw types
                                // JsonReader allows to fall behind a token besides the pushback
                                reader.Read();
                            }
                            else if (tagTagsMode) // must be first due to nested arrays
                            {
                                // Plain tags are stored untranslated, so key and value are used
                                // exactly as read.
                                string key = reader.ReadAsString();
                                string value2 = reader.ReadAsString();
                                tags.Add(IntermediateTag.Create(key, value2));
                                // we need to enforce reading the next token here as we are operating on raw types
                                // JsonReader allows to fall behind a token besides the pushback
                                reader.Read();
                            }
                            else if (tagTagsExtMode) // must be first due to nested arrays
                            {
                                // For ["g","n","v","b","x",true] the reader is on "x" after five
                                // reads, the Read below moves to true, and the one inside the bool
                                // branch moves to the closing bracket; a five-element tuple is
                                // already on the bracket after the Read, so no extra Read is done.
                                string guid = reader.ReadAsString();
                                string key = reader.ReadAsString();
                                string value2 = reader.ReadAsString();
                                string baseClass = reader.ReadAsString();
                                string notes = reader.ReadAsString();
                                // The default is false, not null, so a stored null and a missing
                                // sixth value both give false.
                                bool? noTruncate = false;
                                // we need to enforce reading the next token here as we are operating on raw types
                                // JsonReader allows to fall behind a token besides the pushback
                                reader.Read();
                                if (reader.ValueType == typeof(bool)) // some developers set it to false, some to null - we allow for both and skip
                                {
                                    // In this branch and the null branch the following Read
                                    // consumes the tuple's closing bracket.
                                    noTruncate = (bool)reader.Value;
                                    //we need to enforce reading the next token here as we are operating on raw types, otherwise, we fall behind
                                    reader.Read();
                                }
                                else if (reader.TokenType == JsonToken.Null)
                                {
                                    reader.Read();
                                }
                                tags.Add(IntermediateTagExt.Create(key, value2, guid, baseClass, notes, noTruncate));
                            }
                            else if (tagMetainfoMode) // must be first due to nested arrays
                            {
                                // Only the key is translated back; the value is kept as read.
                                string key = reader.ReadAsString();
                                string value2 = reader.ReadAsString();
                                metainfo.Add(new KeyValuePair<string, string>(TranslateFrom(key), value2));
                                // we need to enforce reading the next token here as we are operating on raw types
                                // JsonReader allows to fall behind a token besides the pushback
                                reader.Read();
                            }
                            else if (tagRefMode)
                            {
                                // New files give [target, group, constraints]; older files give
                                // only [target, group], and then the Read below lands straight on
                                // the closing bracket.
                                string mapping = reader.ReadAsString();
                                string groupname = reader.ReadAsString();
                                long constraints = -1; //null not supported by enum
                                // we need to enforce reading the next token here as we are operating on raw types
                                // JsonReader allows to fall behind a token besides the pushback
                                reader.Read();
                                // With an integer, the reader reads past the closing bracket just
                                // as the other handlers do; in the two-element case the current
                                // token is already that bracket and no further Read is needed.
                                if(reader.TokenType == JsonToken.Integer)
                                {
                                    constraints = (long)reader.Value;
                                    references.Add(new IntermediateReference(id, mapping, groupname, (ReferenceConstraints)constraints));
                                    reader.Read();
                                }
                                else
                                {
                                    var refConstraints = ReferenceConstraints.None;

                                    // The version property comes before the store array in the
                                    // written layout, so in such files the version is known before
                                    // any reference is read here.
                                    if (versionInfo.Version < MINIMUM_VERIFICATION_VERSION)
                                    {
                                        if (groupname == Strings.Instance.ReferenceUnidirectional)
                                            refConstraints = ReferenceConstraints.Unidirectional;
                                        else if (groupname == Strings.Instance.ReferenceUnidirectionalStatic)
                                            refConstraints = ReferenceConstraints.Unidirectional | ReferenceConstraints.Static | ReferenceConstraints.SetOnce | ReferenceConstraints.Persistent | ReferenceConstraints.Validated;
                                        else if (groupname == Strings.Instance.ReferenceParent)
                                            refConstraints = ReferenceConstraints.Mutable;
                                    }
                                    // None means no constraint could be inferred, so the
                                    // constructor without constraints is used.
                                    if (refConstraints != ReferenceConstraints.None)
                                    {
                                        references.Add(new IntermediateReference(id, mapping, groupname, refConstraints));
                                    }
                                    else
                                    {
                                        references.Add(new IntermediateReference(id, mapping, groupname));

                                    }
                                }
                            }
                            else if (tagName == Strings.Instance.RawValuePropertyBag)
                                tagPropertyMode = true;
                            else if (tagName == Strings.Instance.RawValueTags)
                                tagTagsMode = true;
                            else if (tagName == Strings.Instance.RawValueTagsExt)
                                tagTagsExtMode = true;
                            else if (tagName == Strings.Instance.RawValueObjects)
                                tagRawObjectReferenceMode = true;
                            else if (tagName == Strings.Instance.RawValueObject)
                                tagMetainfoMode = true;
                            else if (tagName == Strings.Instance.RawValueReferences)
                            {
                                // Only an array under one of these section names sets a mode; any
                                // other array, such as the root store array, leaves all flags
                                // false.
                                tagRefMode = true;
                            }
                            break;

                        case JsonToken.EndArray:
                            // closing current array
                            if (tagMetainfoMode || tagPropertyMode || tagTagsMode || tagTagsExtMode || tagRefMode || tagRawObjectReferenceMode)
                            {
                                // A tuple's closing bracket is taken by its handler, so an
                                // EndArray that gets here with a mode set closes the section
                                // itself; for the objects section, which has no tuples, it is the
                                // single closing bracket.
                                tagMetainfoMode = tagTagsMode = tagTagsExtMode = tagPropertyMode = tagRefMode = tagRawObjectReferenceMode = false;
                                // leaf
                            }
                            break;

                        case JsonToken.StartObject:
                            break;

                        case JsonToken.EndObject:
                            // Skips the root object's end and any object that had no key id;
                            // entries are built only for objects that carried one.
                            if (value == Strings.Instance.Uninitialized)
                                break;
                            // Clone metadata
                            var o = new IntermediateObject(new MetaInfo(metainfo.ToArray()), id, properties.ToArray(), tags);
                            // The stored short id is kept next to the rebuilt entry so the two can
                            // be compared below.
                            var storableObjectId = ObjectId.FromShortString(value);
                            var m = new ModelEntry(o, objects.ToArray(), references.ToArray(), owner, storableObjectId);
                            //very imortant check for reference and object integrity after reading!!
                            var storedObjectId = ObjectId.Get(m);
                            // ObjectId.Get recomputes an id from the rebuilt entry; if it differs
                            // from the stored one, a MalformedModelException ends the enumeration,
                            // but entries already yielded stay with the caller.
                            if (storedObjectId != storableObjectId)
                            {
                                // The exemption applies only to files older than the minimum
                                // version, and only when the object's identifier or the owner's
                                // target is listed in LostAndFound.
                                bool skipIntegrityCheck = false;
                                //Special cases - skip integrity check
                                if (versionInfo.Version < MINIMUM_VERIFICATION_VERSION)
                                {
                                    // With no owner, the sentinel is looked up in place of a
                                    // target, so only a listed object identifier can grant the
                                    // exemption.
                                    skipIntegrityCheck = LostAndFound.Instance.Identifiers.Contains(m.Object.Identifier)
                                        || LostAndFound.Instance.Identifiers.Contains(owner?.Target ?? Strings.Instance.Uninitialized);
                                }
                                if (!skipIntegrityCheck)
                                    throw new MalformedModelException(String.Format(Strings.Instance.ModelEntryIdReadError, storedObjectId, storableObjectId, id, storedObjectId.ToShortString(), storableObjectId.ToShortString()));
                            }
                            // State is reset before the yield so the next entry starts empty, even
                            // though the caller handles m before the loop resumes.
                            metainfo.Clear();
                            properties.Clear();
                            references.Clear();
                            tags.Clear();
                            objects.Clear();
                            owner = null;
                            value = Strings.Instance.Uninitialized;
                            id = Strings.Instance.Uninitialized;

                            // Yielding inside the using blocks keeps the stream open between
                            // items; it is closed when the caller finishes or disposes the
                            // enumerator.
                            yield return m;
                            break;
                        case JsonToken.None:
                        case JsonToken.Comment:
                        case JsonToken.Date:
                        case JsonToken.Bytes:
                        case JsonToken.Undefined:
                        case JsonToken.Null:
                        case JsonToken.Raw:
                        case JsonToken.Constructor:
                            // A version can also be given inside a comment: the text after
                            // UniqueMintToken, up to the next double quote.
                            if (reader.TokenType == JsonToken.Comment)
                            {
                                var obj = reader.Value?.ToString();
                                int start = obj.IndexOf(Strings.Instance.UniqueMintToken);
                                int end = obj.LastIndexOf(Strings.Instance.DoubleQuotes);
                                // For example, if the token is at index 5 with length 10 and the
                                // first quote after it is at 20, Substring(15, 5) takes the five
                                // characters between them.
                                if (start >= 0 && start < end)
                                {
                                    end = obj.IndexOf(Strings.Instance.DoubleQuotes, start);
                                    var version = obj.Substring(start + Strings.Instance.UniqueMintToken.Length, end - start - Strings.Instance.UniqueMintToken.Length);
                                    // Only the first usable comment version is kept, and only
                                    // while no version has been set; a version given as the root
                                    // property is applied on its own path and overwrites this one.
                                    if (versionInfo.Version == default(RawVersion) && !String.IsNullOrEmpty(version)) // we want the first one we can process, only
                                    {
                                        try
                                        {
                                            versionInfo.Version = RawVersion.FromString(version);
                                        }
                                        catch
                                        {
                                            // A version that cannot be parsed is only logged at
                                            // debug level, so reading goes on with no version set.
                                            _logger.Debug(Strings.Instance.RawVersionNotParsable, version);
                                        }
                                    }
                                }
                            }
                            break;
                        // Any token type not listed above is ignored as well.
                        default:
                            break;
                    }
                }
            }
        }
    }
}
