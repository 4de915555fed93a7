/*
 * Exposes an association relationship over an intermediate model object. Its ends are the owned
 * properties, put in a fixed order by querying the repository. Its template parameter
 * substitutions are the owned substitution elements. Its bound element and template signature are
 * both resolved through the single "Source" and "Target" references.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyAssociation : MyRelationship, IMyAssociation
    {
        #region Constructors

        public MyAssociation(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        #endregion

        #region IMyAssociation implementation

        /// <summary>
        /// Ends with no "TargetConnectorEndOwner" out-reference sort first, because false orders
        /// before true. Ties are broken by ordinal Guid order. Example: end A has that reference
        /// and end B does not, so the order is B, A.
        /// </summary>
        IEnumerable<IMyProperty> IMyAssociation.OwnedEnds
            => OwnedElementsUnordered.OfType<IMyProperty>().OrderBy(
                    o => Repository.GetOutReferences(o.Guid, "TargetConnectorEndOwner").Any()
                )
                .ThenBy(o => o.Guid, System.StringComparer.Ordinal);

        public IEnumerable<IMyTemplateParameterSubstitution> ParameterSubstitutions
            => OwnedElements.OfType<IMyTemplateParameterSubstitution>();

        /// <summary>
        /// The setter writes only the "Source" reference. The getter returns Source if it is a
        /// classifier, otherwise Target if that is one, otherwise null.
        /// </summary>
        public IMyClassifier BoundElement
        {
            set { AddReference("Source", value); }
            get
            {
                return GetNullableSingleReference<IMyNamedElement>("Source") as IMyClassifier
                    ?? GetNullableSingleReference<IMyNamedElement>("Target") as IMyClassifier;
            }
        }

        /// <summary>
        /// The getter checks the opposite order from BoundElement: it uses Target's signature
        /// first, then Source's, and returns null when neither reference is a classifier.
        /// </summary>
        public IMyTemplateSignature TemplateSignature
        {
            set { throw new System.NotSupportedException(); }
            get
            {
                var relatedElement = GetNullableSingleReference<IMyNamedElement>("Target") as IMyClassifier;
                if (relatedElement != null)
                    return relatedElement.TemplateSignature;

                var source = GetNullableSingleReference<IMyNamedElement>("Source") as IMyClassifier;
                if (null != source)
                    return source.TemplateSignature;

                return null;
            }
        }

        #endregion
    }
}
