/*
 * Wraps an intermediate object as an extend relationship between use cases, mapping the extension
 * to the relationship's source and the extended case to its target. Extension locations are
 * resolved on every read, from the repository's outgoing "ExtensionLocation" references through
 * the owning factory.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Internal;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.UseCase;
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.UseCase
{
    /// <summary>
    /// Class IMyExtend.
    /// </summary>
    internal sealed class MyExtend : MyDirectedRelationship, IMyExtend
    {
        public MyExtend(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        /// <summary>
        /// Target (optional) element extended.
        /// </summary>
        public IMyUseCase ExtendedCase
        {
            get => Target as IMyUseCase;
            set => Target = value;
        }

        /// <summary>
        /// Source (mandatory) extension use case.
        /// </summary>
        public IMyUseCase Extension
        {
            get => Source as IMyUseCase;
            set => Source = value;
        }

        /// <summary>
        /// Target.
        /// </summary>
        public IEnumerable<IMyExtensionPoint> ExtensionLocations
        {
            get
            {
                // The reference targets are materialized into a list first, and each target
                // identifier is then looked up as a model object.
                var references = Repository.GetOutReferences(IntermediateObject.Identifier, "ExtensionLocation").Select(r => r.Target).ToList();
                ICollection<IMyExtensionPoint> result = new System.Collections.ObjectModel.Collection<IMyExtensionPoint>();

                foreach (var reference in references)
                {
                    // A target that is not found, or is not an extension point, is logged with a
                    // warning and skipped, so the result may hold fewer items than there are
                    // references.
                    if (!(OwningFactory.GetModelObjectByGuid(reference.Id) is IMyExtensionPoint extensionPoint))
                    {
                        Logger.Warn("Could not find reference {0} for GUID '{1}', MetaInfo: '{2}'",
                            "ExtensionLocation", reference, new MetaInfo());
                        continue;
                    }

                    result.Add(extensionPoint);
                }

                // A fresh collection is built on each call, so adding to or removing from it does
                // not change the stored references.
                return result;
            }
        }
    }
}
