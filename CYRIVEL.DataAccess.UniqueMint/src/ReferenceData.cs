/*
 * Provides one shared, in-memory model injection holding a single root intermediate object for
 * reference data. The private constructor builds that root once with IntermediateObjectBuilder,
 * giving it fixed meta info tags and properties. It then stores the result both as the only
 * element and as the root. Elements, Root, GetRoot and Identifiers all read from that one object,
 * so no other setup or call order is needed. The string properties supply fixed reference group
 * names that converters use to link elements, stereotypes and the root.
 */
using JetBrains.Annotations;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.MyUml.Uml2;
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint
{
    /// <summary>
    /// Some special elements in a model must not be exported. This class defines which elements at this are.
    /// </summary>
    [UsedImplicitly]
    public sealed class ReferenceData : IModelInjection
    {
        /// <summary>
        /// Singleton access to <see cref="ReferenceData"/>
        /// </summary>
        public static ReferenceData Instance { get; } = new ReferenceData();
        /// <summary>
        /// Elements hands out this list itself rather than a copy, and the constructor adds only
        /// the root to it.
        /// </summary>
        private readonly List<IIntermediateElement> _referenceData;
        private readonly IIntermediateObject _referenceDataRoot;
        /// <summary>
        /// Holds the identifier of every IIntermediateObject in the element list; it is filled once
        /// in the constructor, so it holds the root's identifier.
        /// </summary>
        public HashSet<Identifier> Identifiers { get; }
        /// <inheritdoc />
        public ICollection<IIntermediateElement> Elements => _referenceData;

        /// <inheritdoc />
        public Identifier Root => _referenceDataRoot.Identifier;

        /// <summary>
        /// Reference groups with which the converters link elements, stereotypes and the root.
        /// </summary>
        public string NameAsElementOwnership => ReferenceConstant.OWNER;
        public string Stereotypes => ReferenceConstant.STEREOTYPE_APPLICATION;
        public string StereotypeApplicationSource => ReferenceConstant.PRIMARY_STEREOTYPE;
        /// <summary>
        /// These names come from nameof, so each property returns its own name, e.g. AssignedTo
        /// returns "AssignedTo"; renaming a property changes the group string.
        /// </summary>
        public string AssignedTo => nameof(AssignedTo);
        public string ReflectsUml => nameof(ReflectsUml);
        public string AssociationEnd => nameof(AssociationEnd);
        public string UmlSourceInformationFlow => nameof(UmlSourceInformationFlow);
        public string UmlTargetInformationFlow => nameof(UmlTargetInformationFlow);
        public string UmlConnectorSource => nameof(UmlConnectorSource);
        public string UmlConnectorTarget => nameof(UmlConnectorTarget);

        /// <inheritdoc />
        public IIntermediateObject GetRoot(AllUmlTypes umlType)
        {
            // Returns the same root for every umlType, because only one reference data object
            // exists.
            return _referenceDataRoot;
        }

        /// <summary>
        /// Private, so the static Instance property is the only way to reach a ReferenceData.
        /// </summary>
        private ReferenceData()
        {
            _referenceData = new List<IIntermediateElement>( );

            var root = new IntermediateObjectBuilder( (Identifier)"Reference Data" );
            // The meta info marks the root as internal in origin and sets "-1" for its meta,
            // parent, owner and workspace entries.
            root.MetaInfo.AddOrUpdateInfoTag("UmlStereotype", UmlArtefactOrigin.Internal.ToString());
            root.MetaInfo.AddOrUpdateInfoTag("UmlMetaId", "-1");
            root.MetaInfo.AddOrUpdateInfoTag("UmlMetaParent/Id", "-1");
            root.MetaInfo.AddOrUpdateInfoTag("UmlStereotypeBase", "ReferenceData");
            root.MetaInfo.AddOrUpdateInfoTag("UmlOwnerId", "-1");
            root.MetaInfo.AddOrUpdateInfoTag("UmlWorkspaceFqName", "-1");
            root.MetaInfo.AddOrUpdateInfoTag("InitialNode", UmlArtefactOrigin.Internal.ToString());
            root.MetaInfo.SetUmlType(AllUmlTypes.Element);

            root.AddOrUpdateProperty("CentralBufferNode", IntermediateProperty.Role, UmlArtefactOrigin.Internal);
            root.AddOrUpdateProperty("Autounique", IntermediateProperty.LongNamePropertyName, Placeholders.PlaceholderRootName);
            root.AddOrUpdateProperty("MeadeleySouth", IntermediateProperty.Role, "{D9700015-6EFB-475E-AFB6-1FD740E9B6ED}");
            root.AddOrUpdateProperty("FinalNode", "Central Buffer Node", UmlArtefactOrigin.Internal);
            root.AddOrUpdateProperty("FinalNode", "Virtual", UmlArtefactOrigin.Internal);
            root.AddOrUpdateProperty("FinalNode", IntermediateProperty.LongNamePropertyName, UmlArtefactOrigin.Internal);
            root.AddOrUpdateProperty("InitialNode", "Central Buffer Node", UmlArtefactOrigin.Internal);
            root.AddOrUpdateProperty("InitialNode", "Virtual", UmlArtefactOrigin.Internal);
            root.AddOrUpdateProperty("InitialNode", IntermediateProperty.Role, UmlArtefactOrigin.Internal);
            root.AddOrUpdateProperty("Argittoi", IntermediateProperty.LongNamePropertyName, "0006");

            // The built object serves as both the only element and the root, so Elements and Root
            // refer to the same instance.
            var result = root.ToIntermediateObject();
            _referenceData.Add( result );
            _referenceDataRoot = result;

            // Built last, after the root is in the list; OfType skips any element that is not an
            // IIntermediateObject.
            Identifiers = new HashSet<Identifier>( _referenceData.OfType<IIntermediateObject>().Select( c => c.Identifier ) );
        }
    }
}
