/*
 * Builds two tracker items, A and B, in an in-memory model store and links A to B through two
 * reference fields. It then converts A with a mapping that turns items into classes and gives each
 * link field its own relation type. The test expects one distinct relation per field. Through the
 * connector-end references that target the aggregation, it checks that only the source end carries
 * the shared aggregation kind.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint;
using CYRIVEL.DataAccess.UniqueMint.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Converter.CodeBeamer;
using CYRIVEL.DataAccess.UniqueMint.Converter.Configuration;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using Xunit;
using CbKeys = CYRIVEL.DataModels.CodeBeamer.StringConstants;

namespace Tests.CodebeamerAdapter
{
    /// <summary>
    /// The tracker-to-UML conversion as the back end runs it (new ToUmlConverter(reader, mapping) in
    /// CodebeamerWrapper.LoadModel), over tracker items and reference fields as the reader makes them.
    /// </summary>
    public class ToUmlConverterTests
    {
        /// <summary>
        /// Every link the reader adds runs from A to B, and both are roots, so GetRootIdentifiers
        /// covers the whole pair.
        /// </summary>
        private const string A = "{00000000-0000-0000-0000-00000000000a}";
        private const string B = "{00000000-0000-0000-0000-00000000000b}";

        /// <summary>
        /// Fills its model store directly: AddItem stores an object tagged with the tracker item
        /// type, and AddLink adds a reference from A to B whose group name is the field reference
        /// prefix followed by the field id.
        /// </summary>
        private sealed class TrackerReader : ReaderBase
        {
            public TrackerReader() { ModelStore = ModelStoreFactory.GetModelStore(); }

            public void AddItem(string guid)
            {
                var builder = new IntermediateObjectBuilder(Identifier.Create(guid));
                builder.MetaInfo.AddOrUpdateInfoTag(CbKeys.CbType, "TrackerItem");
                ModelStore.AddOrUpdate(builder.ToIntermediateObject());
            }

            public void AddLink(string field) =>
                ModelStore.AddReference(new IntermediateReference(Identifier.Create(A), Identifier.Create(B), CbKeys.FieldReferencePrefix + field));

            public override IEnumerable<Identifier> GetRootIdentifiers() => new[] { Identifier.Create(A), Identifier.Create(B) };
        }

        /// <summary>
        /// Each rule matches one external property and sets only _objectType on the UML side; no
        /// property items are needed for this conversion.
        /// </summary>
        private static MappingRule Rule(string externalName, string externalValue, string umlType) => new MappingRule
        {
            MatchingRule = new MatchingRule
            {
                ExternalProperties = new List<ExternalPropertyItem> { new ExternalPropertyItem { Name = externalName, Value = externalValue } },
                MyUmlProperties = new List<MyUmlPropertyItem> { new MyUmlPropertyItem { Name = "_objectType", Value = umlType } },
            },
        };

        [Fact]
        public void TwoLinkKindsBetweenOnePairGiveTwoRelationsAndAggregationIsSharedAtTheSource()
        {
            var reader = new TrackerReader();
            reader.AddItem(A);
            reader.AddItem(B);
            reader.AddLink("1001");
            reader.AddLink("1002");
            var map = new Map();
            map.MappingRules.Add(Rule("_objectType", "TrackerItem", "Class"));
            // Field 1001 maps to a plain association and 1002 to an aggregation, so the two links
            // between the same pair must come out as separate relations.
            map.MappingRules.Add(Rule("_linkField", "1001", "Association"));
            map.MappingRules.Add(Rule("_linkField", "1002", "UmlAggregation"));

            var elements = new ToUmlConverter(reader, Map.Serialize(map)).GetElements(Identifier.Create(A)).ToList();

            var objects = elements.OfType<IIntermediateObject>().ToList();
            var relations = objects.Where(o => o.GetUmlType() == AllUmlTypes.Association || o.GetUmlType() == AllUmlTypes.UmlAggregation).ToList();
            Assert.Equal(2, relations.Count);
            // Two distinct identifiers show the relations were not merged, even though both have
            // the same source and target.
            Assert.Equal(2, relations.Select(r => r.Identifier.Id).Distinct().Count());

            var aggregation = relations.Single(r => r.GetUmlType() == AllUmlTypes.UmlAggregation).Identifier.Id;
            // Finds the reference in the given end group whose target is the aggregation, takes
            // the object that is that reference's source and reads its AggregationKind in the
            // MyUml namespace.
            string KindAtEnd(string endGroup) => objects.Single(o => o.Identifier.Id == elements.OfType<IntermediateReference>()
                    .Single(r => r.GroupName == endGroup && r.Target.Id == aggregation).Source.Id)
                .GetPropertyValue("AggregationKind", "MyUml");
            Assert.Equal(AggregationKinds.Shared.ToString(), KindAtEnd("SourceConnectorEndOwner"));
            // The target end must hold neither shared nor composite, so the aggregation is marked
            // at the source end only.
            Assert.DoesNotContain(KindAtEnd("TargetConnectorEndOwner"), new[] { AggregationKinds.Shared.ToString(), AggregationKinds.Composite.ToString() });
        }
    }
}
