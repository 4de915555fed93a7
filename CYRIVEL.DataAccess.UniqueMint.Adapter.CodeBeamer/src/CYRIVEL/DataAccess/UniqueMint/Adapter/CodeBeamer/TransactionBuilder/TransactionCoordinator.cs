/*
 * Adapts the base transaction coordinator for writing to codebeamer. Two source views are
 * converted through the supplied factory for the base comparison, and the raw views are kept for
 * owner lookups. Write filters out group-prefixed identifiers, lets the base build write tasks,
 * and hands them to the writer. Overrides add missing group references, report no identical
 * elements, skip updates that change only the read-only property, and re-point default-group
 * references at owning objects.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.ModelViews;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer.TransactionBuilder
{
    public class TransactionCoordinator
        : TransactionCoordinatorBase
    {
        private readonly Writer _writer;
        private readonly ReadOnlySelectiveView _fromSourceView;
        private readonly ReadOnlySelectiveView _toSourceView;

        /// <summary>
        /// The factory is invoked once per view. The converted readers go to the base, and the
        /// unconverted views are stored for PostConversionCorrection.
        /// </summary>
        public TransactionCoordinator(ReadOnlySelectiveView fromSourceView, ReadOnlySelectiveView toSourceView, Func<IModelReader, IModelReader> converterFactory, Writer writer)
            : base(converterFactory.Invoke(fromSourceView), converterFactory.Invoke(toSourceView))
        {
            _writer = writer;
            _fromSourceView = fromSourceView;
            _toSourceView = toSourceView;
        }

        public override ISet<Identifier> Write(IEnumerable<Identifier> identifiers, SaveOptions options)
        {
            // Ordinal comparison makes the GroupNamePrefix test case-sensitive. The out value from
            // Prepare is discarded.
            var writeTasks = Prepare(
                identifiers
                    .Where(c => !c.Id.StartsWith(Messages.MessageStrings.GroupNamePrefix(), StringComparison.Ordinal))
                    .ToList(),
                out _);

            _writer.ProcessWriteTasks(writeTasks, options);

            // Every call returns a new empty set, whatever the writer processed.
            return new HashSet<Identifier>();
        }

        protected override void FixWriteTaskReferences(List<IntermediateReference> writeTaskReferences,
            HashSet<IntermediateReference> currentStateReferences)
        {
            // Example: write-task references {A in group G} and current references {A, B in G, C
            // in the default group}. B is appended; C is excluded as default-group, and A is
            // already present. If every write-task reference is in the default group, nothing is
            // added.
            if (writeTaskReferences.Any(c => c.GroupName != Messages.MessageStrings.DefaultGroupName()))
                writeTaskReferences.AddRange(currentStateReferences.Where(c => c.GroupName != Messages.MessageStrings.DefaultGroupName()).Except(writeTaskReferences));
        }

        protected override IEnumerable<IIntermediateObject> DetectIdenticalElements(List<KeyValuePair<string, IIntermediateElement>> newElementsCandidates,
            List<KeyValuePair<string, IIntermediateElement>> deletedElementsCandidates)
        {
            // No pair of new and deleted candidates is ever reported as identical.
            return Enumerable.Empty<IIntermediateObject>();
        }

        protected override IEnumerable<IWriteTask> GetUpdateTasks(IIntermediateObject updatedObject, IEnumerable<IntermediateProperty> modifiedProperties,
            List<IntermediateReference> references, Identifier ownerOfUpdatedObject, HashSet<IntermediateReference> currentReferences,
            IIntermediateObject oldObject, HashSet<IntermediateReference> oldReferences, Identifier ownerOfOldObject)
        {
            // The read-only property is dropped before the no-change test, so a change only to
            // that property counts as no change.
            modifiedProperties = modifiedProperties.Where(c => c.Name != Messages.MessageStrings.ReadOnlyPropertyName());

            // Example: only the read-only property changed, no references, and the same owner
            // gives no tasks. Any remaining property, any reference or a changed owner goes to the
            // base.
            if (modifiedProperties.Count() == 0 && references.Count == 0 && ownerOfOldObject == ownerOfUpdatedObject)
                return Enumerable.Empty<IWriteTask>();

            return base.GetUpdateTasks(updatedObject, modifiedProperties, references, ownerOfUpdatedObject, currentReferences, oldObject, oldReferences, ownerOfOldObject);
        }

        protected override IEnumerable<IIntermediateElement> PostConversionCorrection(bool currentModel, IEnumerable<IIntermediateElement> convertedElements)
        {
            // The current model resolves owners through the to-view, and the previous model
            // through the from-view. ToDictionary throws if two objects share an identifier.
            var view = currentModel ? _toSourceView : _fromSourceView;
            var enumerated = convertedElements.ToList();

            //All objects
            var objects = enumerated
                .OfType<IIntermediateObject>()
                .ToDictionary(c => c.Identifier, c => c);

            //All references
            var references = enumerated
                .OfType<IntermediateReference>().ToList();

            //The new, corrected tasks
            var newtasks = new List<IIntermediateElement>(references
                .Where(c => c.GroupName != Messages.MessageStrings.DefaultGroupName() || c.Target == null) //Discard irrelevant task
                .Concat(objects.Values.OfType<IIntermediateElement>())); //All objects

            //For all references dependent from a generated reference
            foreach (var reference in references.Where(c => c.GroupName == Messages.MessageStrings.DefaultGroupName() && c.Target != null)) //Relevant task
            {
                //The target of the original reference
                var target = reference.Target;

                //If the target is not an object of the new task list, iterate through its owners until the owner is in the task list
                if (!objects.ContainsKey(target))
                {
                    // The do-while asks the view for the owner of the original target first. It
                    // climbs until it reaches an object in the dictionary or gets null. Example:
                    // S→T, T not an object, GetOwner(T)=P, and P is an object, so S→P is added in
                    // the default group. Reaching null throws.
                    do
                    {
                        target = view.GetOwner(target);
                    } while (target != null && !objects.ContainsKey(target));

                    //If the target is found, create a new reference to that
                    if (target != null)
                        newtasks.Add(new IntermediateReference(reference.Source, target, Messages.MessageStrings.DefaultGroupName()));
                    else
                        throw new ApplicationException(string.Format(Messages.MessageStrings.SystemErrorUnexpectedlyCouldntFindReferenceTargetOwner(), reference.Source, objects[reference.Source]?.MetaInfo));
                }
                else
                {
                    newtasks.Add(reference);
                }
            }
            // The list holds kept non-default or target-less references, then all objects, then
            // default-group references in their original or re-pointed form.
            return newtasks;

        }
    }
}
