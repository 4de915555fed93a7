/*
 * Turns intermediate objects read from an EA model into UML form by writing tags onto
 * IntermediateObjectBuilder instances, using SourceRepository to resolve names and suppliers by
 * identifier. Helpers decide whether an object's table is taggable, add or check the type-name
 * tag, register GUID tags in a caller-supplied map, copy single properties as prefixed tags, and
 * turn related objects into link tags plus supplier references. Errors go through AddError rather
 * than exceptions, and trace logging and diagram layout offsetting are also handled here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Resources;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataModels.EaDb;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : ConverterBase
    {
        #region Methods

        /// <summary>
        /// The repository is kept for later lookups in AddOrValidateTypeTag and
        /// AddRelatedObjectTags, which resolve targets and suppliers through it.
        /// </summary>
        public ToUmlConverter(IModelReader sourceRepository)
        {
            SourceRepository = sourceRepository;
        }

        #endregion

        #region Private

        #region Constants

        private const string UmlType = "UmlType";
        private   const string FalseString = "false";
        private   const string TrueString = "true";
        private   const string EaTable = "EaTable";
        private   const string EaType = "EaType";
        private   const string GuidString = "GUID";
        private   const string NameString = "Name";
        private   const string Zero = "0";
        private   const string One = "1";
        private   const string CreatedByConversion = "CreatedByConversion";
        private   const string EA_SPECIFICS_1_0 = "EA Specifics 1.0";

        #endregion

        /// <summary>
        /// Parses the object's table info tag with _eaTableParser and returns true only for
        /// t_object, t_xref, t_diagram, t_diagramobjects and t_connector; every other table gives
        /// false.
        /// </summary>
        private bool IsTaggableTable(IIntermediateObject o)
        {
            var ownedElementNameTag = _eaTableParser.Invoke(o.MetaInfo.GetInfoTag(StringDecoder.Text288()));
                
            switch (ownedElementNameTag)
                {
                    case CYRIVEL.DataModels.EaDb.EaTable.t_object:
                    case CYRIVEL.DataModels.EaDb.EaTable.t_xref:
                    case CYRIVEL.DataModels.EaDb.EaTable.t_diagram:
                    case CYRIVEL.DataModels.EaDb.EaTable.t_diagramobjects:
                    case CYRIVEL.DataModels.EaDb.EaTable.t_connector:
                        return true;
                }

            return false;
        }

        /// <summary>
        /// The name tag is written with a placeholder value when the name counts as a dummy,
        /// written from the source when no target resolves, and only compared when a target exists.
        /// A differing target name records a TypeMismatchErrorInfo and leaves the tag unwritten. An
        /// empty, non-dummy source name writes nothing.
        /// </summary>
        private void AddOrValidateTypeTag(IIntermediateObject s, IntermediateObjectBuilder t,
            IEnumerable<IntermediateReference> targets, bool copyEmptyNameFromType = false)
        {
            // Only the first reference in the Tags.Name group is used; further ones are ignored,
            // and none leaves targetName null.
            var singleTarget = targets.FirstOrDefault(o => o.GroupName == Tags.Name);

            string   sourceName   = s.GetPropertyValue(StringDecoder.Text236(), StringDecoder.Text148(), StringDecoder.Text0());
            IIntermediateObject targetName = null;
            
            if (singleTarget != null)
            {
                targetName = SourceRepository.GetObject(singleTarget.Target);
            }

            // A dummy name is only recognised when copyEmptyNameFromType is set, either from the
            // source value itself or, below, from a target that is an Operation or Attribute.
            bool isDummyName = copyEmptyNameFromType && sourceName == StringDecoder.Text238();

            if (!isDummyName && copyEmptyNameFromType && targetName != null)
            {
                var eaType = targetName.GetEaType();

                if (eaType == AllEaTypes.Operation || eaType == AllEaTypes.Attribute)
                {
                    isDummyName = true;
                }
            }
            
            if (isDummyName)
            {
                t.AddOrUpdateTag(StringDecoder.Text237(), StringDecoder.Text238());
            }
            else
            {
                if (!string.IsNullOrEmpty(sourceName))
                {
                    if (targetName == null)
                    {
                        t.AddOrUpdateTag(StringDecoder.Text237(), sourceName);
                    }
                    else
                    {
                        // singleTarget is non-null here, because targetName is only assigned from
                        // it.
                        string   targetNameString = targetName.GetPropertyValue(StringDecoder.Text163(), StringDecoder.Text148(), StringDecoder.Text0());
                        if (sourceName != targetNameString)
                        {
                            AddError(
                                t.Identifier,
                                new TypeMismatchErrorInfo(
                                    sourceName, targetNameString, singleTarget.Target, Category.Error)
                            );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null or empty guid changes neither the map nor the builder. Otherwise the map entry
        /// for this identifier is overwritten, so the last registration wins.
        /// </summary>
        private  void RegisterNameTag(Dictionary<Identifier, string> guidMap, IntermediateObjectBuilder t, string guid)
        {
            if (!string.IsNullOrEmpty(guid))
            {
                guidMap[t.Identifier] = guid;

                var name = t.MetaInfo.GetInfoTag(StringDecoder.Text167());

                // If the builder's name info tag ends with the Text207 separator followed by this
                // guid, the full name becomes the tag value. For example, with guid "abc" and a
                // name of "Foo", the separator and "abc", the tag gets that whole name.
                if (name != null && name.EndsWith($"{StringDecoder.Text207()}{guid}", StringComparison.Ordinal))
                {
                    guid = name;
                }

                t.AddOrUpdateTag(StringDecoder.Text206(), guid);
            }
        }
        
        /// <summary>
        /// The tag name is the Text315 prefix joined to tagName, and its value is read from the
        /// given table with the Text0 default.
        /// </summary>
        private void AddPropertyTag(IIntermediateObject s, IntermediateObjectBuilder t,
            string tagName, string tableName)
        {
            var ea_guid = s.GetPropertyValue(tagName, tableName, StringDecoder.Text0());
            t.AddOrUpdateTag(StringDecoder.Text315() + tagName, ea_guid);
        }

        /// <summary>
        /// Each related object becomes one link tag on parentObj. A supplier reference is added to
        /// references only when the supplier identifier resolves in SourceRepository. Tagged-value
        /// rows take supplier and stereotype from the notes text, and all other rows take them from
        /// separate properties.
        /// </summary>
        private void AddRelatedObjectTags(IEnumerable<IIntermediateObject> eaObjects, IntermediateObjectBuilder parentObj, List<IntermediateReference> references)
        {
            foreach (var eaObject in eaObjects)
            {
                //Cache local variables
                var id = eaObject.Identifier;
                // A GUID already known for this id is used as is. Only when it is empty is the
                // property read, and a value containing the Text207 separator marks the link as
                // created by conversion.
                var eaObjGuidTag = EaTypeFromId(id);

                //Is the reference created by conversion
                var isCreatedByConversion = false;
                
                if (eaObject.MetaInfo.GetInfoTag(StringDecoder.Text288()) != t_taggedValue)
                {
                    if (String.IsNullOrEmpty(eaObjGuidTag))
                    {
                        eaObjGuidTag = eaObject.GetPropertyValue(StringDecoder.Text316(), StringDecoder.Text148(), null);
                        
                        TokenLogger(id.Id, eaObjGuidTag, parentObj);
                        
                        if (eaObjGuidTag != null && eaObjGuidTag.Contains(StringDecoder.Text207()))
                        {
                            isCreatedByConversion = true;
                        }
                    }
                    
                    //Extract conversion relevant facts
                    string stereotype = eaObject.GetPropertyValue(StringDecoder.Text317(), StringDecoder.Text148(), StringDecoder.Text0());
                    string supplier = eaObject.GetPropertyValue(StringDecoder.Text314(), StringDecoder.Text148(), null);
                        
                    // When the supplier holds the Text318 value, the roles swap: the stereotype
                    // becomes the supplier and the stereotype takes the Text318 value.
                    if (supplier == StringDecoder.Text318())
                    {
                        supplier = stereotype;
                        stereotype = StringDecoder.Text318();
                    }
                    
                    if (supplier != null && SourceRepository.GetObject((Identifier)supplier) != null)
                    {
                        references.Add(new IntermediateReference(parentObj.Identifier, (Identifier)supplier, StringDecoder.Text319()));
                    }
                    
                    var attrLink = IntermediateTagExt.Create(eaObjGuidTag,supplier, id.Id, null, stereotype, isCreatedByConversion);
                    parentObj.AddTag(attrLink);
                }
                else
                {
                    if (string.IsNullOrEmpty(eaObjGuidTag))
                    {
                        eaObjGuidTag = eaObject.GetPropertyValue(StringDecoder.Text320(), StringDecoder.Text148(), null);
                        TokenLogger(id.Id, eaObjGuidTag, parentObj);
                        
                        if (eaObjGuidTag != null && eaObjGuidTag.Contains(StringDecoder.Text207()))
                        {
                            isCreatedByConversion = true;
                        }
                    }
                    
                    //Extract conversion relevant facts
                    string   notes = eaObject.GetPropertyValue(StringDecoder.Text317(), StringDecoder.Text148(), StringDecoder.Text0());
                    // Notes are split at the first Text321 separator. For example, "S", the
                    // separator, two Text322 prefixes and "T" give supplier "S" and stereotype
                    // "T". Without a separator the whole text is the supplier and the stereotype
                    // keeps its default.
                    int index = notes.IndexOf(StringDecoder.Text321());
                    string   supplier;
                    string   stereotype = StringDecoder.Text0();
                    
                    if (index >= 0)
                    {
                        supplier = notes.Substring(0, index);
                        stereotype = notes.Substring(index+StringDecoder.Text321().Length);

                        // Leading Text322 prefixes are removed repeatedly, not just once.
                        while (stereotype.StartsWith(StringDecoder.Text322(), StringComparison.Ordinal))
                        {
                            stereotype = stereotype.Substring(StringDecoder.Text322().Length);
                        }
                        
                    }
                    else
                    {
                        supplier = notes;
                    }

                    if (supplier == StringDecoder.Text318())
                    {
                        supplier = stereotype;
                        stereotype = StringDecoder.Text318();
                    }
                    
                    if (supplier != null && SourceRepository.GetObject((Identifier)supplier) != null)
                    {
                        references.Add(new IntermediateReference(parentObj.Identifier, (Identifier)supplier, StringDecoder.Text319()));
                    }

                    // Unlike the other branch, which passes null, this one passes the Text323
                    // property as the fourth argument.
                    var attrLink = IntermediateTagExt.Create(eaObjGuidTag,supplier, id.Id, eaObject.GetPropertyValue(StringDecoder.Text323(), StringDecoder.Text148(), null), stereotype, isCreatedByConversion);
                    parentObj.AddTag(attrLink);
                }
            }
        }

        /// <summary>
        /// Nothing is logged unless trace is enabled and message has at least 19 characters. The
        /// length check keeps Substring(0, 19) in range, and only those first 19 characters are
        /// logged as the token.
        /// </summary>
        private static void TokenLogger(string message, string nameString, IntermediateObjectBuilder t)
        {
            if (Logger.IsTraceEnabled)
            {
                if (message.Length > 18)
                {
                    string   baseName = t.MetaInfo.GetInfoTag(StringDecoder.Text167());
                    string token= message.Substring(0,19);
                    Logger.Trace(StringDecoder.Text324(), token, baseName, nameString, t.Identifier);
                }
            }
        }
        
        /// <summary>
        /// The layout is split at ';' into entries and each entry at ':'. Only entries with exactly
        /// two parts survive, so a trailing empty entry after the last ';' is dropped. A part that
        /// fails to parse counts as 0. For example, "100:50;" with xArt 10 and yArt 5 gives "90",
        /// Text203, "45" and Text204, and entries are joined with Text0.
        /// </summary>
        private string OffsetCoordinates(string layout, long xArt, long yArt)
        {
            var mappedLayout = new List<string>();
            var entries = layout.Split(new []{';'});
            
            foreach (var element in entries)
            {
                var xy = element.Split(new []{':'});
                if (xy.Length == 2)
                {
                    Int64.TryParse(xy[0], out long x);
                    Int64.TryParse(xy[1], out long y);
                    x -= xArt;
                    y -= yArt;
                    mappedLayout.Add(x + StringDecoder.Text203() + y + StringDecoder.Text204());
                }
            }

            return String.Join(StringDecoder.Text0(), mappedLayout);
        }

        #endregion
    }
}
