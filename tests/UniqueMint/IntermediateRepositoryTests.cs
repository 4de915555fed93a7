/*
 * Exercises the model repository the way the back end does: read a model from a reader, view and
 * edit it, diff two revisions, save them through a writer that turns the diff into write tasks,
 * then clear. InMemoryReader fills a model store from objects and references and treats elements
 * without an outgoing OWNER reference as roots. TaskWriter opens read-only views of both
 * revisions, diffs them, and hands the differences to Coordinator, whose base class prepares the
 * tasks. SmallModel is a package P that owns classes A and B, with A typed by B.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint;
using CYRIVEL.DataAccess.UniqueMint.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ModelViews;
using CYRIVEL.DataModels.MyUml.Uml2;
using Xunit;

namespace Tests.UniqueMint
{
    /// <summary>
    /// The model store as the back end's wrappers use it (EnterpriseArchitectWrapper/CodebeamerWrapper).
    /// </summary>
    public class IntermediateRepositoryTests
    {
        /// <summary>
        /// These identifiers are shared by all tests; C is not in SmallModel and is only added by
        /// the first test.
        /// </summary>
        private static readonly Identifier Package = (Identifier)"{P}";
        private static readonly Identifier ClassA = (Identifier)"{A}";
        private static readonly Identifier ClassB = (Identifier)"{B}";
        private static readonly Identifier ClassC = (Identifier)"{C}";

        [Fact]
        public void ReadChangeDiffSaveAndClear()
        {
            var repository = IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml");
            ObjectId read;
            var reader = SmallModel();
            using (reader)
            {
                // Read returns the id of the revision built from the reader, and GetView later
                // opens an editable view on that id.
                read = repository.Read(reader);
            }

            Assert.True(reader.Disposed);
            var modelView = repository.GetView(read);
            Assert.Equal(Package, modelView.GetOwner(ClassA));
            Assert.Equal(new[] { ClassA }, modelView.GetInReferences(ClassB, "Type").Select(r => r.Source));
            // The back end copies the reference data root between its models.
            Assert.NotNull(modelView.GetObject(ReferenceData.Instance.Root));

            // CurrentRevision is read before and after the edit, so baseline and changed are two
            // revisions of the same view for Diff and Save to compare.
            var baseline = modelView.CurrentRevision;
            modelView.AddObject(Element(ClassC, AllUmlTypes.Class));
            modelView.SetOwner(ClassC, Package);
            var changed = modelView.CurrentRevision;

            // The diff contains C, which was added, and not A, which is unchanged.
            var diff = repository.Diff(repository.GetView(baseline), modelView);
            Assert.Contains(ClassC, diff);
            Assert.DoesNotContain(ClassA, diff);

            var writer = new TaskWriter();
            // Save hands both revisions to the writer; the checks below expect a Create task for C
            // owned by P, and the default options because none are passed here.
            repository.Save(baseline, changed, writer);
            var created = Assert.Single(writer.Tasks, t => t.IntermediateObjectGuid == ClassC);
            Assert.Equal(TaskType.Create, created.CommandType);
            Assert.Equal(Package, created.IntermediateObjectOwnerGuid);
            Assert.Same(SaveOptions.Default, writer.Options);

            // After Clear, the read and edited revisions are gone, but EmptyModel can still be
            // fetched.
            repository.Clear();
            Assert.Null(repository.GetObject(read));
            Assert.Null(repository.GetObject(changed));
            Assert.NotNull(repository.GetObject(repository.EmptyModel));
        }

        [Fact]
        public void ViewKeepsOwnershipRules()
        {
            var repository = IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml");
            var modelView = repository.GetView(repository.Read(SmallModel()));

            // An owner that is not in the model is rejected, and so is a null writer.
            Assert.Throws<ArgumentException>(() => modelView.SetOwner(ClassA, (Identifier)"{missing}"));
            Assert.Throws<ArgumentNullException>(() => repository.Save(repository.EmptyModel, modelView.CurrentRevision, null));

            // An element cannot exist without its owner: deleting the package deletes its classes.
            var deleted = modelView.DeleteObject(Package);
            // DeleteObject returns every identifier it removed, including the owned classes;
            // sorting both sides by Id compares them regardless of order.
            Assert.Equal(new[] { Package, ClassA, ClassB }.OrderBy(i => i.Id), deleted.OrderBy(i => i.Id));
            Assert.Null(modelView.GetObject(ClassB));
            // The Type reference from A to B goes away with the deleted classes, so B has no
            // in-references left.
            Assert.Empty(modelView.GetInReferences(ClassB));
        }

        [Fact]
        public void AReaderThatFailsFailsTheRead()
        {
            var repository = IntermediateRepositoryFactory.CreateIntermediateRepository("MyUml");
            var reader = SmallModel();
            // GetElements throws for B, and Read is expected to pass that exception on instead of
            // returning a model.
            reader.Unreadable = ClassB;

            Assert.ThrowsAny<Exception>(() => repository.Read(reader));
        }

        private static InMemoryReader SmallModel()
        {
            return new InMemoryReader(
                new[] { Element(Package, AllUmlTypes.Package), Element(ClassA, AllUmlTypes.Class), Element(ClassB, AllUmlTypes.Class) },
                new[]
                {
                    new IntermediateReference(ClassA, Package, ReferenceConstant.OWNER),
                    new IntermediateReference(ClassB, Package, ReferenceConstant.OWNER),
                    new IntermediateReference(ClassA, ClassB, ReferenceConstant.TYPE)
                });
        }

        private static IIntermediateObject Element(Identifier identifier, AllUmlTypes umlType)
        {
            // Each element gets its UML type in its meta info and a MyUml Name property equal to
            // its identifier's Id.
            var builder = new IntermediateObjectBuilder(identifier);
            builder.MetaInfo.SetUmlType(umlType);
            builder.AddOrUpdateProperty("Name", "MyUml", identifier.Id);
            return builder.ToIntermediateObject();
        }

        /// <summary>A reader over a model store, as the codebeamer reader is.</summary>
        private sealed class InMemoryReader : ReaderBase
        {
            private readonly List<Identifier> _identifiers;

            public InMemoryReader(IEnumerable<IIntermediateObject> objects, IEnumerable<IntermediateReference> references)
            {
                // Objects are added before references, so both ends of each reference are already
                // in the store when it is added.
                ModelStore = ModelStoreFactory.GetModelStore();
                // Identifiers keep the order they were given in, which is the order
                // GetRootIdentifiers checks them.
                _identifiers = objects.Select(o => o.Identifier).ToList();
                foreach (var o in objects)
                {
                    ModelStore.AddOrUpdate(o);
                }

                foreach (var r in references)
                {
                    ModelStore.AddReference(r);
                }
            }

            public bool Disposed { get; private set; }

            /// <summary>An element whose reading throws, as a database reader's does when a row cannot be read.</summary>
            public Identifier Unreadable { get; set; }

            /// <summary>
            /// Only the identifier set as Unreadable throws; every other identifier is left to the
            /// base reader.
            /// </summary>
            public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier) =>
                identifier == Unreadable ? throw new InvalidOperationException("unreadable row") : base.GetElements(identifier);

            /// <summary>
            /// In SmallModel, P is the only element without an OWNER reference, so it is the only
            /// root.
            /// </summary>
            public override IEnumerable<Identifier> GetRootIdentifiers() =>
                _identifiers.Where(i => !ModelStore.OutEdges(i, ReferenceConstant.OWNER).Any());

            /// <summary>
            /// Dispose only records that it was called, so the first test can assert on it.
            /// </summary>
            public override void Dispose() => Disposed = true;
        }

        /// <summary>Turns the saved revisions into write tasks, as the codebeamer writer does.</summary>
        private sealed class TaskWriter : IWriteAdapter
        {
            public List<IWriteTask> Tasks { get; } = new List<IWriteTask>();

            public SaveOptions Options { get; private set; }

            public ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options)
            {
                Options = options;
                // Both revisions are opened with all references, so the coordinator can read
                // either side in full.
                var source = new ReadOnlySelectiveView(repository, from, ReferenceConstraints.All);
                var target = new ReadOnlySelectiveView(repository, to, ReferenceConstraints.All);
                var differences = repository.Diff(source, target, ReferenceConstraints.Unidirectional, ReferenceConstraints.Bidirectional);
                Tasks.AddRange(new Coordinator(source, target).Prepare(differences.ToList()));
                // The returned set is always empty.
                return new HashSet<Identifier>();
            }
        }

        private sealed class Coordinator : TransactionCoordinatorBase
        {
            public Coordinator(IModelReader from, IModelReader to) : base(from, to)
            {
            }

            /// <summary>
            /// Write is never reached, because TaskWriter only calls Prepare.
            /// </summary>
            public override ISet<Identifier> Write(IEnumerable<Identifier> identifiers, SaveOptions options) => throw new NotSupportedException();

            /// <summary>
            /// No pair of new and deleted candidates is ever reported as identical, so an added
            /// element such as C is not matched to a deleted one.
            /// </summary>
            protected override IEnumerable<IIntermediateObject> DetectIdenticalElements(List<KeyValuePair<string, IIntermediateElement>> newElementsCandidates,
                List<KeyValuePair<string, IIntermediateElement>> deletedElementsCandidates) => Enumerable.Empty<IIntermediateObject>();
        }
    }
}
