/*
 * Computes the ordered write tasks that carry changes from one model reader's state to another's.
 * Prepare collects the elements of the given identifiers from both readers, plus the elements the
 * current reader caches under the lost-and-found root. It drops elements marked to be ignored and
 * passes the old and new sets to GetTasks. GetTasks keys every element by a printable identifier
 * and diffs the two dictionaries into new, deleted and changed entries. It then lazily yields
 * create tasks, update tasks, delete tasks and finally forced updates for contained objects
 * affected by an owner change. Subclasses take part through the abstract Write and
 * DetectIdenticalElements and through virtual hooks that adjust conversion output, references and
 * update tasks.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint
{
	/// <summary>
	/// Is required to coordinate the transactions and determines referenced elements specific to UML or custom task behavior
	/// </summary>
	public abstract partial class TransactionCoordinatorBase
	{
#pragma warning disable S1104, IDE1006 // Fields should not have public accessibility
		/// <summary>
		/// Reader for the state being written; Prepare takes the new side of the comparison from
		/// it, along with the cached lost-and-found elements.
		/// </summary>
		protected IModelReader SourceRepositoryCurrent;
		/// <summary>
		/// Reader for the state before the last write; it supplies the old side of the comparison
		/// and decides which lost-and-found identifiers count, through their SaveMode.
		/// </summary>
		protected IModelReader SourceRepositoryBeforeLastWrite;
#pragma warning restore S1104, IDE1006 // Fields should not have public accessibility
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Base constructor.
		/// </summary>
		/// <param name="fromModel"></param>
		/// <param name="toModel"></param>
		public TransactionCoordinatorBase(IModelReader fromModel, IModelReader toModel)
		{
			// fromModel becomes the old state and toModel the current one, and Prepare diffs the
			// former against the latter, so swapping the arguments inverts every create and delete
			// task.
			SourceRepositoryBeforeLastWrite = fromModel;
			SourceRepositoryCurrent = toModel;
		}

		/// <summary>
		/// Calculates the additional required guids.
		/// </summary>
		/// <param name="identifiers">The given guids that were modified and saved within the current transaction.</param>
		/// <param name="options">The save options.</param>
		/// <returns>
		/// The required additional guids.
		/// </returns>
		public abstract ISet<Identifier> Write(IEnumerable<Identifier> identifiers, SaveOptions options);

		/// <summary>
		/// Prepares the specified identifiers.
		/// </summary>
		/// <param name="identifiers">The identifiers.</param>
		/// <returns></returns>
		public IEnumerable<IWriteTask> Prepare(ICollection<Identifier> identifiers)
		{
			ISet<Identifier> writtenInjected = new HashSet<Identifier>();
			// The out overload replaces the set created above, so the injected identifiers it
			// reports are dropped here.
			return Prepare(identifiers, out writtenInjected);
		}

		/// <summary>
		/// Prepares the specified identifiers.
		/// </summary>
		/// <param name="identifiers">The identifiers.</param>
		/// <param name="writtenInjected">Provides an output identifers that were added that have not been added to the write event arguments.</param>
		/// <returns></returns>
		public IEnumerable<IWriteTask> Prepare(ICollection<Identifier> identifiers, out ISet<Identifier> writtenInjected)
		{
			// writtenInjected is this same instance, so the lambda below and the later ExceptWith
			// change what the caller receives.
			HashSet<Identifier> writtenInjectedLocal = new HashSet<Identifier>();
			writtenInjected = writtenInjectedLocal;
			// Each object cached under the lost-and-found root is added to the caller's
			// identifiers collection, so that collection grows as a side effect.
			HashSet<IIntermediateElement> elementsBeforeDelete = new HashSet<IIntermediateElement>(SourceRepositoryCurrent.CachedElements(new[] { LostAndFound.Instance.Root }));
			HashSet<Identifier> lostAndFounds = new HashSet<Identifier>();
			foreach (Identifier id in elementsBeforeDelete.OfType<IIntermediateObject>().Select(l=>l.Identifier))
			{
				if (!identifiers.Contains(id))
				{
					identifiers.Add(id);
				}
				// An identifier counts as lost-and-found only if the old reader knows it and its
				// SaveMode is not Ignore; such ids can later get ForceUpdate tasks.
				IIntermediateObject overriden = SourceRepositoryBeforeLastWrite.GetObject(id);
				if (overriden != null && overriden.MetaInfo.GetInfoTag(_MetaInfoIds.SaveMode) != _MetaInfoIds.Ignore)
				{
					lostAndFounds.Add(id);
				}
			}
			// Both sides pass through PostConversionCorrection, with false for the old reader and
			// true for the current one; the queries run in parallel, so GetElements is called
			// concurrently.
			HashSet<IIntermediateElement> oldElements = new HashSet<IIntermediateElement>(PostConversionCorrection(false, identifiers.AsParallel().SelectMany(SourceRepositoryBeforeLastWrite.GetElements)));
			HashSet<IIntermediateElement> newElements = new HashSet<IIntermediateElement>(PostConversionCorrection(true, identifiers.AsParallel().SelectMany(SourceRepositoryCurrent.GetElements)));
			// Old objects are dropped when MetaInfo is null or SaveMode is Ignore, and ignored
			// ones are recorded as injected; references survive this pass.
			oldElements.RemoveWhere(l =>
			{
				var ob = l as IIntermediateObject;
				if (ob == null)
				{
					return false;
				}
				if (ob.MetaInfo == null)
				{
					return true;
				}
				if (ob.MetaInfo.GetInfoTag(_MetaInfoIds.SaveMode) == _MetaInfoIds.Ignore)
				{
					writtenInjectedLocal.Add(ob.Identifier);
					return true;
				}
				return false;
			});
			// Must run after the pass above, which fills writtenInjectedLocal; any old reference
			// with an ignored object at either end is dropped too.
			oldElements.RemoveWhere(l => l is IntermediateReference iref && (writtenInjectedLocal.Contains(iref.Target) || writtenInjectedLocal.Contains(iref.Source)));
			HashSet<IIntermediateElement> elementsAfterDelete = new HashSet<IIntermediateElement>(SourceRepositoryBeforeLastWrite.CachedElements(new[] { LostAndFound.Instance.Root }));
			// A cached object whose identifier the LostAndFound singleton does not list makes the
			// change substantial.
			var newTrivials = elementsBeforeDelete.OfType<IIntermediateObject>().Where(l => !LostAndFound.Instance.Identifiers.Contains(l.Identifier));
			var substantialChange = newTrivials.Any();
			if (!substantialChange)
			{
				// Otherwise the change is still substantial if a new reference from an element
				// outside the cache targets a cached object.
				var allNewReferencedElements = new HashSet<Identifier>(elementsBeforeDelete.OfType<IIntermediateObject>().Select(l => l.Identifier));
				foreach (var iref in newElements.OfType<IntermediateReference>())
				{
					if(allNewReferencedElements.Contains(iref.Target) && !allNewReferencedElements.Contains(iref.Source))
					{
						substantialChange = true;
						break;
					}
				}
			}
			if (substantialChange)
			{
				// Substantial change: old objects that the old reader caches with SaveMode Ignore
				// are excluded from the old side.
				oldElements.ExceptWith(elementsAfterDelete.OfType<IIntermediateObject>().Where(l => l.MetaInfo.GetInfoTag(_MetaInfoIds.SaveMode) == _MetaInfoIds.Ignore));
			}
			else
			{
				// No substantial change: cached lost-and-found elements leave the new side, and
				// the injected and lost-and-found sets are emptied, which also empties the
				// caller's out set.
				newElements.ExceptWith(elementsBeforeDelete);
				writtenInjectedLocal.ExceptWith(writtenInjectedLocal);
				lostAndFounds.Clear();
			}
			// GetTasks is an iterator, so the diff, including any DuplicateGuidException, runs
			// only when the caller enumerates the result.
			return GetTasks(oldElements, newElements, lostAndFounds);
		}

		/// <summary>
		/// Converts the element collection into a collection of printable identifiers. The key is a printable form of the instance.
		/// </summary>
		/// <param name="elements">The elements.</param>
		/// <returns>A dictionary of objects/elements.</returns>
		private Dictionary<string, IIntermediateElement> GetPrintableIdentifiers(IEnumerable<IIntermediateElement> elements)
		{
			// The first element for a key is kept; every later one is logged, and the exception is
			// thrown only after the loop so all duplicates reach the log.
			var identifiers = new Dictionary<string, IIntermediateElement>();
			var duplicates = false;
			foreach (var element in elements)
			{
				var printable = GetPrintableIdentifier(element);
				// Elements that are neither references nor objects get null and are left out of
				// the diff.
				if (printable != null)
				{
					if (identifiers.ContainsKey(printable))
					{
						duplicates = true;
						_logger.Error($"Same guid duplicates are: {printable}{identifiers[printable]}, {element}");
					}
					else
					{
						identifiers.Add(printable, element);
					}
				}
			}
			if (duplicates)
			{
				throw new DuplicateGuidException("Duplicate guids found. Please check the log.");
			}
			return identifiers;
		}

		private string GetPrintableIdentifier(IIntermediateElement element)
		{
			var reference = element as IntermediateReference;
			var intermediateObject = element as IIntermediateObject;
			if (reference != null)
			{
				// Each part carries its length so keys cannot merge by concatenation: source ab
				// with target c gives 2ab1c, while source a with target bc gives 1a2bc.
				return $"{reference.Source.Id.Length}{reference.Source.Id}{reference.Target.Id.Length}{reference.Target.Id}{reference.GroupName.Length}{reference.GroupName}";
			}
			else if (intermediateObject != null)
			{
				// Objects are keyed by their Identifier.Id alone.
				return intermediateObject.Identifier.Id;
			}
			return null;
		}

		/// <summary>
		/// Implements the order of tasks.
		/// </summary>
		/// <param name="elementsBeforeDelete"></param>
		/// <param name="elementsAfterDelete"></param>
		/// <param name="lostAndFounds"></param>
		/// <returns></returns>
		private IEnumerable<IWriteTask> GetTasks(HashSet<IIntermediateElement> elementsBeforeDelete, HashSet<IIntermediateElement> elementsAfterDelete, HashSet<Identifier> lostAndFounds)
		{
			// The first set is the old state and the second the new one, as Prepare passes them; a
			// duplicate key in either throws.
			var trivialBeforeDelete = GetPrintableIdentifiers(elementsBeforeDelete);
			var trivialAfterDelete = GetPrintableIdentifiers(elementsAfterDelete);

			var virtualElements = new HashSet<Identifier>();
			// Objects whose WriteMode is Ignore on either side count as virtual: they get no task
			// of their own, and references or owners pointing at them are dropped.
			foreach (var v in elementsBeforeDelete.Concat(elementsAfterDelete).OfType<IIntermediateObject>().Where(l => l.MetaInfo.GetInfoTag(_MetaInfoIds.WriteMode) == _MetaInfoIds.Ignore))
			{
				virtualElements.Add(v.Identifier);
			}
			var ids = new HashSet<Identifier>(elementsAfterDelete.OfType<IIntermediateObject>().Select(l => l.Identifier));
			var sourcesBeforeDelete = elementsBeforeDelete.OfType<IntermediateReference>().ToLookup(l => l.Source, l => l);
			var sourcesAfterDelete = elementsAfterDelete.OfType<IntermediateReference>().ToLookup(l => l.Source, l => l);
			// A CONTAINS reference points from a contained source to its owning target, so this
			// maps each owner to its children in the new state.
			var childrenAfterDelete = elementsAfterDelete.OfType<IntermediateReference>().Where(l => l.GroupName == _GroupName.CONTAINS).ToLookup(l => l.Target, l => l.Source);

			// Keys only in the new state are creation candidates and keys only in the old state
			// deletion candidates; keys in both count as changed when their elements differ or
			// IsAlwaysWritten says so.
			var newElementsCandidates = trivialAfterDelete.Where(l => !trivialBeforeDelete.ContainsKey(l.Key)).ToList();
			var newIdentifiersCandidates = new HashSet<string>(newElementsCandidates.Select(l => l.Key));
			var deletedElementsCandidates = trivialBeforeDelete.Where(l => !trivialAfterDelete.ContainsKey(l.Key)).ToList();
			var deletedIdentifiersCandidates = new HashSet<string>(deletedElementsCandidates.Select(l => l.Key));
			// IsAlwaysWritten receives null for reference entries because of the as cast.
			var trivialIdentifiersChanged = trivialAfterDelete.Where(l => trivialBeforeDelete.ContainsKey(l.Key) && ((!object.Equals(trivialBeforeDelete[l.Key], l.Value)) || (this.IsAlwaysWritten(l.Value as IIntermediateObject)))).ToList();

			// Elements the subclass reports as identical are removed from both candidate lists, so
			// they yield neither a create nor a delete task.
			var identicalElements = new HashSet<IIntermediateElement>(DetectIdenticalElements(newElementsCandidates, deletedElementsCandidates));
			var newElements = newElementsCandidates.Select(l => l.Value).Where(l => !identicalElements.Contains(l)).ToList();
			var deletedElements = deletedElementsCandidates.Select(l => l.Value).Where(l => !identicalElements.Contains(l)).ToList();
			var identicalInstances = trivialIdentifiersChanged.Select(l => l.Value).ToList();
			#region lookup handling
			// Identifiers that already get a task from the changed, new or deleted lists; covered
			// lost-and-found ids need no separate forced update.
			var identifiersCovered = new HashSet<Identifier>(identicalInstances.Concat(newElements).Concat(deletedElements).OfType<IIntermediateObject>().Select(l => l.Identifier));
			lostAndFounds.ExceptWith(identifiersCovered);
			// The source of a new reference that has no task yet must be updated to carry that
			// reference.
			var identifierConsideredAsDeleted = new HashSet<Identifier>(newElements.OfType<IntermediateReference>().Where(l => !identifiersCovered.Contains(l.Source)).Select(l => l.Source));
			identifiersCovered.UnionWith(identifierConsideredAsDeleted);
			var objectsAfterDeleteById = elementsAfterDelete.OfType<IIntermediateObject>().ToLookup(l => l.Identifier);
			// Of those sources, only ones whose own key is neither new nor deleted are taken,
			// resolved to their new-state objects.
			var objectsConsideredAsDeleted_unDeleted = identifierConsideredAsDeleted.Where(l => !newIdentifiersCandidates.Contains(l.Id) && !deletedIdentifiersCandidates.Contains(l.Id)).SelectMany(l => objectsAfterDeleteById[l]).Distinct();
			var modifiedElements = new HashSet<IIntermediateElement>(identicalInstances.Concat(objectsConsideredAsDeleted_unDeleted));
			#endregion lookup handling

			var identifiersModifiedByConversions = new HashSet<Identifier>();
			// For each modified object with Read or ReadWrite access whose CONTAINS owner differs
			// between the states, or is missing on either side, the object and its new-state
			// descendants are marked for a forced update.
			foreach (var item in modifiedElements.OfType<IIntermediateObject>().Where(l =>
			{
				var kind = l.MetaInfo.GetInfoTag(_MetaInfoIds.AccessMode);
				return kind == _MetaInfoIds.Read || kind == _MetaInfoIds.ReadWrite;
			}))
			{
				var oldSource = sourcesBeforeDelete[item.Identifier].FirstOrDefault(l => l.GroupName == _GroupName.CONTAINS);
				var newSource = sourcesAfterDelete[item.Identifier].FirstOrDefault(l => l.GroupName == _GroupName.CONTAINS);
				if (oldSource != null && newSource != null && oldSource.Target == newSource.Target) { }
				else
				{
					var q = new Queue<Identifier>();
					q.Enqueue(item.Identifier);
					while (q.Count != 0)
					{
						var identifier = q.Dequeue();
						// Add returning false stops a revisit, so a cycle of CONTAINS references
						// ends the walk; ids absent from the new state are not descended into.
						if (ids.Contains(identifier) && identifiersModifiedByConversions.Add(identifier))
						{
							foreach (var child in childrenAfterDelete[identifier])
							{
								q.Enqueue(child);
							}
						}
					}
				}
			}
			identifiersModifiedByConversions.IntersectWith(ids);
			// Lost-and-found ids that no other task covers are forced as well.
			identifiersModifiedByConversions.UnionWith(lostAndFounds);
			// New and modified references grouped by source, minus those targeting virtual
			// objects; these are the references a create or update task carries.
			var targetsModified = newElements.OfType<IntermediateReference>().Concat(modifiedElements.OfType<IntermediateReference>()).Where(l => !virtualElements.Contains(l.Target)).ToLookup(l => l.Source);

			var sourcesModified = deletedElements.OfType<IntermediateReference>().Where(l => !virtualElements.Contains(l.Target)).ToLookup(l => l.Source);
			foreach (var element in newElements.OfType<IIntermediateObject>())
			{
				// Removed before the virtual check, so a created object never also gets a forced
				// update.
				identifiersModifiedByConversions.Remove(element.Identifier);
				if (virtualElements.Contains(element.Identifier))
				{
					continue;
				}
				// The owner is the first CONTAINS target in the new state, or null when that owner
				// is virtual.
				var newTarget = sourcesAfterDelete[element.Identifier].Where(l => l.GroupName == _GroupName.CONTAINS).Select(l => l.Target).FirstOrDefault();
				if (virtualElements.Contains(newTarget))
				{
					newTarget = null;
				}
				yield return new ElementWriteTask(TaskType.OrphanedElementCreated, element.Identifier, element.MetaInfo, element, targetsModified[element.Identifier].ToList(), newTarget);
			}

			var objectsBeforeDeleteById = elementsBeforeDelete.OfType<IIntermediateObject>().ToLookup(l => l.Identifier, l => l);
			// Objects that lost outgoing references but have no task yet join the modified set
			// before the update loop below reads it.
			foreach (var group in sourcesModified)
			{
				if (!identifiersCovered.Contains(group.Key))
				{
					modifiedElements.UnionWith(objectsAfterDeleteById[group.Key]);
				}
			}

			foreach (var element in modifiedElements.OfType<IIntermediateObject>())
			{
				if (virtualElements.Contains(element.Identifier))
				{
					continue;
				}
				var newTarget = sourcesAfterDelete[element.Identifier].Where(l => l.GroupName == _GroupName.CONTAINS).Select(l => l.Target).FirstOrDefault();
				if (virtualElements.Contains(newTarget))
				{
					newTarget = null;
				}
				// Update references are the new or changed outgoing ones, each removed one
				// re-added with an empty target, and current ones flagged UnmergeChildCascades.
				var references = targetsModified[element.Identifier].ToList();
				var allOldReferences = new HashSet<IntermediateReference>(sourcesBeforeDelete[element.Identifier]);
				var allCurrentReferences = new HashSet<IntermediateReference>(sourcesAfterDelete[element.Identifier]);
				allOldReferences.ExceptWith(allCurrentReferences);
				var referencesOld = new HashSet<IntermediateReference>(allOldReferences);
				// A removed reference flagged UnmergeParentCascades is not marked as removed when
				// a current reference of the same group exists.
				referencesOld.RemoveWhere(l => (l.Constraints & _Constraints.UnmergeParentCascades) != 0 && allCurrentReferences.Any(m => m.GroupName == l.GroupName));
				references.AddRange(referencesOld.Select(l => new IntermediateReference(l.Source, Identifier.Empty, l.GroupName)));
				references.AddRange(allCurrentReferences.Where(l => (l.Constraints & _Constraints.UnmergeChildCascades) != 0 && !references.Contains(l)));
				// The hook runs before the old-object check, so it also sees references of objects
				// skipped below.
				FixWriteTaskReferences(references, allCurrentReferences);
				var oldElement = objectsBeforeDeleteById[element.Identifier].SingleOrDefault();
				// An object with no old counterpart yields no update task.
				if (oldElement == null)
				{
					continue;
				}
				var oldTarget = sourcesBeforeDelete[oldElement.Identifier].Where(l => l.GroupName == _GroupName.CONTAINS).Select(l => l.Target).FirstOrDefault();
				// Only properties of the new bag that have no equal entry in the old bag are
				// passed on.
				var modifiedProperties = element.PropertyBag.Except(oldElement.PropertyBag);
				foreach (var updateTask in GetUpdateTasks(element, modifiedProperties, references, newTarget, allCurrentReferences, oldElement, allOldReferences, oldTarget))
				{
					yield return updateTask;
				}
			}
			foreach (var element in deletedElements.OfType<IIntermediateObject>())
			{
				// Objects created by conversion yield no delete task.
				if (element.MetaInfo.IsCreatedByConversion())
				{
					continue;
				}
				identifiersModifiedByConversions.Remove(element.Identifier);
				if (virtualElements.Contains(element.Identifier))
				{
					continue;
				}
				var oldTarget = sourcesBeforeDelete[element.Identifier].Where(l => l.GroupName == _GroupName.CONTAINS).Select(l => l.Target).FirstOrDefault();
				if (virtualElements.Contains(oldTarget))
				{
					oldTarget = null;
				}
				yield return new ElementWriteTask(TaskType.OrphanedElementDeleted, element.Identifier, element.MetaInfo, element, sourcesModified[element.Identifier].ToList(), oldTarget);
			}
			foreach (var forceUpdateId in identifiersModifiedByConversions)
			{
				// Each remaining id is looked up in the new state; an id without an object,
				// without Read or ReadWrite access or without a CONTAINS owner yields nothing.
				var element = elementsAfterDelete.OfType<IIntermediateObject>().FirstOrDefault(l => l.Identifier == forceUpdateId);
				if (element == null)
				{
					continue;
				}
				var kind = element.MetaInfo.GetInfoTag(_MetaInfoIds.AccessMode);
				if (kind != _MetaInfoIds.Read && kind != _MetaInfoIds.ReadWrite)
				{
					continue;
				}
				var reference = sourcesAfterDelete[forceUpdateId].FirstOrDefault(l => l.GroupName == _GroupName.CONTAINS);
				if (reference == null)
				{
					continue;
				}
				// The forced task carries only the owning CONTAINS reference and its target.
				yield return new ElementWriteTask(TaskType.ForceUpdate, forceUpdateId, element.MetaInfo, element, new[] { reference }, reference.Target);
			}
		}

		/// <param name="writeTaskReferences">The references.</param>
		/// <param name="currentStateReferences">The current state references.</param>
		protected virtual void FixWriteTaskReferences(List<IntermediateReference> writeTaskReferences, HashSet<IntermediateReference> currentStateReferences)
		{
		}

		/// <param name="updatedObject">The updated object.</param>
		/// <param name="modifiedProperties">The modified properties.</param>
		/// <param name="references">The references.</param>
		/// <param name="ownerOfUpdatedObject">The owner of updated object.</param>
		/// <param name="currentReferences">The current references.</param>
		/// <param name="oldObject">The old object.</param>
		/// <param name="oldReferences">The old references.</param>
		/// <param name="ownerOfOldObject">The owner of old object.</param>
		protected virtual IEnumerable<IWriteTask> GetUpdateTasks(IIntermediateObject updatedObject, IEnumerable<IntermediateProperty> modifiedProperties, List<IntermediateReference> references, Identifier ownerOfUpdatedObject, HashSet<IntermediateReference> currentReferences, IIntermediateObject oldObject, HashSet<IntermediateReference> oldReferences, Identifier ownerOfOldObject)
		{
			// By default one UpdateObject task per object, carrying the changed properties, the
			// assembled references and the new owner; overrides may yield more or none.
			yield return new PropertyWriteTask(TaskType.UpdateObject, updatedObject.Identifier, updatedObject.MetaInfo, modifiedProperties, references, ownerOfUpdatedObject);
		}

		/// <summary>
		/// Whether the element is checked before content compare identity
		/// </summary>
		/// <param name="element"></param>
		public virtual bool IsAlwaysWritten(IIntermediateObject element)
		{
			// When true, an object whose key is in both states is updated even if its elements are
			// equal; it is called with null for references.
			return false;
		}

		/// <param name="currentModel"></param>
		/// <param name="convertedElements"></param>
		protected virtual IEnumerable<IIntermediateElement> PostConversionCorrection(bool currentModel, IEnumerable<IIntermediateElement> convertedElements)
		{
			// The default leaves elements unchanged; the input is a parallel query and Prepare
			// copies the result into a set.
			return convertedElements;
		}

		/// <param name="newElementsCandidates">The new elements candidates.</param>
		/// <param name="deletedElementsCandidates">The deleted elements candidates.</param>
		protected abstract IEnumerable<IIntermediateObject> DetectIdenticalElements(List<KeyValuePair<string, IIntermediateElement>> newElementsCandidates, List<KeyValuePair<string, IIntermediateElement>> deletedElementsCandidates);
	}
}
