/*
 * Base for model readers: subclasses supply the abstract lookups of objects, elements, in and out
 * references, roots and owned children, and the base builds the rest on top of them. Root objects
 * come from mapping GetRootIdentifiers through GetObject, and an owner is found from the child's
 * outgoing ownership reference. Errors are gathered per identifier in one ModelErrors instance,
 * which the constructor creates and GetModelErrors exposes.
 */
#pragma warning disable CA1305 // Specify IFormatProvider
#pragma warning disable CA1031 // Do not catch general exception types
namespace CYRIVEL.DataAccess.UniqueMint.ModelReaders
{
    using CYRIVEL.DataAccess.UniqueMint.Contracts;
    using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
    using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
    using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;
    using CYRIVEL.DataAccess.UniqueMint.ObjectStore;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    public abstract class ModelReaderBase : IModelReader, IDisposable
    {
        /// <summary>
        /// Created once in the constructor and used by both AddError and GetModelErrors, so errors
        /// added through AddError show up in the object that GetModelErrors returns.
        /// </summary>
        protected readonly ModelErrors ModelErrors;
        
        #region Read Methods
        public abstract IIntermediateObject GetObject(Identifier identifier);

        public abstract IEnumerable<IIntermediateElement> GetElements(Identifier identifier);

        public abstract IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier);

        public abstract IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName);

        public abstract IEnumerable<IntermediateReference> GetInReferences(Identifier identifier);

        public abstract IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName);

        public abstract IEnumerable<Identifier> GetRootIdentifiers();
        public abstract IEnumerable<Identifier> GetOwned(Identifier ownerId);
        #endregion

        #region Infrastructure Methods

        protected ModelReaderBase()
        {
            ModelErrors = new ModelErrors();
        }

        /// <summary>
        /// Adds an <see cref="ErrorInfo" /> for a given <paramref name="identifier"/>.
        /// </summary>
        public void AddError(Identifier identifier, IErrorInfo errorInfo)
        {
            this.ModelErrors.Add(identifier, errorInfo);
        }

        #endregion

        #region IModelReader Members
        public virtual ModelErrors GetModelErrors()
        {
            return this.ModelErrors;
        }

        /// <summary>
        /// The base ignores options; a reader that honours them must override this overload.
        /// </summary>
        public virtual IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
        {
            return GetRootIdentifiers();
        }

        public virtual IEnumerable<IIntermediateObject> GetRootObjects()
        {
            // Deferred: GetObject runs for each identifier only as the result is enumerated.
            return GetRootIdentifiers().Select(GetObject);
        }

        public virtual void AdviseObjectChange(Identifier identifier)
        {
        }

        public virtual Identifier GetOwner(Identifier child)
        {
            // Expects at most one ownership reference per child, since SingleOrDefault throws if
            // there are several. A null child is looked up as Identifier.Empty. The ownership edge
            // points from child to owner, so the owner is its target.
            var r = GetOutReferences(child ?? Identifier.Empty, Contracts.Metadata.OwnershipReference).SingleOrDefault();
            return r?.Target;
        }

        public ICollection<IModelView> Profiles { get; set; }
        public virtual ModelMetadata Metadata => null;

        public virtual long ApproximateElementCount => -1;

        public virtual void Dispose()
        {
        }
        #endregion
    }
}
