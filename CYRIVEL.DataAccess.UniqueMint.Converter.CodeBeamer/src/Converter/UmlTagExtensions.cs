/*
 * Attaches a fixed set of tags to an intermediate object according to its UML type. AddUmlTags
 * reads the type from the builder's MetaInfo, picks one switch branch, and makes AddOrUpdateTag
 * calls whose keys and values all come from ConverterKeys accessors. It returns nothing and acts
 * only through the builder.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.MyUml.Uml2;
using Text.Strings;

namespace Converter
{

    internal static class UmlTagExtensions
    {

        /// <summary>
        /// Which tags are written depends only on the UML type taken from b.MetaInfo. No other
        /// state of the builder is read here.
        /// </summary>
        public static void AddUmlTags(this IntermediateObjectBuilder b)
        {
            switch (b.MetaInfo.GetUmlType())
            {
            // Unlike every other branch, this one leaves out the StringAt5, StringAt7 and
            // StringAt8 keys. It writes StringAt0 plus the StringAt2 and StringAt4 keys, and those
            // two share the StringAt3 value.
            case AllUmlTypes.ActivityParameterNode:
                b.AddOrUpdateTag(ConverterKeys.StringAt0(), ConverterKeys.StringAt1());
                b.AddOrUpdateTag(ConverterKeys.StringAt2(), ConverterKeys.StringAt3());
                b.AddOrUpdateTag(ConverterKeys.StringAt4(), ConverterKeys.StringAt3());
                break;
            // Writes the default branch's three keys, then StringAt10 and StringAt11 with the
            // StringAt6 value. It ends with the StringAt2/StringAt4 pair that all three named
            // cases share.
            case AllUmlTypes.ClassifierTemplateParameter:
                b.AddOrUpdateTag(ConverterKeys.StringAt5(), ConverterKeys.StringAt6());
                b.AddOrUpdateTag(ConverterKeys.StringAt7(), ConverterKeys.StringAt6());
                b.AddOrUpdateTag(ConverterKeys.StringAt8(), ConverterKeys.StringAt9());
                b.AddOrUpdateTag(ConverterKeys.StringAt10(), ConverterKeys.StringAt6());
                b.AddOrUpdateTag(ConverterKeys.StringAt11(), ConverterKeys.StringAt6());
                b.AddOrUpdateTag(ConverterKeys.StringAt2(), ConverterKeys.StringAt3());
                b.AddOrUpdateTag(ConverterKeys.StringAt4(), ConverterKeys.StringAt3());
                break;
            // Largest set: the default three keys, then ten more keys whose values come from
            // StringAt6, 9, 13 and 20. It ends with the shared StringAt2/StringAt4 pair.
            case AllUmlTypes.ActivityPartition:
                b.AddOrUpdateTag(ConverterKeys.StringAt5(), ConverterKeys.StringAt6());
                b.AddOrUpdateTag(ConverterKeys.StringAt7(), ConverterKeys.StringAt6());
                b.AddOrUpdateTag(ConverterKeys.StringAt8(), ConverterKeys.StringAt9());
                b.AddOrUpdateTag(ConverterKeys.StringAt12(), ConverterKeys.StringAt13());
                b.AddOrUpdateTag(ConverterKeys.StringAt14(), ConverterKeys.StringAt9());
                b.AddOrUpdateTag(ConverterKeys.StringAt15(), ConverterKeys.StringAt13());
                b.AddOrUpdateTag(ConverterKeys.StringAt16(), ConverterKeys.StringAt13());
                b.AddOrUpdateTag(ConverterKeys.StringAt17(), ConverterKeys.StringAt6());
                b.AddOrUpdateTag(ConverterKeys.StringAt18(), ConverterKeys.StringAt13());
                b.AddOrUpdateTag(ConverterKeys.StringAt19(), ConverterKeys.StringAt20());
                b.AddOrUpdateTag(ConverterKeys.StringAt21(), ConverterKeys.StringAt6());
                b.AddOrUpdateTag(ConverterKeys.StringAt22(), ConverterKeys.StringAt6());
                b.AddOrUpdateTag(ConverterKeys.StringAt23(), ConverterKeys.StringAt6());
                b.AddOrUpdateTag(ConverterKeys.StringAt2(), ConverterKeys.StringAt3());
                b.AddOrUpdateTag(ConverterKeys.StringAt4(), ConverterKeys.StringAt3());
                break;
            // Any UML type not named above gets only these three keys, with the values StringAt6,
            // StringAt6 and StringAt9.
            default:
                b.AddOrUpdateTag(ConverterKeys.StringAt5(), ConverterKeys.StringAt6());
                b.AddOrUpdateTag(ConverterKeys.StringAt7(), ConverterKeys.StringAt6());
                b.AddOrUpdateTag(ConverterKeys.StringAt8(), ConverterKeys.StringAt9());
                break;
            }
        }
    }
}
