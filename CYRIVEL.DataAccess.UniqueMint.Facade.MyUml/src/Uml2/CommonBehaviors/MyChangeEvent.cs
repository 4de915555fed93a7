/*
 * Presents an intermediate object as a UML change event with a monitored property, kept as a
 * reference under the EventProperty role, and a change expression kept as a string property in the
 * MyUml scope.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
    class MyChangeEvent : MyEvent, IMyChangeEvent
    {

        #region Constructors
        public MyChangeEvent(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyChangeEvent Members

                public IMyProperty MonitoredProperty
        {
            get { return GetNullableSingleReference<IMyProperty>(MyUmlIntermediateRoles.EventProperty); }
            set { AddReference(MyUmlIntermediateRoles.EventProperty, value); }
        }

        public string ChangeExpression
        {
            // The value is passed through as GetPropertyValue returns it, with no ?? fallback to
            // an empty string like the one MyDuration.Expression applies.
            get { return IntermediateObject.GetPropertyValue(MyUmlIntermediateRoles.ChangeExpression, "MyUml", null); }
            set { SetPropertyValue(MyUmlIntermediateRoles.ChangeExpression, "MyUml", value); }
        }
        #endregion
    }
}
