/*
 * Wraps another IModelView and exposes only the parts of the model that lie under a set of root
 * identifiers. The constructor reduces the given roots to the topmost ones and stores them as
 * Filter. Read calls such as GetObject, GetElements, the reference queries and GetOwned check each
 * identifier by walking its ascendents against Filter. Those answers are cached and thrown away
 * whenever the wrapped view's Version changes. Write, copy, sync and revision calls are forwarded
 * to the wrapped view without any filtering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;
using CYRIVEL.DataAccess.UniqueMint.Extensions;

namespace CYRIVEL.DataAccess.UniqueMint.ModelViews
{
	public class FilteredView : IModelView
	{
		#region Construction //

		/// <summary>
		/// Roots that have another given root among their ascendents are dropped, because the
		/// higher root already covers them. For example, roots {A, B} where A is an ascendent of B
		/// leave Filter = {A}. Duplicates collapse in the HashSet. Removals are collected in
		/// removalList and applied after the loop, because changing a HashSet while enumerating it
		/// throws.
		/// </summary>
		public FilteredView(IModelView modelView, IEnumerable<Identifier> rootElements)
		{
			_modelView = modelView;
			// Identifiers already resolved as inside or outside the filter; the results are valid
			// only for _lastCachedVersion.
			_availableElementsCache = new HashSet<Identifier>();
			_unavailableElementsCache = new HashSet<Identifier>();

			HashSet<Identifier> removalList = new HashSet<Identifier>();
			HashSet<Identifier> finalRoots = new HashSet<Identifier>(rootElements);

			foreach (Identifier rootId in finalRoots)
			{
				IIntermediateObject intrObj = _modelView.GetObject(rootId);
				if (!(rootId is null))
				{
					if (rootId.GetAscendents(_modelView).Any(x => finalRoots.Contains(x)))
					{
						removalList.Add(rootId);
					}
				}
			}
			finalRoots.ExceptWith(removalList);
			Filter = finalRoots;
		}

		#endregion //

		#region Constants //


		#endregion //


		#region Fields //

		private IModelView _modelView;

		private HashSet<Identifier> _availableElementsCache;
		private HashSet<Identifier> _unavailableElementsCache;

		/// <summary>
		/// Starts at Int64.MinValue, so the first lookup finds a mismatch and records the wrapped
		/// view's Version, unless that Version is itself Int64.MinValue.
		/// </summary>
		private long _lastCachedVersion = Int64.MinValue;

		#endregion //


		#region Properties //
		public ObjectId CurrentRevision => _modelView.CurrentRevision;
		/// <summary>
		/// Setting Version changes the wrapped view's Version, which makes the next availability
		/// check clear both caches.
		/// </summary>
		public long Version 
		{ 
			get => _modelView.Version;
			set => _modelView.Version = value;
		}

		/// <summary>
		/// Holds only the topmost roots. GetRootIdentifiers returns it as the root set, and
		/// GetOwner hides the owners of its members.
		/// </summary>
		private HashSet<Identifier> Filter { get; }

		#endregion //


		#region Methods //

		/// <summary>
		/// Walks the identifier and its ascendents until one is in Filter. Every identifier visited
		/// on the way is cached with the same answer, because each of them lies on that same chain.
		/// For example, if the walk visits C, then B, then A and only A is in Filter, all three are
		/// cached as available, so a later check of B returns at once.
		/// </summary>
		private bool isIdentifierAvailable(Identifier identifier)
		{
			// Ownership may differ after a version change, so all cached answers are discarded
			// before any lookup.
			if (_lastCachedVersion != Version)
			{
				_availableElementsCache.Clear();
				_unavailableElementsCache.Clear();

				_lastCachedVersion = Version;
			}

			if (_availableElementsCache.Contains(identifier))
			{
				return true;
			}

			if (_unavailableElementsCache.Contains(identifier))
			{
				return false;
			}

			var checkedElements = new List<Identifier>();
			foreach (var currentOrAscendentId in identifier.GetAscendentsAndSelf(_modelView))
			{
				checkedElements.Add(currentOrAscendentId);
				if (Filter.Contains(currentOrAscendentId))
				{
					foreach (var checkedElement in checkedElements)
					{
						_availableElementsCache.Add(checkedElement);
					}
					return true;
				}
			}
			foreach (var checkedElement in checkedElements)
			{
				_unavailableElementsCache.Add(checkedElement);
			}
			return false;
		}

		/// <summary>
		/// Returns null for identifiers outside the filtered subtrees, just as it would for an
		/// object that does not exist.
		/// </summary>
		public IIntermediateObject? GetObject(Identifier identifier)
		{
			if (isIdentifierAvailable(identifier))
			{
				return _modelView.GetObject(identifier);
			}
			else
			{
				return null;
			}
		}

		public IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
		{
			IEnumerable<IIntermediateElement> retVal = _modelView.GetElements(identifier);
			return retVal.Where(isIdentifierAvailable);
		}

		/// <summary>
		/// An object passes when its own identifier does. A reference passes only when both its
		/// source and its target do. Any other element kind is excluded.
		/// </summary>
		private bool isIdentifierAvailable(IIntermediateElement element)
		{
			// test for object
			if (element is IIntermediateObject intermediateObject)
			{
				return isIdentifierAvailable(intermediateObject.Identifier);
			}

			// test for reference
			if (element is IntermediateReference reference)
			{
				if (isIdentifierAvailable(reference.Source))
				{
					return isIdentifierAvailable(reference.Target);
				}
				return false;
			}

			// neither
			return false; 
		}

		/// <summary>
		/// References are kept only when both ends lie inside the filter. The numbered helpers used
		/// by the other reference queries apply the same test.
		/// </summary>
		public IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
		{
			return _modelView.GetOutReferences(identifier)
				.Where(isIdentifierAvailable);
		}

		private bool isIdentifierAvailable(IntermediateReference reference)
		{
			return isIdentifierAvailable(reference.Source)
				&& isIdentifierAvailable(reference.Target);
		}

		public IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
		{
			return _modelView.GetOutReferences(identifier, groupName)
				.Where(isIdentifierAvailable1);
		}
		private bool isIdentifierAvailable1(IntermediateReference reference)
		{
			return isIdentifierAvailable(reference.Source)
				&& isIdentifierAvailable(reference.Target);
		}

		public IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
		{
			return _modelView.GetInReferences(identifier)
				.Where(isIdentifierAvailable2);
		}
		private bool isIdentifierAvailable2(IntermediateReference reference)
		{
			return isIdentifierAvailable(reference.Source)
				&& isIdentifierAvailable(reference.Target);
		}

		public IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
		{
			return _modelView.GetInReferences(identifier, groupName)
				.Where(isIdentifierAvailable3);
		}
		private bool isIdentifierAvailable3(IntermediateReference reference)
		{
			return isIdentifierAvailable(reference.Source)
				&& isIdentifierAvailable(reference.Target);
		}

		/// <summary>
		/// The options are ignored; the roots are always the Filter set, not the wrapped view's
		/// roots.
		/// </summary>
		public IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
		{
			return Filter;
		}

		public IEnumerable<Identifier> GetRootIdentifiers()
		{
			return Filter;
		}

		/// <summary>
		/// Every Filter member passes its own availability check, so each root is looked up in the
		/// wrapped view.
		/// </summary>
		public IEnumerable<IIntermediateObject> GetRootObjects()
		{
			return GetRootIdentifiers().Select(GetObject);
		}

		public void AdviseObjectChange(Identifier identifier)
		{
			_modelView.AdviseObjectChange(identifier);
		}

		public ModelErrors GetModelErrors()
		{
			return _modelView.GetModelErrors();
		}

		public IEnumerable<Identifier> GetOwned(Identifier ownerId)
		{
			return _modelView.GetOwned(ownerId)
				.Where(isIdentifierAvailable);
		}

		/// <summary>
		/// Filter roots report no owner, so the view appears to begin at them. Identifiers outside
		/// the filter also get null.
		/// </summary>
		public Identifier? GetOwner(Identifier child)
		{
			if (Filter.Contains(child))
			{
				return null;
			}

			if (isIdentifierAvailable(child))
			{
				return _modelView.GetOwner(child);
			}

			return null;
		}

		/// <summary>
		/// Stored on this view itself and not forwarded to the wrapped view.
		/// </summary>
		public ICollection<IModelView> Profiles { get; set; }

		public ModelMetadata Metadata => _modelView.Metadata;

		public void SwitchToRevision(ObjectId modelRevision)
		{
			_modelView.SwitchToRevision(modelRevision);
		}

		public void AddObject(IIntermediateObject intermediateObject)
		{
			_modelView.AddObject(intermediateObject);
		}

		public void AddReference(Identifier source, string groupName, Identifier target)
		{
			_modelView.AddReference(source, groupName, target);
		}

		public HashSet<Identifier> DeleteObject(Identifier identifier)
		{
			return _modelView.DeleteObject(identifier);
		}

		public void DeleteReference(Identifier source, string groupName, Identifier target)
		{
			_modelView.DeleteReference(source, groupName, target);
		}

		public void DeleteReferences(Identifier source, string groupName)
		{
			_modelView.DeleteReferences(source, groupName);
		}

		public void SetOwner(Identifier child, Identifier owner)
		{
			_modelView.SetOwner(child, owner);
		}

		public IIntermediateObject CreateNewObject(MetaInfo metaInfo, Identifier identifier)
		{
			return _modelView.CreateNewObject(metaInfo, identifier);
		}

		public IDictionary<Identifier, Identifier> CopyObjects(Identifier targetIdentifier, params Identifier[] identifiers)
		{
			throw new NotImplementedException();
		}

		public void Save(SaveOptions saveOptions)
		{
			throw new NotImplementedException();
		}

		public void Save()
		{
			throw new NotImplementedException();
		}

		public void Save(IWriteAdapter writeAdapter)
		{
			throw new NotImplementedException();
		}

		public void Save(IWriteAdapter writeAdapter, SaveOptions options)
		{
			throw new NotImplementedException();
		}

		public ObjectId GetOid(Identifier identifier)
		{
			return _modelView.GetOid(identifier);
		}

		public HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> except, Identifier targetOwner, bool ignoreDependencies = false)
		{
			return _modelView.CopyTo(targetView, identifiers, except, targetOwner, ignoreDependencies);
		}
		public HashSet<Identifier> CopyToAdditive(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> except, Identifier? targetOwner, bool ignoreDependencies = false)
		{
			return _modelView.CopyToAdditive(targetView, identifiers, except, targetOwner, ignoreDependencies);
		}
		public HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
		{
			return _modelView.CopyTo(targetView, identifiers, targetOwner);
		}
		public void SyncTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
		{
			_modelView.SyncTo(targetView, identifiers, targetOwner);
		}
		/// <summary>
		/// Always reports -1 and does not forward the wrapped view's count.
		/// </summary>
		public long ApproximateElementCount => -1;

		#endregion //
	}
}
