/*
 * Presents an intermediate object as a UML duration: a named element with a type reference, a
 * read-only sequence of observations taken from outgoing references, and a textual expression
 * stored as a MyUml-scoped property.
 */
using System;
using System.Collections.Generic;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
    class MyDuration : MyNamedElement, IMyDuration
    {
        #region Constructors
        public MyDuration(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyDuration Members

        public IMyNamedElement Type
        {
            get { return GetNullableSingleReference<IMyNamedElement>(MyUmlIntermediateRoles.Type); }
            set { AddReference(MyUmlIntermediateRoles.Type, value); }
        }

        /// <summary>
        /// DurationObservation references 0..* NamedElements, which are defined by their Expression.
        /// </summary>
        public IEnumerable<IMyObservation> Observations
        {
            // Observations are looked up by the literal role name "Observation" rather than a
            // MyUmlIntermediateRoles constant.
            get { return GetOutReferences<IMyObservation>("Observation"); }
            // ReSharper disable once ValueParameterNotUsed
            private set { }
        }

        /// <summary>
        /// A null stored value is read back as an empty string, so an unset expression returns ""
        /// rather than null.
        /// </summary>
        public string Expression { get { return IntermediateObject.GetProperty("Expression", "MyUml").Value ?? ""; } set { SetPropertyValue("Expression", "MyUml", value); } }
        #endregion
    }
}
