using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using System;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Facades
{
    /// <summary>
    /// Extends IFactory with view selection, integrity checking and saving. Facade creation goes
    /// through FacadeFactory.
    /// </summary>
    public interface IUniqueMintFactory : IFactory
    {
        /// <summary>
        /// Returns the current received or assumed <see cref="IModelView"/>.
        /// </summary>
        IModelView ModelView { get; }

        /// <summary>
        /// Returns a list of supported supplied <see cref="IModelView"/> instances.
        /// </summary>
        List<IModelView> Technologies { get; }

        /// <summary>
        /// Returns the <see cref="IIntermediateToFacade"/> used for the bi-directional crafting of facades
        /// and intermediate objects.
        /// </summary>
        IIntermediateToFacade FacadeFactory { get; }

        /// <summary>
        /// Returns the detected <see cref="ModelErrors"/> the domain-specific model in its current state suffers from.
        /// </summary>
        ModelErrors GetModelIntegrityViolations();

        /// <summary>
        /// Creates a new model object based on a MyUml type and optionally with a proposed guid and owner guid.
        /// </summary>
        IModelObject CreateNewModelObject(Type ofType, string proposedGuid = null, string ownerGuid = null);

        /// <summary>
        /// Saves with default behaviour. Use the overload below to pass explicit SaveOptions.
        /// </summary>
        void Save();

        /// <summary>
        /// Saves using the given options. GetModelIntegrityViolations reports problems in the
        /// model's current state, so it can be called before saving.
        /// </summary>
        void Save(SaveOptions options);
    }
}
