/*
 * Presents a state-machine transition as a connection between two named elements. Source and
 * Target hide the base connection's properties and are stored as "Source" and "Target" references.
 * The explicit IMyTransition members cast them to vertices. The guard, the effect flag and the
 * kind are text properties parsed on each read, with fixed defaults. Triggers are resolved by Guid
 * through the owning factory.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.StateMachines
{
    class MyTransition : ConnectionBase, IMyTransition
    {
        // constructor
        #region Constructor
        public MyTransition(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion



        /// <summary>
        /// `new` hides the ConnectionBase member. Code that holds this object as its base type
        /// reaches the base property, not this one.
        /// </summary>
        public new IMyNamedElement Source
        {
            get { return GetSingleReference<IMyNamedElement>("Source"); }
            set { AddReference("Source", value); }
        }


        /// <summary>
        /// Reads give null when the endpoint is not a vertex. Writes go through the IMyNamedElement
        /// property, so both views share one stored reference.
        /// </summary>
        IMyVertex IMyTransition.Target
        {
            get { return Target as IMyVertex; }
            set { Target = value; }
        }

        IMyVertex IMyTransition.Source
        {
            get { return Source as IMyVertex; }
            set { Source = value; }
        }

        public new IMyNamedElement Target 
        {
            get { return GetSingleReference<IMyNamedElement>("Target"); }
            set { AddReference("Target", value); }
        }

        #region IStateTransition Members

        public string GuardExpression
        {
            get 
            {
                // A missing value is returned as an empty string, so callers never get a null
                // guard.
                var guardExpressionValue = this.IntermediateObject.GetProperty("GuardExpression", "MyUmlExt");
                if (guardExpressionValue.Value == null)
                    return "";

                return guardExpressionValue.Value;     
            }
            set 
            {
                this.SetPropertyValue("GuardExpression", "MyUmlExt", value);
            }
        }


        public bool HasBehaviorAsEffect
        {
            get
            {
                var hasBehaviourAsEffectValue =
                    this.IntermediateObject.GetProperty("HasBehaviorAsEffect", "MyUmlExt");

                // Missing text gives false, and so does text that fails to parse, because TryParse
                // leaves result false.
                if (hasBehaviourAsEffectValue.Value == null)
                    return false;
                bool result;
                bool.TryParse(hasBehaviourAsEffectValue.Value, out result);
                return result;
            }
            set
            {
                this.SetPropertyValue("HasBehaviorAsEffect", "MyUmlExt", value.ToInvariantString());
            }
        }

        public IEnumerable<IMyTrigger> Triggers
        { 
            get
            {
                // The targets are copied into a list before lookup. A new collection is built on
                // each read, so changes to it are not stored.
                var triggerReferencesTitles = this.Repository.GetOutReferences(this.IntermediateObject.Identifier, "TriggerReference")
                    .Select(r => r.Target).ToList();

                ICollection<IMyTrigger> returnObject = new Collection<IMyTrigger>();

               foreach (var title in triggerReferencesTitles)
               {
                   // Each target Id is looked up through the factory. Targets that do not resolve
                   // to an IMyTrigger are skipped rather than failing the whole list.
                   var modelObject = this.OwningFactory.GetModelObjectByGuid(title.Id) as IMyTrigger;
                    if (modelObject != null)
                        returnObject.Add(modelObject);
               }

                return returnObject;                
            }
            
        }

        public IMyNamedElement Behavior
        {
            // The effect is stored under the reference name "EffectGuid", and the lookup returns
            // null when no effect is linked.
            get { return GetNullableSingleReference<IMyNamedElement>("EffectGuid"); }
            set { AddReference("EffectGuid", value); }
        }

        public TransitionKind Kind
        {
            get
            {
                // Unlike the other flags, the kind is read from the "MyUml" namespace, not
                // "MyUmlExt".
                var kindValue = this.IntermediateObject.GetProperty("Kind", "MyUml");
                if (kindValue.Value == null)
                    return TransitionKind.External;
                // The match ignores case through ToLower: "Local" gives Local, while a missing
                // value or any unknown text such as "entry" gives External.
                switch (kindValue.Value.ToLower())
                {
                    case "internal":
                        return TransitionKind.Internal;
                    case "local":
                        return TransitionKind.Local;
                    default:
                        return TransitionKind.External;
                } 
            }
            set { this.SetPropertyValue("Kind", "MyUml", value.ToInvariantString()); }
        }

        #endregion
    }
}
