/*
 * Converts CodeBeamer trackers and tracker items into intermediate objects. Each object gets an
 * identifier from a GUID, info tags for its kind and numeric id, and string properties keyed by
 * field id, or by field name when no id is known. Dates are written without milliseconds, and
 * nulls are written as empty strings. Fields that point at other objects are not stored as
 * properties. Instead they are appended as IntermediateReference entries to the list given to the
 * constructor, which the caller reads afterwards. Custom field values are read by reflection, and
 * property lookups are cached in the instance.
 */
using Messages;
using System.Collections.Generic;
using System.Linq;
using Components.CodeBeamer.OpenApi;
using Components.CodeBeamer.OpenApi.Model;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.CodeBeamer;
using NLog;
using System;
using System.Reflection;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer.IntermediateObjectFactory
{
    public class IntermediateObjectFactory
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared with the caller. Every reference found while converting is appended here, and
        /// this class never clears it.
        /// </summary>
        private readonly List<IntermediateReference> _references;

        private readonly Assembly _assembly = typeof(AbstractFieldValue).Assembly;
        /// <summary>
        /// Keyed by type name followed by property name. A null result is cached too, so a missing
        /// property is looked up only once.
        /// </summary>
        private readonly Dictionary<string, PropertyInfo> _propertyInfos = new Dictionary<string, PropertyInfo>();

        public IntermediateObjectFactory(List<IntermediateReference> references)
        {
            _references = references;
        }

        //// -------------------------------------------- Model to IntermediateObject -------------------------------------------

        public IIntermediateObject ToIntermediateObject(Tracker tracker, string trackerEaGuid, int masterTrackerId)
        {
            // The tracker uses the caller's GUID as identifier and masterTrackerId as its id.
            // tracker.Id only goes into the direct-id field.
            var builder = CreateIntermediateObject(trackerEaGuid, masterTrackerId, tracker.Id, AllTypes.Tracker);

            AddField(builder, MessageStrings.aI(), tracker.Name);
            AddField(builder, MessageStrings.bb(), tracker.Version.ToInvariantString());
            AddField(builder, MessageStrings.@as(), tracker.Description);
            AddField(builder, MessageStrings.aL(), tracker.DescriptionFormat.ToString());
            AddField(builder, MessageStrings.bC(), tracker.CreatedAt);
            AddField(builder, MessageStrings.bc(), tracker.CreatedBy?.Name);
            AddField(builder, MessageStrings.ai(), tracker.ModifiedAt);
            AddField(builder, MessageStrings.bD(), tracker.ModifiedBy?.Name);
            AddField(builder, MessageStrings.aJ(), tracker.Type?.Name);

            return builder.ToIntermediateObject();
        }

        /// <summary>
        /// The id comes from the item's own id field when Reader finds one (anything but -1), and
        /// otherwise from trackerItem.Id. The GUID likewise comes from a text field or is created
        /// from that id, and guidFound records which case applied. For example, item 42 with
        /// neither stored value gets id 42, a GUID created for 42, and the not-found tag. The
        /// id-to-GUID pair is written into id2Guid for the caller.
        /// </summary>
        public IIntermediateObject ToIntermediateObject(TrackerItem trackerItem, CodebeamerAttachments eaDiagramAttachments,
            IDictionary<string, string> id2Guid)
        {
            var diagramParentId = Reader.GetCbIdFromField(trackerItem);
            var trackerItemId = diagramParentId != -1 ? diagramParentId : trackerItem.Id;
            var trackerItemGuid = Reader.GetTextFieldValue(trackerItem);
            var guidFound = trackerItemGuid != null;
            trackerItemGuid = trackerItemGuid ?? Reader.CreateGuidForId(trackerItemId);

            var builder = CreateIntermediateObject(trackerItemGuid, trackerItemId, trackerItem.Id, AllTypes.TrackerItem, guidFound);
            id2Guid[trackerItemId.ToInvariantString()] = trackerItemGuid;
            AddField(builder, MessageStrings.aI(), trackerItem.Name);
            AddField(builder, MessageStrings.bb(), trackerItem.Version.ToInvariantString());

            AddField(builder, MessageStrings.bd(), trackerItem.StoryPoints.ToInvariantString());
            // If the description contains the marker text, everything from the marker on goes to
            // eaDiagramAttachments, with the item id and the parent id (0 when there is no
            // parent). Only the part before the marker, with trailing backslashes trimmed, is kept
            // as the description. A null or empty description gives -1 and skips this.
            var index = string.IsNullOrEmpty(trackerItem.Description) ? -1 : trackerItem.Description.IndexOf(MessageStrings.bE(), StringComparison.Ordinal);
            var description = trackerItem.Description ?? MessageStrings.b();
            if (index >= 0)
            {
                description = description.Substring(0, index).TrimEnd('\\');
                eaDiagramAttachments.Add(trackerItemId, trackerItem.Parent != null ? trackerItem.Parent.Id : 0, trackerItem.Description?.Substring(index));
            }
            AddField(builder, MessageStrings.@as(), description);
            AddField(builder, MessageStrings.aL(), trackerItem.DescriptionFormat.ToString());
            AddField(builder, MessageStrings.be(), trackerItem.CreatedBy?.Name);
            AddField(builder, MessageStrings.at(), trackerItem.CreatedAt);
            AddField(builder, MessageStrings.bF(), trackerItem.ClosedAt);
            AddField(builder, MessageStrings.bf(), trackerItem.AssignedAt);
            // Several assignees are joined into one string with the shared separator. A null list
            // gives the MessageStrings.b() text.
            AddField(builder, MessageStrings.aK(), trackerItem.AssignedTo == null ? MessageStrings.b() : string.Join(MessageStrings.Br(), trackerItem.AssignedTo.Select(a => a.Name)));
            AddField(builder, MessageStrings.ai(), trackerItem.ModifiedAt);
            AddField(builder, MessageStrings.bD(), trackerItem.ModifiedBy?.Name);
            // Every item gets the same fixed text in this type field. Its own type name is stored
            // in the next field.
            AddField(builder, MessageStrings.aJ(), MessageStrings.bG());
            AddField(builder, MessageStrings.aj(), trackerItem.TypeName);
            AddField(builder, MessageStrings.ad(), trackerItem.Ordinal.ToInvariantString());

            AddCustomFields(trackerItem, builder);

            // Only ChoiceOptionReference entries survive OfType, so categories of any other
            // reference type are dropped.
            var categories = trackerItem.Categories == null ? MessageStrings.b() : string.Join(MessageStrings.Br(), trackerItem.Categories.OfType<ChoiceOptionReference>().Select(ChoiceOptionToString));
            AddField(builder, MessageStrings.bg(), categories);
            AddField(builder, MessageStrings.v(), ChoiceOptionToString(trackerItem.Status as ChoiceOptionReference));
            AddField(builder, MessageStrings.bH(), ChoiceOptionToString(trackerItem.Priority as ChoiceOptionReference));
            AddField(builder, MessageStrings.bh(), ChoiceOptionToString(trackerItem.ReleaseMethod as ChoiceOptionReference));
            AddField(builder, MessageStrings.bI(), trackerItem.Versions == null ? MessageStrings.b() : string.Join(MessageStrings.Br(), trackerItem.Versions.Select(a => a.Name)));
            // These reference lists are not stored as properties. Each entry becomes an
            // IntermediateReference from this item, labelled with the field's id.
            AddReferencesToIntermediateReferences(MessageStrings.bi(), trackerItem.Severities, builder.Identifier);
            AddReferencesToIntermediateReferences(MessageStrings.bJ(), trackerItem.Resolutions, builder.Identifier);
            AddReferencesToIntermediateReferences(MessageStrings.bj(), trackerItem.Platforms, builder.Identifier);
            AddReferencesToIntermediateReferences(MessageStrings.U(), trackerItem.Subjects, builder.Identifier);
            AddReferencesToIntermediateReferences(MessageStrings.V(), trackerItem.Teams, builder.Identifier);
            AddReferencesToIntermediateReferences(MessageStrings.bK(), trackerItem.Areas, builder.Identifier);

            return builder.ToIntermediateObject();
        }

        /// <summary>
        /// Every object gets a type tag and an id tag. Objects that aren't trackers also get a tag
        /// saying whether the GUID was found or created. The direct-id field puts a different
        /// prefix before directId for trackers than for other objects.
        /// </summary>
        private static IntermediateObjectBuilder CreateIntermediateObject(string guid, int id, int directId, AllTypes allType, bool guidFound = false)
        {
            var idString = id.ToInvariantString();
            var builder = new IntermediateObjectBuilder((Identifier)guid);
            builder.MetaInfo.AddOrUpdateInfoTag(MessageStrings.bk(), allType.ToString());
            builder.MetaInfo.AddOrUpdateInfoTag(MessageStrings.ak(), idString);

            if (allType != AllTypes.Tracker)
            {
                builder.MetaInfo.AddOrUpdateInfoTag(MessageStrings.bL(), guidFound ? MessageStrings.h() : MessageStrings.bl());
            }

            AddField(builder, MessageStrings.ak(), idString);
            AddField(builder, MessageStrings.bM(), (allType == AllTypes.Tracker ? MessageStrings.bN() : MessageStrings.bm()) + directId.ToInvariantString());

            return builder;
        }

        /// <summary>
        /// Subtracts the millisecond part before formatting, so 10:15:30.250 becomes 10:15:30.000
        /// and the value carries whole seconds.
        /// </summary>
        private static void AddField(IntermediateObjectBuilder builder, string name, DateTime value)
        {
            value = value.AddMilliseconds(-value.Millisecond);
            var valueString = value.ToString(MessageStrings.bn());

            builder.AddOrUpdateProperty(IdOfField(name), MessageStrings.bO(), valueString);
        }

        private static void AddField(IntermediateObjectBuilder builder, string name, string value)
        {
            builder.AddOrUpdateProperty(IdOfField(name), MessageStrings.bO(), value ?? string.Empty);
        }

        /// <summary>
        /// Maps a known field name to its numeric id as text. An unknown name is returned
        /// unchanged, so property keys are either ids or names.
        /// </summary>
        public static string IdOfField(string name)
        {
            return Components.CodeBeamer.OpenApi.ManualConstants.TrackerFieldsParser.FieldNameToId.TryGetValue(name, out var id) ? id.ToInvariantString() : name;
        }

        /// <summary>
        /// The type of the first reference decides for the whole list. Four types always pass, and
        /// one more passes only when isKeyword is false. One type is ignored without a log entry,
        /// and any other type logs an error and adds nothing. Returns true only if at least one
        /// reference was added, and null or empty input returns false.
        /// </summary>
        private bool AddReferencesToIntermediateReferences(string fieldId, List<AbstractReference> references, Identifier identifier, bool isKeyword = false)
        {
            if (references == null || !references.Any())
            {
                return false;
            }

            var filteredReferences = Enumerable.Empty<AbstractReference>();

            var referenceType = references.First().Type;
            if (referenceType == MessageStrings.E() || referenceType == MessageStrings.bo() || referenceType == MessageStrings.bP() || referenceType == MessageStrings.bp())
            {
                filteredReferences = references;
            }
            else if (referenceType == MessageStrings.bQ())
            {
                if (!isKeyword)
                {
                    filteredReferences = references;
                }
            }
            else if (referenceType != MessageStrings.bq())
            {
                _logger.Error(MessageStrings.bR(), fieldId);
            }

            var hasReferences = false;

            foreach (var abstractReference in filteredReferences)
            {
                hasReferences = true;

                // Each reference runs from the owning object to an identifier built from the
                // referenced id. Its label is a fixed prefix followed by the field id from
                // IdOfField.
                var intermediateReference = new IntermediateReference(identifier, Identifier.Create(abstractReference.Id.ToInvariantString()), MessageStrings.br() + IdOfField(fieldId));
                _references.Add(intermediateReference);
            }

            return hasReferences;
        }

        /// <summary>
        /// Does nothing when CustomFields is null. A field is not stored when its value resolves to
        /// null (which includes references recorded in _references instead) or when it has the
        /// excluded name. One named field keeps its name as key, and all others use their FieldId.
        /// </summary>
        private void AddCustomFields(TrackerItem trackerItem, IntermediateObjectBuilder builder)
        {
            if (trackerItem.CustomFields != null)
            {
                foreach (var abstractFieldValue in trackerItem.CustomFields)
                {
                    var valueString = GetValueString(abstractFieldValue, builder.Identifier);
                    if (valueString != null && abstractFieldValue.Name != MessageStrings.ao())
                    {
                        builder.AddOrUpdateProperty(abstractFieldValue.Name == MessageStrings.BW() ? abstractFieldValue.Name : abstractFieldValue.FieldId.ToInvariantString(), MessageStrings.bO(), valueString);
                    }
                }
            }
        }

        /// <summary>
        /// Tries the single-value property first, and only falls back to the list property when
        /// that gives null. GetString also returns null after recording a reference, so the list
        /// property is still tried in that case. Returns null when neither gives a value.
        /// </summary>
        private string GetValueString(AbstractFieldValue abstractFieldValue, Identifier identifier)
        {
            var valueString = GetString(abstractFieldValue, identifier);
            if (valueString == null)
            {
                var valueList = GetList(abstractFieldValue, identifier);
                if (valueList != null)
                {
                    valueString = string.Join(MessageStrings.Br(), valueList.Select(value => value.ToInvariantString()));
                }
            }

            return valueString;
        }

        /// <summary>
        /// Extract a string from an AbstractFieldValue.
        /// </summary>
        /// <param name="abstractFieldValue"></param>
        /// <param name="identifier"></param>
        /// <returns>
        /// If it is a ChoiceOptionReference it returns the name.
        /// If it is only an AbstractReference it returns null and adds the reference to _references.
        /// </returns>
        private string GetString(AbstractFieldValue abstractFieldValue, Identifier identifier)
        {
            // Only a property declared on the concrete model type itself counts, not an inherited
            // one. A type without it yields null here.
            var value = GetPropertyInfo(abstractFieldValue.Type, MessageStrings.bS())?.GetValue(abstractFieldValue);

            if (value is ChoiceOptionReference choiceOptionReference)
            {
                return ChoiceOptionToString(choiceOptionReference);
            }

            if (value is AbstractReference abstractReference)
            {
                var intermediateReference = new IntermediateReference(identifier, Identifier.Create(abstractReference.Id.ToInvariantString()), MessageStrings.br() + abstractFieldValue.FieldId.ToInvariantString());
                _references.Add(intermediateReference);
                return null;
            }

            // Any other value falls back to ToString, and a null value stays null.
            return value?.ToString();
        }

        /// <summary>
        /// Extract a list of string from an AbstractFieldValue.
        /// </summary>
        /// <param name="abstractFieldValue"></param>
        /// <param name="identifier"></param>
        /// <returns>
        /// if it is a sequence of ChoiceOptions, it returns a list of names.
        /// if it is a sequence of AbstractReferences, it returns null and adds the references to _references.
        /// </returns>
        private IEnumerable<object> GetList(AbstractFieldValue abstractFieldValue, Identifier identifier)
        {
            // A list of value types such as int is not an IEnumerable<object>, so it also returns
            // null here.
            if (!(GetPropertyInfo(abstractFieldValue.Type, MessageStrings.bs())?.GetValue(abstractFieldValue) is IEnumerable<object> enumerable))
            {
                return null;
            }

            var objects = enumerable.ToList();
            var references = objects.OfType<AbstractReference>().ToList();
            // isKeyword: true makes the otherwise accepted type be skipped. References of that
            // type then fall through to the name list below instead of becoming
            // IntermediateReference entries.
            if (AddReferencesToIntermediateReferences(abstractFieldValue.FieldId.ToInvariantString(), references, identifier, isKeyword: true))
            {
                return null;
            }

            // Reached when the references were filtered out or there were none. Their names become
            // the values, so options named A and B give [A, B].
            var options = references.Select(o => o.Name).Cast<object>().ToList();

            if (options.Count > 0)
            {
                return options;
            }

            // Each nested list of field values becomes one string of name, separator and value
            // pairs. It goes through GetValueString recursively, so nested fields can record
            // references too. When there are no such lists, the raw objects are returned and later
            // joined through ToInvariantString.
            var ccc = objects.OfType<List<AbstractFieldValue>>().ToList().Select((Func<List<AbstractFieldValue>, object>)(list => string.Join(MessageStrings.Br(),
                list.Select(a => (string)(a.Name + MessageStrings.Cc() + GetValueString(a, identifier))))))
                .ToList();

            return ccc.Count > 0 ? ccc : objects;
        }

        /// <summary>
        /// Finds the PropertyInfo of a model type and caches it.
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private PropertyInfo GetPropertyInfo(string typeName, string propertyName)
        {
            var infoKey = typeName + propertyName;
            if (!_propertyInfos.TryGetValue(infoKey, out var propertyInfo))
            {
                // The type name is prefixed with a fixed MessageStrings text and looked up in the
                // assembly that holds AbstractFieldValue.
                var customFieldType = _assembly.GetType(MessageStrings.bT() + typeName);
                propertyInfo = customFieldType.GetProperties().FirstOrDefault(b => (b.Name == propertyName) && (b.DeclaringType == customFieldType));
                _propertyInfos.Add(infoKey, propertyInfo);
            }

            return propertyInfo;
        }

        private string ChoiceOptionToString(ChoiceOptionReference choiceOptionReference)
        {
            // A null option and a null name both give the MessageStrings.b() text.
            return choiceOptionReference?.Name ?? MessageStrings.b();
        }
    }
}
