/*
 * Turns an owner object's template data, given as lists of property strings, into intermediate UML
 * elements: one template parameter substitution object per matching binding entry, and for
 * parameters one template signature object plus one template parameter object per matching entry.
 * Both methods are lazy iterators, so nothing is built until the caller enumerates them. Each
 * method collects its references in a local list and yields them only after all of its objects. A
 * consumer that enumerates to the end therefore receives objects before the references that point
 * at them. Links to other parameters are resolved through caller-supplied key/value lists keyed by
 * each entry's identifier. When no key matches, the raw text from the property string is stored as
 * a tag instead.
 */
using App.Resources;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : ConverterBase
    {
        /// <summary>
        /// Builds one substitution object per binding entry whose type value matches, then yields
        /// the references gathered along the way. The formal and actual lists map an entry's
        /// identifier to the identifier it should link to.
        /// </summary>
        private static IEnumerable<IIntermediateElement> generateObjectAndBinding(IIntermediateObject intermediateObject, List<string> templateParameterBindings, List<KeyValuePair<string, string>> formalTemplateParameterBindingGuid, List<KeyValuePair<string, string>> actualTemplateParameterBindingGuid)
        {
            // An empty list yields neither objects nor references, so the caller gets an empty
            // sequence.
            if (templateParameterBindings.Count == 0)
            {
                yield break;
            }
            var bindings = new List<IntermediateReference>();
            foreach (var binding in templateParameterBindings)
            {
                var bindingPs = new PropertyString(binding);
                // Entries of any other type are skipped silently and produce no object and no
                // reference.
                if (!(bindingPs.Get(StringDecoder.Text236()) == StringDecoder.Lq()))
                    continue;

                var bindingOwnerName = bindingPs.Get(StringDecoder.LR());
                var bindingSubstitutionFormalName = bindingPs.Get(StringDecoder.Lr());
                var bindingEaXmlId = bindingPs.Get(StringDecoder.id());
                var bindingTpsGuid = bindingPs.Get(StringDecoder.Kj());
                // A stored identifier equal to this sentinel is replaced by one derived from the
                // owner name, formal name, XML id and the owner's own id. The owner's id is
                // included so equal bindings on different owners feed different inputs.
                if (bindingTpsGuid == StringDecoder.Text1())
                {
                    bindingTpsGuid = GuidGenerator.GetGuid(StringDecoder.LS(), bindingOwnerName, bindingSubstitutionFormalName, bindingEaXmlId, intermediateObject.Identifier.Id);
                }
                // uml
                var bindingMetaInfoBuilder = new MetaInfoBuilder();
                var bindingBuilder = new IntermediateObjectBuilder(bindingMetaInfoBuilder, (Identifier)bindingTpsGuid);
                // Links the new binding back to its owner. It is only queued here and is emitted
                // after every binding object.
                bindings.AddReference(bindingBuilder.Identifier, intermediateObject.Identifier, StringDecoder.Text286());
                bindingMetaInfoBuilder.AddOrUpdateInfoTag(StringDecoder.dg(), AllUmlTypes.TemplateParameterSubstitution.ToInvariantString());
                bindingMetaInfoBuilder.AddOrUpdateInfoTag(StringDecoder.Text288(), CYRIVEL.DataModels.EaDb.EaTable.t_xref.ToInvariantString());
                bindingMetaInfoBuilder.AddOrUpdateInfoTag(StringDecoder.Text232(), AllEaTypes.None.ToInvariantString());
                bindingMetaInfoBuilder.AddOrUpdateInfoTag(StringDecoder.GU(), StringDecoder.Lq());
                bindingBuilder.AddOrUpdateProperty(StringDecoder.Text163(), StringDecoder.Text146(), string.Empty);
                bindingBuilder.AddOrUpdateProperty(StringDecoder.Text169(), StringDecoder.Text146(), string.Empty);
                bindingBuilder.AddOrUpdateProperty(StringDecoder.Text172(), StringDecoder.Text146(), _publicVisibilityKind);
                bindingBuilder.AddOrUpdateProperty(StringDecoder.Text180(), StringDecoder.Text181(), string.Empty);

                bindingBuilder.AddOrUpdateTag(StringDecoder.EO(), bindingEaXmlId);
                // FirstOrDefault on a KeyValuePair list returns a default pair with a null Value
                // when no key matches, which the IsNullOrEmpty check below treats as "not found".
                // With duplicate keys, the first pair wins.
                var defaultTpsGuid = formalTemplateParameterBindingGuid.FirstOrDefault(x => x.Key == bindingTpsGuid).Value;
                // A resolved identifier becomes a reference. Otherwise the formal name is kept as
                // a tag, and when both are empty nothing is recorded.
                if (!string.IsNullOrEmpty(defaultTpsGuid))
                {
                    bindings.AddReference(bindingBuilder.Identifier, (Identifier)defaultTpsGuid, StringDecoder.Jz());
                }
                else if (!string.IsNullOrEmpty(bindingSubstitutionFormalName))
                {
                    bindingBuilder.AddOrUpdateTag(StringDecoder.JZ(), bindingSubstitutionFormalName);
                }
                // Resolved the same way as the formal side, with the owner name as the fallback
                // tag.
                var actualTpsGuid = actualTemplateParameterBindingGuid.FirstOrDefault(x => x.Key == bindingTpsGuid).Value;
                if (!string.IsNullOrEmpty(actualTpsGuid))
                {
                    bindings.AddReference(bindingBuilder.Identifier, (Identifier)actualTpsGuid, StringDecoder.Jy());
                }
                else if (!string.IsNullOrEmpty(bindingOwnerName))
                {
                    bindingBuilder.AddOrUpdateTag(StringDecoder.JY(), bindingOwnerName);
                }
                // The object is yielded before its references so the consumer sees it first.
                yield return bindingBuilder.ToIntermediateObject();
            } // foreach

            // References come last. If the caller stops enumerating early, they are never
            // produced.
            foreach (var binding in bindings)
            {
                yield return binding;
            } // foreach
        }

        /// <summary>
        /// Emits a template signature for the owner, one parameter object per matching entry, and
        /// then all queued references. The default list maps a parameter's identifier to the
        /// identifier of its default.
        /// </summary>
        private static IEnumerable<IIntermediateElement> generateObject(IIntermediateObject intermediateObject, List<string> templateParameters, List<KeyValuePair<string, string>> defaultTemplateParameterGuid)
        {
            // Without this check an owner with no parameters would still get an empty signature
            // object.
            if (templateParameters.Count == 0)
            {
                yield break;
            }
            var parameters = new List<IntermediateReference>();
            // Only the owner's id feeds this identifier, so each owner gets one signature id.
            var parameterListGuid = GuidGenerator.GetGuid(StringDecoder.Ls(), intermediateObject.Identifier.Id);
            // uml
            var parameterListMetaInfoBuilder = new MetaInfoBuilder();
            var parameterListBuilder = new IntermediateObjectBuilder(parameterListMetaInfoBuilder, (Identifier)parameterListGuid);
            parameters.AddReference(parameterListBuilder.Identifier, intermediateObject.Identifier, StringDecoder.Text286());
            parameterListMetaInfoBuilder.AddOrUpdateInfoTag(StringDecoder.dg(), AllUmlTypes.TemplateSignature.ToInvariantString());
            parameterListMetaInfoBuilder.AddOrUpdateInfoTag(StringDecoder.Text288(), _noneEaTable);
            parameterListMetaInfoBuilder.AddOrUpdateInfoTag(StringDecoder.Text232(), AllEaTypes.None.ToInvariantString());
            parameterListMetaInfoBuilder.AddOrUpdateInfoTag(StringDecoder.GU(), StringDecoder.Ls());
            parameterListBuilder.AddOrUpdateProperty(StringDecoder.Text163(), StringDecoder.Text146(), string.Empty);
            parameterListBuilder.AddOrUpdateProperty(StringDecoder.Text169(), StringDecoder.Text146(), string.Empty);
            parameterListBuilder.AddOrUpdateProperty(StringDecoder.Text172(), StringDecoder.Text146(), _publicVisibilityKind);
            parameterListBuilder.AddOrUpdateProperty(StringDecoder.Text180(), StringDecoder.Text181(), string.Empty);
            // A second reference in the opposite direction, from owner to signature, so the link
            // is recorded both ways.
            parameters.AddReference(intermediateObject.Identifier, parameterListBuilder.Identifier, StringDecoder.Ls());
            // The signature is yielded even when every entry below is later skipped.
            yield return parameterListBuilder.ToIntermediateObject();

            // Example: three entries, one with a different type value, yield the signature, two
            // parameter objects, then four references: signature to owner, owner to signature, and
            // one from each parameter to the signature.
            foreach (var tp in templateParameters)
            {
                var tpPs = new PropertyString(tp);
                if (!(tpPs.Get(StringDecoder.Text236()) == StringDecoder.LT()))
                    continue;

                var tpOwnerName = tpPs.Get(StringDecoder.Text163());
                var tpName = tpPs.Get(StringDecoder.Lt());
                var tpEaXmlId = tpPs.Get(StringDecoder.id());
                var tpDefaultStr_Ea_t_attribute = tpPs.Get(StringDecoder.LU());
                var tpTpsGuid = tpPs.Get(StringDecoder.Kj());
                if (tpTpsGuid == StringDecoder.Text1())
                {
                    // Unlike bindings, the default text is also part of the derivation input, so
                    // parameters differing only in their default get different identifiers.
                    tpTpsGuid = GuidGenerator.GetGuid(StringDecoder.LS(), tpOwnerName, tpName, tpEaXmlId, tpDefaultStr_Ea_t_attribute, intermediateObject.Identifier.Id);
                }
                // uml
                var metaInfoBuilder = new MetaInfoBuilder();
                var builder = new IntermediateObjectBuilder(metaInfoBuilder, (Identifier)tpTpsGuid);
                // Parameters hang off the signature rather than the owner itself.
                parameters.AddReference(builder.Identifier, parameterListBuilder.Identifier, StringDecoder.Text286());
                metaInfoBuilder.AddOrUpdateInfoTag(StringDecoder.dg(), AllUmlTypes.TemplateParameter.ToInvariantString());
                metaInfoBuilder.AddOrUpdateInfoTag(StringDecoder.Text288(), CYRIVEL.DataModels.EaDb.EaTable.t_xref.ToInvariantString());
                metaInfoBuilder.AddOrUpdateInfoTag(StringDecoder.Text232(), AllEaTypes.None.ToInvariantString());
                metaInfoBuilder.AddOrUpdateInfoTag(StringDecoder.GU(), StringDecoder.Lu());
                // The owner name is stored as a property here, whereas substitution objects leave
                // this property empty.
                builder.AddOrUpdateProperty(StringDecoder.Text163(), StringDecoder.Text146(), tpOwnerName);
                builder.AddOrUpdateProperty(StringDecoder.Text169(), StringDecoder.Text146(), string.Empty);
                builder.AddOrUpdateProperty(StringDecoder.Text172(), StringDecoder.Text146(), _publicVisibilityKind);
                builder.AddOrUpdateProperty(StringDecoder.Text180(), StringDecoder.Text181(), string.Empty);
                builder.AddOrUpdateTag(StringDecoder.Text237(), tpName);
                builder.AddOrUpdateTag(StringDecoder.EO(), tpEaXmlId);

                // Same lookup rule as for bindings: a missing key gives null, and the first
                // duplicate wins.
                var defaultTpsGuid = defaultTemplateParameterGuid.FirstOrDefault(x => x.Key == tpTpsGuid).Value;
                if (!string.IsNullOrEmpty(defaultTpsGuid))
                {
                    parameters.AddReference(builder.Identifier, (Identifier)defaultTpsGuid, StringDecoder.jm());
                }
                else if (!string.IsNullOrEmpty(tpDefaultStr_Ea_t_attribute))
                {
                    builder.AddOrUpdateTag(StringDecoder.jN(), tpDefaultStr_Ea_t_attribute);
                }
                yield return builder.ToIntermediateObject();
            } // foreach

            foreach (var parameter in parameters)
            {
                yield return parameter;
            } // foreach
        }
    }
}
