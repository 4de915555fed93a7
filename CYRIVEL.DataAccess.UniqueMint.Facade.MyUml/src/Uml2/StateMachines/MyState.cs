/*
 * Presents a state-machine state over the intermediate object. Entry, exit and do behaviors and
 * operations are read from named references. Nested vertices, states, pseudostates and regions
 * come from the shared ElementsQueries, the same queries MyStateMachine uses. HasCompositeDiagram
 * and CompositeDiagram are kept in step: setting the diagram also writes the flag, and the flag's
 * getter prefers a linked diagram over the stored text.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.StateMachines
{
    class MyState : MyVertex, IMyState
    {
        // constructor
        #region Constructor
        public MyState(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion
        // public properties

        #region IState - IMyBehavior interface implementation

        public IMyBehavior Entry
        {
            // Returns null when no "StateEntry" reference exists, since the nullable lookup is
            // used.
            get { return GetNullableSingleReference<IMyBehavior>("StateEntry"); }
        }

        public IMyBehavior Exit
        {
            get { return GetNullableSingleReference<IMyBehavior>("StateExit"); }
        }

        public IMyBehavior DoActivity
        {
            get { return GetNullableSingleReference<IMyBehavior>("StateDo"); }
        }

        public IMyStateMachine SubMachine
        {
            get 
            {
                return null;
            }
            set 
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// The same "StateEntry" reference name also backs Entry. Here its outgoing targets are
        /// read as a list of operations rather than as one behavior.
        /// </summary>
        public System.Collections.Generic.IEnumerable<CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyOperation> EntryOperations
        {
            get { return GetOutReferences<CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyOperation>("StateEntry"); }
        }

        public System.Collections.Generic.IEnumerable<CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyOperation> ExitOperations
        {
            get { return GetOutReferences<CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyOperation>("StateExit"); }
        }

        public System.Collections.Generic.IEnumerable<CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyOperation> DoOperations
        {
            get { return GetOutReferences<CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyOperation>("StateDo"); }
        }
        #endregion

        #region IMyState interface implementation
        /// <summary>
        /// The classifier is stored under the reference name "Type". The setter adds that reference
        /// through AddReference.
        /// </summary>
        public IMyNamedElement Classifier
        {
            get { return GetNullableSingleReference<IMyNamedElement>("Type"); }
            set { AddReference("Type", value); }
        }

        /// <summary>
        /// The query runs again on every read, so the result reflects the current model.
        /// </summary>
        public IEnumerable<IMyVertex> SubVertexes 
        {
            get
            {
                var q = ElementsQueries.GetOwnedVertexes(this);
                return q;
            } 
        }

        public IEnumerable<IMyState> SubStates 
        {
            get 
            {
                var q = ElementsQueries.GetSubStates(this);
                return q;
            } 
        }

        public IEnumerable<IMyPseudostate> SubPseudoStates 
        {
            get
            {
                var q = ElementsQueries.GetSubPseudoStates(this);
                return q;
            } 
        }

        public IEnumerable<IMyRegion> SubRegions 
        {
            get
            {
                var q = ElementsQueries.GetSubRegions(this);
                return q;
            } 
        }
        #endregion

        #region IDiagramOwner Members

        public IEnumerable<IMyDiagram> OwnedDiagrams
        {
            // Only directly owned diagrams are listed, picked by type from OwnedElements.
            get { return this.OwnedElements.OfType<IMyDiagram>(); }
        }

        #endregion

        #region IMyStateExt Members

        public bool HasCompositeDiagram
        {
            // A linked diagram always counts as true. Otherwise the stored "MyUmlExt" text
            // decides: a missing property gives false.
            get
            {
                if (this.CompositeDiagram != null)
                    return true;

                var hasCompositeDiagramValue = this.IntermediateObject.GetProperty("HasCompositeDiagram", "MyUmlExt");

                if (hasCompositeDiagramValue == null)
                    return false;

                bool result;
                // When parsing fails, TryParse leaves result false. For example "True" gives true,
                // while "yes" or "1" gives false.
                bool.TryParse(hasCompositeDiagramValue.Value, out result);
                return result;
            }
            set 
            {
                // The value is written with ToInvariantString, so it can be read back the same way
                // on any culture.
                this.SetPropertyValue("HasCompositeDiagram", "MyUmlExt", value.ToInvariantString());
            }
        }


        public CYRIVEL.DataModels.MyUml.DiagramInterchange.IMyDiagram CompositeDiagram
        {
            get
            { 
                return GetNullableSingleReference<CYRIVEL.DataModels.MyUml.DiagramInterchange.IMyDiagram>("CompositeDiagram");
            }
            // The reference is written first and the flag second. A non-null diagram sets the flag
            // to true and null sets it to false, so the stored flag matches the last assignment.
            set
            {
                this.AddReference("CompositeDiagram", value);
                if (value != null)
                    this.HasCompositeDiagram = true;
                else
                    this.HasCompositeDiagram = false;
            }
        }
        #endregion
    }
}
