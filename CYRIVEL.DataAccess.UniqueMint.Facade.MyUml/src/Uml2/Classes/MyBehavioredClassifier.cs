/*
 * Adds behavior-related members to a classifier. The classifier behavior is one named reference.
 * Owned behaviors come from ElementsQueries. Owned triggers come from ElementsQueries after this
 * element is looked up through the factory by Guid.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyBehavioredClassifier : MyClassifier, IMyBehavioredClassifier
    {
        #region Constructors

        public MyBehavioredClassifier(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
                : base(intermediateObject, factory)
        {
        }

        #endregion

        #region IMyBehavioredClassifier implementation

        public IMyBehavior ClassifierBehavior
        {
            set { AddReference("ClassifierBehavior", value); }

            get { return GetNullableSingleReference<IMyBehavior>("ClassifierBehavior"); }
        }

        /// <summary>
        /// The factory result for this Guid is cast with "as", so the query receives null if that
        /// object is not a named element.
        /// </summary>
        public IEnumerable<IMyTrigger> OwnedTriggers
            => ElementsQueries.GetOwnedTriggers(OwningFactory.GetModelObjectByGuid(Guid) as IMyNamedElement);

        public IEnumerable<IMyBehavior> OwnedBehaviors
            => ElementsQueries.GetOwnedBehaviors(this);

        #endregion
    }
}
