/*
 * Presents a realization as a component realization by renaming its inherited ends: the
 * abstraction is the target and the realizing classifier is the source.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Components;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Components
{
    using ICommonalities;

    class MyComponentRealization : MyRealization, IMyComponentRealization
    {

        #region Constructors
        public MyComponentRealization(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyComponentRealization Members

        /// <summary>
        /// The as casts give null when the stored end is of another kind, while the setters write
        /// the inherited end directly.
        /// </summary>
        public IMyComponent Abstraction { get { return Target as IMyComponent; } set { Target = value; } }
        public IMyClassifier RealizingClassifier { get { return Source as IMyClassifier; } set { Source = value; } }
        #endregion

    }
}
