/*
 * Presents an intermediate object as a UML argument, storing its value specification and parameter
 * as role-based references through base-class helpers; its name is never stored but taken from the
 * value specification.
 */
using System;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
    class MyArgument : MyNamedElement, IMyArgument
    {
        #region Constructors
        public MyArgument(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyArgument Members

        public IMyValueSpecification ValueSpecification
        {
            get { return GetSingleReference<IMyValueSpecification>(MyUmlIntermediateRoles.ValueSpecification); }
            set { AddReference(MyUmlIntermediateRoles.ValueSpecification, value); }
        }

        /// <summary>
        /// Name is derived: the cast throws if the value specification is not an IMyNamedElement,
        /// ?. gives null when there is none, and setting always throws.
        /// </summary>
        public override string Name { get { return ((IMyNamedElement)ValueSpecification)?.Name; } set { throw new NotImplementedException("Can't set the name of this special object"); } }

        public IMyParameter Parameter { get { return GetNullableSingleReference<IMyParameter>(MyUmlIntermediateRoles.ParameterReference); } set { AddReference(MyUmlIntermediateRoles.ParameterReference, value); } }
        #endregion
    }
}
