using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
    /// <summary>
    /// Behavior adapter that finds its class and specification through the model.
    /// </summary>
    class MyBehavior : MyClass, IMyBehavior
    {
        #region Constructors

        /// <summary>
        /// Class is the nearest IMyClass ancestor, which may be further up than the direct owner.
        /// </summary>
        public MyBehavior(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyBehavior Members

        /// <summary>
        /// The ownedParameter association has been refined to be a specialization of 
        /// the inherited ownedMember association.
        /// Gets a list of owned parameter.
        /// </summary>
        /// <value>
        /// The owned parameters.
        /// </value>
        public System.Collections.Generic.IEnumerable<IMyParameter> OwnedParameters
        {
            // Computed on each read by an extension method rather than stored on this object.
            get { return this.GetOwnedParameters(); }
        }

        /// <summary>
        /// Gets the class that owns this behavior.
        /// </summary>
        /// <value>
        /// The class.
        /// </value>
        public IMyClass Class { get { return this.GetFirstAncestorOfType<IMyClass>(); } }

        /// <summary>
        /// The behavioral feature (e.g., an Operation) which is implemented by this Behavior.
        /// Gets the behavior specification.
        /// </summary>
        /// <value>
        /// The specification.
        /// </value>
        public IMyBehavioralFeature Specification { get { return GetNullableSingleReference<IMyBehavioralFeature>(MyUmlIntermediateRoles.BehaviorSpecification); } }

        #endregion
    }
}
