/*
 * Adapts a source model reader. Metadata, element counts, change notices, root and owned lookups
 * and incoming references pass straight to SourceRepository. Outgoing references and single-object
 * lookups are instead answered by filtering this converter's own GetElements result. A derived
 * converter must assign SourceRepository before any member runs, because each delegating member
 * dereferences it. Model errors from the source are merged with the converter's own errors, so
 * callers see both.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;

namespace CYRIVEL.DataAccess.UniqueMint.Converters
{
    public abstract class ConverterBase : ModelReaderBase
    {
        /// <summary>
        /// Reader that supplies the data being converted. If a derived class has not set it, every
        /// delegating member throws NullReferenceException.
        /// </summary>
        protected IModelReader SourceRepository;

        #region IModelReader

        /// <summary>
        /// Change notices are forwarded to the source reader only.
        /// </summary>
        public override void AdviseObjectChange(Identifier identifier)
        {
            SourceRepository.AdviseObjectChange(identifier);
        }

        /// <summary>
        /// The source's errors are the receiver of CombineWith, and this converter's own
        /// ModelErrors are passed as the argument.
        /// </summary>
        public override ModelErrors GetModelErrors()
        {
            return SourceRepository.GetModelErrors().CombineWith(ModelErrors);
        }

        #endregion IModelReader

        #region IIntermediateModel

        public override ModelMetadata Metadata => SourceRepository.Metadata;

        public override long ApproximateElementCount => SourceRepository.ApproximateElementCount;

        #region Get roots

        public override IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
        {
            return SourceRepository.GetRootIdentifiers(options);
        }

        public override IEnumerable<Identifier> GetRootIdentifiers()
        {
            return SourceRepository.GetRootIdentifiers();
        }

        #endregion Get roots

        #region Get owned

        public override IEnumerable<Identifier> GetOwned(Identifier ownerId)
        {
            return SourceRepository.GetOwned(ownerId);
        }

        #endregion

        #region Get references

        #region Incoming references

        /// <summary>
        /// Incoming references come from the source unchanged, unlike outgoing references, which
        /// are read from the converted elements.
        /// </summary>
        public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
        {
            return SourceRepository.GetInReferences(identifier);
        }

        public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
        {
            return SourceRepository.GetInReferences(identifier, groupName);
        }

        #endregion Incoming references

        #region Outgoing references

        /// <summary>
        /// Keeps only IntermediateReference items whose Source is the identifier. For example, if
        /// GetElements(a) yields object a, reference a→b and reference c→a, only a→b is returned.
        /// </summary>
        public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
        {
            return GetElements(identifier).OfType<IntermediateReference>().Where(xr => xr.Source == identifier);
        }

        /// <summary>
        /// Applies the same filter plus an ordinal, case-sensitive GroupName match. A null
        /// groupName matches only references whose GroupName is null.
        /// </summary>
        public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
        {
            return GetElements(identifier).OfType<IntermediateReference>().Where(xr => xr.Source == identifier && xr.GroupName == groupName);
        }

        #endregion Outgoing references

        #endregion references

        /// <summary>
        /// Returns the first IIntermediateObject among the elements whose Identifier equals the
        /// argument, or null when none matches.
        /// </summary>
        public override IIntermediateObject GetObject(Identifier identifier)
        {
            IEnumerable<IIntermediateElement> elements = GetElements(identifier);
            return elements.OfType<IIntermediateObject>().FirstOrDefault(o => o.Identifier == identifier);
        }

        #endregion IIntermediateModel
    }
}
