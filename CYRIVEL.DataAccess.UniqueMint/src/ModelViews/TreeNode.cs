/*
 * Tree node of a model view that tracks edits copy-on-write. The first edit copies the current
 * object and references, taken from a committed ModelEntry, into private new state; later edits
 * change that copy. MarkAsCommitted drops the copy, so reads fall back to the committed entry.
 * Every write of the change flag bumps the owning view's Version, and a node that turns modified
 * marks its parent, climbing until an ancestor that is already modified or the root.
 */
namespace CYRIVEL.DataAccess.UniqueMint.ModelViews
{
    using CYRIVEL.DataAccess.UniqueMint.Contracts;
    using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Immutable;

    /// <summary>
    /// A node in an <see cref="ITreeView"/>.
    /// </summary>
    public sealed class TreeNode
    {
        private readonly HashSet<TreeNode> _children;

        private IIntermediateObject _newObject;
        private HashSet<IntermediateReference> _newReferences;
        private readonly IModelView _view;
        private bool _hasModifications;

        public TreeNode(IModelView view)
        {
            _view = view;
            _children = new HashSet<TreeNode>();
        }

        public TreeNode(IModelView view, IObject entry)
        {
            _view = view;
            _children = new HashSet<TreeNode>();
            CorrespondingObject = entry;
        }

        public IObject CorrespondingObject { get; private set; }

        public IIntermediateObject NewObject
        {
            get => _newObject;
            set
            {
                // The copy is made first so that the references are taken from the state before
                // this edit.
                PrepareNewObjectModification();
                _newObject = value;
                HasModifications = true;
            }
        }

        public bool HasModifications
        {
            get => _hasModifications;

            private set
            {
                // Runs on every set, including resets to false, so any flag write changes the
                // view's Version. Example: adding a reference to a clean leaf whose parent and
                // grandparent are clean sets three flags and raises Version by three.
                _view.Version += 1;

                if (!_hasModifications && value)
                {
                    // Only a change from false to true propagates, which stops the climb at the
                    // first ancestor already marked.
                    Parent?.OnChildHasModifications();
                }

                _hasModifications = value;
            }
        }

        public IEnumerable<TreeNode> Children => _children;

        public TreeNode Parent { get; private set; }

        /// <summary>
        /// Null when there is no edit and the corresponding object is not a ModelEntry.
        /// </summary>
        public IIntermediateObject CurrentObject => NewObject ?? (CorrespondingObject as ModelEntry)?.Object;

        public IEnumerable<IntermediateReference> CurrentReferences =>
                    (IEnumerable<IntermediateReference>)_newReferences ??
                    ((CorrespondingObject as ModelEntry)?.References ?? new IntermediateReference[0]);

        public void RemoveReference(IntermediateReference reference)
        {
            PrepareNewObjectModification();

            if (_newReferences.Remove(reference))
            {
                HasModifications = true;
            }
        }

        public void AddReference(IntermediateReference reference)
        {
            PrepareNewObjectModification();

            if (_newReferences.Add(reference))
            {
                HasModifications = true;
            }
        }

        public void RemoveChild(TreeNode child)
        {
            if (_children.Remove(child))
            {
                HasModifications = true;
            }
        }

        public void AddChild(TreeNode child)
        {
            if (_children.Add(child))
            {
                HasModifications = true;
            }
        }

        /// <summary>
        /// Used when building the tree, so no flag or Version change happens; the child's Parent is
        /// set separately through SetParentNoModify.
        /// </summary>
        public void AddChildNoModify(TreeNode child)
        {
            _children.Add(child);
        }

        public void SetParent(TreeNode parent)
        {
            if (parent != Parent)
            {
                // Parent is assigned first so that the modification mark propagates to the new
                // parent rather than the old one.
                Parent = parent;
                OnChildHasModifications();
            }
        }

        public void SetParentNoModify(TreeNode parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// Marks the subtree as having modifications.
        /// This is done upon modification of a child and transitively up all parents.
        /// </summary>
        private void OnChildHasModifications()
        {
            HasModifications = true;
        }

        /// <summary>
        /// Marks the object, that is indicated by this tree node as being committed.
        /// The object (identifiable by the identifier of correspondingObject) must be
        /// added to the <see cref="IObjectCache"/> before.
        /// </summary>
        public void MarkAsCommitted(IObject correspondingObject)
        {
            // The caller passes the object already stored. Clearing the edit state makes
            // CurrentObject and CurrentReferences read from that object again.
            CorrespondingObject = correspondingObject;
            HasModifications = false;

            this._newObject = null;
            this._newReferences = null;
        }

        /// <summary>
        /// Prepares to modify the model entries by initializing the new objects and references.
        /// The current representation will be copied to the new representation.
        /// </summary>
        private void PrepareNewObjectModification()
        {
            // Copying happens only while no new object exists, so later edits keep working on the
            // same copy.
            if (_newObject == null)
            {
                this._newObject = CurrentObject;
                this._newReferences = new HashSet<IntermediateReference>(CurrentReferences);
            }
        }
    }
}
