using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Facades
{
    /// <summary>
    /// Converts in both directions between stored intermediate objects and the typed model facades.
    /// </summary>
    public interface IIntermediateToFacade
    {
        /// <summary>
        /// Builds the facade for a stored intermediate object using the factory that is passed in.
        /// </summary>
        IModelObject CreateFacadeObject(IIntermediateObject intermediateObject, IFactory factory);

        Type GetFacadeImplementationType(IModelObject modelObject);

        /// <summary>
        /// Works from the intermediate object alone, so the interface type is known before any
        /// facade exists.
        /// </summary>
        Type GetFacadeInterfaceType(IIntermediateObject intermediateObject);
        
        /// <summary>
        /// The reverse of CreateFacadeObject: it returns the intermediate object behind a facade.
        /// </summary>
        IIntermediateObject GetIntermediateObject(IModelObject modelObject);

        /// <summary>
        /// Transform to a default <see cref="MetaInfo"/> of a certain type from the Technology View Model. Note that a
        /// <see cref="InvalidCastException"/> can be result when the MyUml type T cannot be found as an element of
        /// the domain specific model.
        /// </summary>
        MetaInfo GetMetaInfoFromType<T>();

        /// <summary>
        /// Transform to a default <see cref="MetaInfo"/> of a certain type from the Technology View Model. Note that a
        /// <see cref="InvalidCastException"/> can be result when the MyUml type T cannot be found as an element of
        /// the domain specific model.
        /// </summary>
        MetaInfo GetMetaInfoFromType(Type type);

        /// <summary>
        /// Returns an intermediate object, so callers should use the result rather than assume the
        /// argument was changed in place.
        /// </summary>
        IIntermediateObject ProvideDefaultProperties(IIntermediateObject intermediateObject, Type myUmlType);
    }
}
