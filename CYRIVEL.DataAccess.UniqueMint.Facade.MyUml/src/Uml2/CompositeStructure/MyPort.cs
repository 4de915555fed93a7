using System;
using System.Collections.Generic;
using System.Linq;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CompositeStructure
{
    /// <summary>
    /// Port adapter whose provided and required interfaces are derived from its owned elements.
    /// </summary>
    class MyPort : MyProperty, IMyPort
    {
        #region Constructors
        public MyPort(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyPort Members

        /// <summary>
        /// If true, the direction of the port is reversed.
        /// </summary>
        public bool IsConjugated
        {
            get
            {
                // A missing value reads as false.
                var prop = IntermediateObject.GetProperty("IsConjugated", "MyUml");
                if (prop.Value == null)
                    return false;

                bool value;
                // An unparseable stored value leaves value false, so the getter never throws on
                // bad text.
                bool.TryParse(prop.Value, out value);
                return value;
            }
            // Stored as invariant text so the read side parses it the same way in any culture.
            set { SetPropertyValue("IsConjugated", "MyUml", value.ToInvariantString()); }
        }

        /// <summary>
        /// Gets the collection of provided interfaces if this port which are
        /// inferred from the type of the port. If the type is an Interface, then
        /// the provided interface is the type. If the type is a Collaboration then 
        /// the provided interfaces are all Interfaces that are provided by all owned 
        /// Classifiers that have Properties typed with the Collaboration. If the Port
        /// is typed by a Class, then the provided Interfaces are the Class’s provided
        /// Interfaces.
        /// </summary>
        public IEnumerable<IMyInterface> ProvidedInterfaces
        {
            // Every owned element is cast to IMyNamedElementExt, so an owned element without that
            // interface throws during enumeration.
            get { return OwnedElements.Where(x => ((IMyNamedElementExt)x).UmlType == AllUmlTypes.MyInterface).OfType<IMyTypedElement>().Select(y => y.Type).OfType<IMyInterface>(); }
        }

        /// <summary>
        /// Gets the required interfaces from the type of the port.
        /// </summary>
        public IEnumerable<IMyInterface> RequiredInterfaces
        {
            // Same shape as ProvidedInterfaces but selects interface-use elements; owned elements
            // whose Type is not an interface are dropped.
            get { return OwnedElements.Where(x => ((IMyNamedElementExt)x).UmlType == AllUmlTypes.MyInterfaceUse).OfType<IMyTypedElement>().Select(y => y.Type).OfType<IMyInterface>(); }
        }

        public IMyPort RedefinedPort
        {
            // Null when no redefined port is stored.
            get { return GetNullableSingleReference<IMyPort>(MyUmlIntermediateRoles.RedefinedPort); }
            set { AddReference(MyUmlIntermediateRoles.RedefinedPort, value); }
        }
        #endregion
    }
}
