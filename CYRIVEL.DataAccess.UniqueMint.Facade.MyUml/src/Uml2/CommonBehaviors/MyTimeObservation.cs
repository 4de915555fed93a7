/*
 * Represents a time observation of a named element. It stores whether the first event is meant as
 * a boolean string property in the "MyUml" namespace, and the observed element as the single
 * "Event" reference.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
    internal class MyTimeObservation : MyObservation, IMyTimeObservation
    {
        #region Constructors

        public MyTimeObservation(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        #endregion

        #region Scalar & lookup properties

        public bool FirstEvent
        {
            set { SetPropertyValue("FirstEvent", "MyUml", value.ToInvariantString()); }

            // A null property value gives false. Any other text is parsed with bool.TryParse, so
            // "true" in any letter case gives true and anything else gives false.
            get
            {
                var p = IntermediateObject.GetProperty("FirstEvent", "MyUml");
                if (p.Value == null) return false;

                bool value;
                bool.TryParse(p.Value, out value);
                return value;
            }
        }

        /// <summary>
        /// Accepts any named element, not only events. The getter returns null when no "Event"
        /// reference exists.
        /// </summary>
        public IMyNamedElement Event
        {
            set { AddReference("Event", value); }

            get { return GetNullableSingleReference<IMyNamedElement>("Event"); }
        }

        #endregion
    }
}
