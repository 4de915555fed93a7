/*
 * Loads a small model into an intermediate repository through a reader over an in-memory model
 * store, then wraps the repository view in a MyUml facade. The tests check what the facade
 * derives: package descendants, diagram owners, unknown GUIDs, owned elements ordered by the Pos
 * tag, an action input pin's FromAction ownership, and IsDerived. LoadFacade builds the same base
 * tree each time, a model holding a tracker package with two classes and two diagrams. It lets a
 * test add more elements before the repository reads the reader.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint;
using CYRIVEL.DataAccess.UniqueMint.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using Xunit;

namespace Tests.Facade
{
    /// <summary>
    /// A facade over a small model read into the repository, the way the codebeamer tracker is loaded.
    /// </summary>
    public class MyUmlFacadeTests
    {
        private const string Model = "{00000000-0000-0000-0000-000000000001}";
        private const string Tracker = "{00000000-0000-0000-0000-000000000002}";
        private const string Item = "{00000000-0000-0000-0000-000000000003}";
        private const string ItemDiagram = "{00000000-0000-0000-0000-000000000004}";
        private const string TrackerDiagram = "{00000000-0000-0000-0000-000000000005}";
        private const string SecondItem = "{00000000-0000-0000-0000-000000000006}";

        /// <summary>A reader over an in-memory model store, like the codebeamer reader.</summary>
        private sealed class SmallModelReader : ReaderBase
        {
            /// <summary>
            /// Only elements added without an owner are roots; every other element is reached from
            /// them through its Owner reference.
            /// </summary>
            private readonly List<Identifier> _roots = new List<Identifier>();

            public SmallModelReader() { ModelStore = ModelStoreFactory.GetModelStore(); }

            /// <summary>
            /// Creates an element of the given UML type with a MyUml Name and adds each tag with an
            /// id that GuidGenerator builds from the element GUID, tag name and value. It then
            /// stores the element and links it to its owner through an Owner reference whose source
            /// is the element itself.
            /// </summary>
            public void Add(string guid, AllUmlTypes umlType, string name, string owner, params (string Name, string Value)[] tags)
            {
                var metaInfo = new MetaInfoBuilder();
                metaInfo.SetUmlType(umlType);
                var builder = new IntermediateObjectBuilder(metaInfo, Identifier.Create(guid));
                builder.AddOrUpdateProperty("Name", "MyUml", name);
                IIntermediateObject io = builder.ToIntermediateObject();
                foreach (var tag in tags)
                {
                    // io takes the object AddTag returns each time, so each later tag and the
                    // stored object build on the tags added so far.
                    io = io.AddTag(tag.Name, tag.Value, GuidGenerator.GetGuid(guid, tag.Name, tag.Value));
                }
                ModelStore.AddOrUpdate(io);
                if (owner == null) _roots.Add(Identifier.Create(guid));
                else ModelStore.AddReference(new IntermediateReference(Identifier.Create(guid), Identifier.Create(owner), "Owner"));
            }

            /// <summary>
            /// Reads the stored object, sets the property in the MyUml namespace and stores the
            /// result under the same identifier, so the element must already have been added.
            /// </summary>
            public void Set(string guid, string property, string value) =>
                ModelStore.AddOrUpdate(ModelStore.Get(Identifier.Create(guid)).AddOrUpdateProperty(property, "MyUml", value));

            /// <summary>
            /// Adds a reference in any group, such as RedefinedProperty, between two elements added
            /// earlier.
            /// </summary>
            public void Refer(string source, string target, string group) =>
                ModelStore.AddReference(new IntermediateReference(Identifier.Create(source), Identifier.Create(target), group));

            public override IEnumerable<Identifier> GetRootIdentifiers() => _roots;
        }

        private static IUniqueMintFactory LoadFacade(System.Action<SmallModelReader> more = null)
        {
            var reader = new SmallModelReader();
            reader.Add(Model, AllUmlTypes.Model, "Model", null);
            reader.Add(Tracker, AllUmlTypes.Package, "Tracker", Model);
            // Item's Pos tag is 10 and SecondItem's is 9, so ordering by the number puts
            // SecondItem first, while the order of adding puts Item first.
            reader.Add(Item, AllUmlTypes.Class, "Item", Tracker, ("EA Specifics 1.0::Pos", "10"));
            reader.Add(SecondItem, AllUmlTypes.Class, "Second item", Tracker, ("EA Specifics 1.0::Pos", "9"));
            reader.Add(ItemDiagram, AllUmlTypes.Diagram, "Item diagram", Item);
            reader.Add(TrackerDiagram, AllUmlTypes.Diagram, "Tracker diagram", Tracker);
            // Extra elements are added before Read, so they belong to the same view as the base
            // tree.
            more?.Invoke(reader);

            var repository = IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml");
            // The view comes from the result of reading the reader, so the facade sees everything
            // the reader holds at this point and nothing added later.
            var view = repository.GetView(repository.Read(reader));
            return MyUmlFacadeFactory.CreateFactory(view);
        }

        [Fact]
        public void PackageDescendantsAndDiagramOwnersAreReadAsTheTrackerLoadDoes()
        {
            var facade = LoadFacade();

            var tracker = facade.GetModelObjectByGuid(Tracker) as IMyPackage;
            Assert.NotNull(tracker);
            var descendants = tracker.GetDescendants().ToList();
            // Descendants include nested elements, here the diagram under Item. Both lists are
            // sorted before comparing, since this test does not check their order.
            Assert.Equal(new[] { Item, ItemDiagram, TrackerDiagram, SecondItem }.OrderBy(g => g), descendants.Select(d => d.Guid).OrderBy(g => g));

            var diagrams = descendants.OfType<IMyDiagram>().ToDictionary(d => d.Guid);
            Assert.Equal(2, diagrams.Count);
            // The tracker diagram's owner is the package and the item diagram's owner is the Item
            // class, so diagram owners follow the Owner reference whatever the owner's type.
            Assert.True(diagrams[TrackerDiagram].Owner is IMyPackage);
            Assert.Equal(AllUmlTypes.Class, diagrams[ItemDiagram].Owner.UmlType);
            Assert.Equal("Item", diagrams[ItemDiagram].Owner.Name);
        }

        [Fact]
        public void UnknownGuidGivesNoModelObject()
        {
            // A GUID that no element carries yields null rather than an exception.
            Assert.Null(LoadFacade().GetModelObjectByGuid("{00000000-0000-0000-0000-0000000000ff}"));
        }

        [Fact]
        public void OwnedElementsFollowTheNumericPosTag()
        {
            var tracker = (IMyPackage)LoadFacade().GetModelObjectByGuid(Tracker);

            // A string comparison would put "10" before "9"; SecondItem coming before Item shows
            // that the Pos tag is compared as a number.
            Assert.Equal(new[] { SecondItem, Item }, tracker.OwnedElements.OfType<IMyClass>().Select(c => c.Guid));
        }

        [Fact]
        public void ActionInputPinOwnsItsFromAction()
        {
            const string consumer = "{00000000-0000-0000-0000-000000000010}", pin = "{00000000-0000-0000-0000-000000000011}";
            const string self = "{00000000-0000-0000-0000-000000000012}", other = "{00000000-0000-0000-0000-000000000013}";
            // The pin is owned by the consumer action and owns the Self action; Other starts as an
            // element of the tracker.
            var facade = LoadFacade(reader =>
            {
                reader.Add(consumer, AllUmlTypes.OpaqueAction, "Consumer", Tracker);
                reader.Add(pin, AllUmlTypes.ActionInputPin, "Pin", consumer);
                reader.Add(self, AllUmlTypes.ReadSelfAction, "Self", pin);
                reader.Add(other, AllUmlTypes.ReadSelfAction, "Other", Tracker);
            });
            var actionInputPin = (CYRIVEL.DataModels.MyUml.Uml2.Activity.IMyActionInputPin)facade.GetModelObjectByGuid(pin);
            // The pin's FromAction is the action it owns.
            Assert.Equal(self, actionInputPin.FromAction.Guid);

            // Setting FromAction moves ownership: Other's owner becomes the pin, while the pin
            // itself stays under the consumer.
            actionInputPin.FromAction = (CYRIVEL.DataModels.MyUml.Uml2.Actions.IMyAction)facade.GetModelObjectByGuid(other);
            Assert.Equal(pin, ((IMyNamedElement)facade.GetModelObjectByGuid(other)).Owner.Guid);
            Assert.Equal(consumer, actionInputPin.Owner.Guid);
        }

        [Fact]
        public void PropertyIsDerivedOnlyWhenMarkedSo()
        {
            const string derived = "{00000000-0000-0000-0000-000000000020}", redefining = "{00000000-0000-0000-0000-000000000021}";
            var facade = LoadFacade(reader =>
            {
                reader.Add(derived, AllUmlTypes.Property, "derived", Item);
                reader.Set(derived, "IsDerived", "true");
                reader.Add(redefining, AllUmlTypes.Property, "redefining", SecondItem);
                // The redefining property refers to the derived one through a RedefinedProperty
                // reference, and that link must not make it derived as well.
                reader.Refer(redefining, derived, "RedefinedProperty");
            });
            Assert.True(((IMyProperty)facade.GetModelObjectByGuid(derived)).IsDerived);
            var redefiningProperty = (IMyProperty)facade.GetModelObjectByGuid(redefining);
            Assert.Single(redefiningProperty.RedefinedProperties);
            Assert.False(redefiningProperty.IsDerived);
        }
    }
}
