/*
 * Wraps an interaction use over the intermediate object. Single links (the referenced interaction,
 * return value, return value recipient and composite diagram) are read with
 * GetNullableSingleReference and written with AddReference under link names that differ from the
 * property names. Arguments and actual gates are read-only outgoing references, and owned diagrams
 * are filtered from OwnedElements. Whether a composite diagram exists combines a stored flag with
 * the presence of the diagram reference, and assigning the diagram rewrites that flag.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    internal class MyInteractionUse : MyInteractionFragment, IMyInteractionUse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyInteractionUse"/> class.
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="factory"></param>
        public MyInteractionUse(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Properties
        public IMyInteraction RefersTo
        {
            get { return this.GetNullableSingleReference<IMyInteraction>("RefersTo"); }
            set { this.AddReference("RefersTo", value); }
        }

        public IEnumerable<IMyArgument> Arguments
        {
            get { return this.GetOutReferences<IMyArgument>("InteractionUseArgument"); }
        }

        public IEnumerable<IMyGate> ActualGates
        {
            get { return this.GetOutReferences<IMyGate>("InteractionUseGates"); }
        }

        public IMyValueSpecification ReturnValue
        {
            get { return this.GetNullableSingleReference<IMyValueSpecification>("InteractionUseReturnvalue"); }
            set { this.AddReference("InteractionUseReturnvalue", value); }
        }

        public IMyProperty ReturnValueRecipient
        {
            get { return this.GetNullableSingleReference<IMyProperty>("InteractionUseReturnvalueRecpt"); }
            set { this.AddReference("InteractionUseReturnvalueRecpt", value); }
        }

        public IEnumerable<IMyDiagram> OwnedDiagrams
        {
            get
            {
                // OfType filters by runtime type, so owned elements that are not diagrams are
                // skipped. The query is lazy and runs again on each enumeration.
                return this.OwnedElements.OfType<IMyDiagram>();
            }
        }

        public bool HasCompositeDiagram
        {
            get 
            {
                // A present reference wins over the stored flag, so assigning false to
                // HasCompositeDiagram does not change the result while CompositeDiagram is set.
                if (this.CompositeDiagram != null) return true;

                var property = this.IntermediateObject.GetProperty("HasCompositeDiagram", "MyUmlExt");
                if (property.Value == null) return false;
                // bool.TryParse accepts "true" or "false" in any letter case. Any other text
                // leaves tmp false.
                bool.TryParse(property.Value, out var tmp);
                return tmp;
            }
            set
            {
                this.SetPropertyValue("HasCompositeDiagram", "MyUmlExt", value.ToInvariantString());
            }
        }

        public IMyDiagram CompositeDiagram
        {
            get { return this.GetNullableSingleReference<IMyDiagram>("CompositeDiagram"); }
            set
            {
                // Every assignment rewrites the flag so it follows the reference: a non-null
                // diagram writes true and null writes false.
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
