/*
 * Presents an intermediate object as a UML component, a class that also exposes classifiers
 * reached through its outgoing references.
 */
using System;
using System.Collections.Generic;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Components;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Components
{
    class MyComponent : MyClass, IMyComponent
    {
        #region Constructors
        public MyComponent(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyComponent Members

        /// <summary>
        /// Classifiers come from outgoing references under the Type role, the same role that
        /// MyDuration and MyCollaborationUse use for their single type.
        /// </summary>
        public IEnumerable<IMyClassifier> Classifiers { get { return GetOutReferences<IMyClassifier>(MyUmlIntermediateRoles.Type); } }
        #endregion
    }
}
