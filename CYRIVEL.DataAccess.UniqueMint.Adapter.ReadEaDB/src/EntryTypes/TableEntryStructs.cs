/*
 * Defines the row entries kept in TableCache, split between the EntryTypes and LookupEntryTypes
 * namespaces. Each is a sealed TableEntryBase subclass that adds the row's own integer id and the
 * ids of rows it points to, such as parents, classifiers or diagrams. Every entry has a
 * constructor taking only the Identifier, which leaves the field defaults in place, and most have
 * a second constructor that fills the ids. Most ids default to -1, so -1 marks an id that was not
 * given.
 */
using System;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using App.Text;

namespace EntryTypes
{
    /// <summary>
    /// Attribute row with its own id, the owning object's id and the object id of its classifier;
    /// all three stay -1 until the full constructor sets them.
    /// </summary>
    internal sealed class AttributeEntry : TableEntryBase
    {
        // Column names
        internal int AttributeId = -1;
        internal int ParentObjectId = -1;
        internal int ClassifierObjectId = -1;

        // Constructor
        internal AttributeEntry(Identifier identifier) : base(identifier)
        {
        }

        /// <summary>
        /// parentId is stored as ParentObjectId.
        /// </summary>
        internal AttributeEntry(Identifier identifier, int attributeId, int parentId, int classifierObjectId) : base(identifier)
        {
            AttributeId = attributeId;
            ParentObjectId = parentId;
            ClassifierObjectId = classifierObjectId;
        }
    }

    /// <summary>
    /// Constraint row linked to its parent only through ParentId. Several such entries can share
    /// one ParentId, which matches TableCache keeping them as a list per id.
    /// </summary>
    internal sealed class AttributeConstraintEntry : TableEntryBase
	{
		// Column names
		internal int ParentId = -1;

		// Constructor
		public AttributeConstraintEntry(Identifier identifier) : base(identifier) { }
		public AttributeConstraintEntry(Identifier identifier, int parentId) : base(identifier)
        {
            ParentId = parentId;
        }
    }

    /// <summary>
    /// Tag row for an attribute, linked only through ParentId and stored as a single entry per id
    /// in TableCache.
    /// </summary>
    internal sealed class AttributeTagEntry : TableEntryBase
	{
		// Column names
		internal int ParentId = -1;

		// Constructor
		internal AttributeTagEntry(Identifier identifier) : base(identifier) { }
		internal AttributeTagEntry(Identifier identifier, int parentId) : base(identifier) { ParentId = parentId; }
	}

	/// <summary>
	/// Connector row with the ids of its source, target, owner and alternative owner objects, its
	/// diagram, and Pdata1Ref.
	/// </summary>
	internal sealed class ConnectorEntry : TableEntryBase
	{
		// Column names
		internal int DiagramId;
		/// <summary>
		/// DiagramId above has no initialiser, so it starts at 0 rather than -1, and the
		/// identifier-only constructor leaves it at 0.
		/// </summary>
		internal int ConnectorId = -1;
        internal int SourceObjectId = -1;
		internal int TargetObjectId = -1;
		internal int OwnerObjectId = -1;
		internal int AlternativeOwnerObjectId = -1;
		internal int Pdata1Ref = -1;

		// Constructor
		internal ConnectorEntry(Identifier identifier) : base(identifier) { }
		/// <summary>
		/// The parameters come in a different order from the fields: diagramId is sixth and
		/// pdata1Ref last, so positional call sites must follow this order.
		/// </summary>
		internal ConnectorEntry(Identifier identifier, int connectorId,
			int sourceObjectId, int targetObjectId, int ownerObjectId,
			int alternativeOwnerObjectId, int diagramId, int pdata1Ref) : base(identifier)
		{
			ConnectorId = connectorId;
            SourceObjectId = sourceObjectId;
			TargetObjectId = targetObjectId;
			OwnerObjectId = ownerObjectId;
			AlternativeOwnerObjectId = alternativeOwnerObjectId;
            DiagramId = diagramId;
			Pdata1Ref = pdata1Ref;
		}
	}

	/// <summary>
	/// Object row holding the ids of its parent object, parent package, classifier, corresponding
	/// package, composite diagram, image and note link, plus a list of connector element ids.
	/// </summary>
	internal sealed class ObjectEntry : TableEntryBase
	{
		// Column names
		internal int ObjectId = -1;
		internal int ParentObjectId = -1;
		internal int ParentPackageId = -1;
		internal int ClassifierObjectId = -1;
		internal int CorrespondingPackageId = -1;
		/// <summary>
		/// This is null after the identifier-only constructor. The full constructor stores the
		/// caller's list instance itself, so later changes to that list show up here.
		/// </summary>
		internal System.Collections.Generic.List<int> ConnectorElementIds;
		internal int CompositeDiagramId = -1;
		internal int ImageId = -1;
		internal int NoteLinkId = -1;
		internal ObjectEntry(Identifier identifier) : base(identifier)
		{
			ConnectorElementIds = null;
		}

		/// <summary>
		/// elementId lands in ObjectId and diagramId in CompositeDiagramId. For example, (id, 7, 3,
		/// -1, -1, -1, 12, -1, list, -1) gives ObjectId 7, ParentObjectId 3 and CompositeDiagramId
		/// 12.
		/// </summary>
		internal ObjectEntry(Identifier identifier, int elementId,
			int parentObjectId, int parentPackageId, int classifierObjectId, int correspondingPackageId, int diagramId, int imageId,
										System.Collections.Generic.List<int> connectorElementIds, int noteLinkId) : base(identifier)
		{
			ObjectId = elementId;
			ParentObjectId = parentObjectId;
			ParentPackageId = parentPackageId;
			ClassifierObjectId = classifierObjectId;
			CorrespondingPackageId = correspondingPackageId;
			CompositeDiagramId = diagramId;
			ConnectorElementIds = connectorElementIds;
			ImageId = imageId;
			NoteLinkId = noteLinkId;
		}
	}   

	/// <summary>
	/// The object constraint, file and requires rows below follow the same pattern: each only adds
	/// ParentId, and TableCache keeps each kind as a list per id.
	/// </summary>
	internal sealed class ObjectConstraintEntry : TableEntryBase
	{
		// Column names
		internal int ParentId = -1;

		// Constructor
		public ObjectConstraintEntry(Identifier identifier) : base(identifier) { }
		public ObjectConstraintEntry(Identifier identifier, int parentId) : base(identifier) {ParentId = parentId;}
	}

	internal sealed class ObjectFileEntry : TableEntryBase
	{
		// Column names
		internal int ParentId = -1;

		// Constructor
		public ObjectFileEntry(Identifier identifier) : base(identifier) { }
		public ObjectFileEntry(Identifier identifier, int parentId) : base(identifier) {ParentId = parentId;}
	}

	internal sealed class ObjectRequiresEntry : TableEntryBase
	{
		// Column names
		internal int ParentId = -1;

		// Constructor
		public ObjectRequiresEntry(Identifier identifier) : base(identifier) { }
		public ObjectRequiresEntry(Identifier identifier, int parentId) : base(identifier) {ParentId = parentId;}
	}

	/// <summary>
	/// Tag row of an object; unlike the constraint rows, TableCache stores it as a single entry per
	/// id rather than as a list.
	/// </summary>
	internal sealed class ObjectTagEntry : TableEntryBase
	{
		// Column names
		internal int ParentId = -1;

		// Constructor
		internal ObjectTagEntry(Identifier identifier) : base(identifier) { }
		internal ObjectTagEntry(Identifier identifier, int parentId) : base(identifier) {ParentId = parentId;}
	}

	/// <summary>
	/// Parameter row of an operation, with the ids of its parent object and its classifier object;
	/// TableCache.GetTableEntry can return it by Identifier.
	/// </summary>
	internal sealed class OperationParamEntry : TableEntryBase
	{
		// Column names
		internal int ParentObjectId = -1;
		internal int ClassifierObjectId = -1;

		// Constructor
		internal OperationParamEntry(Identifier identifier) : base(identifier) { }
		internal OperationParamEntry(Identifier identifier, int parentObjectId, int classifierObjectId) : base(identifier)
		{
			ParentObjectId = parentObjectId;
			ClassifierObjectId = classifierObjectId;
		}
	}

	/// <summary>
	/// Connector constraint and connector tag rows each carry only ParentId. TableCache keeps the
	/// constraints as lists per id and the tags as single entries.
	/// </summary>
	internal sealed class ConnectorConstraintEntry : TableEntryBase
	{
		// Column names
		internal int ParentId = -1;

		// Constructor
		public ConnectorConstraintEntry(Identifier identifier) : base(identifier) { }
		public ConnectorConstraintEntry(Identifier identifier, int parentId) : base(identifier) { ParentId = parentId; }
	}

	internal sealed class ConnectorTagEntry : TableEntryBase
	{
		// Column names
		internal int ParentId = -1;

		// Constructor
		internal ConnectorTagEntry(Identifier identifier) : base(identifier) { }
		internal ConnectorTagEntry(Identifier identifier, int parentId) : base(identifier) {ParentId = parentId;}
	}
	/// <summary>
	/// Document row whose parent is given as a guid string rather than an int id; without a
	/// parentGuid argument, ParentGuid starts from a value supplied by StringDecoder.
	/// </summary>
	internal sealed class DocumentEntry : TableEntryBase
	{
		// Column names
		internal string ParentGuid = StringDecoder.GetString27();

		// Constructor
		public DocumentEntry(Identifier identifier) : base(identifier){ }
		public DocumentEntry(Identifier identifier, string parentGuid) : base(identifier) { ParentGuid = parentGuid; }
	}

	/// <summary>
	/// Carries only the Identifier, and TableCache keys these entries by string.
	/// </summary>
	internal sealed class GenOptEntry : TableEntryBase
	{
		// Constructor
		public GenOptEntry(Identifier identifier) : base(identifier) { }
	}

	internal sealed class ConstraintTypeEntry : TableEntryBase
	{
		// Constructor
		public ConstraintTypeEntry(Identifier identifier) : base(identifier) { }
	}

	/// <summary>
	/// Diagram row holding its own id and the ids of its parent object and parent package.
	/// </summary>
	internal sealed class DiagramEntry : TableEntryBase
	{
		// Column names
		internal int DiagramId = -1;
		internal int ParentObjectId = -1;
		internal int ParentPackageId = -1;
		internal DiagramEntry(Identifier identifier) : base(identifier) { }
		internal DiagramEntry(Identifier identifier,
									int diagramId,
									int parentObjectId,
									int parentPackageId) : base(identifier)
		{
			DiagramId = diagramId;
			ParentObjectId = parentObjectId;
			ParentPackageId = parentPackageId;
		}
	}

	/// <summary>
	/// Diagram object row holding the ids of the diagram it sits on, the object it represents, and
	/// an image.
	/// </summary>
	internal sealed class DiagramObjectEntry : TableEntryBase
	{
		// Column names
		internal int DiagramObjectId = -1;
		internal int DiagramId = -1;
		internal int RepresentedObjectId = -1;
		internal int ImageId = -1;
		internal DiagramObjectEntry(Identifier identifier) : base(identifier) { }
		internal DiagramObjectEntry(Identifier identifier, int diagramObjId, int diagramId, int representedObjId, int imageId) : base(identifier)
		{
			DiagramObjectId = diagramObjId;
			DiagramId = diagramId;
			RepresentedObjectId = representedObjId;
			ImageId = imageId;
		}
	}

	/// <summary>
	/// Carries only the Identifier, and TableCache keys images by int id.
	/// </summary>
	internal sealed class ImageEntry : TableEntryBase
	{
		// Constructor
		public ImageEntry(Identifier identifier) : base(identifier) { }
	}


	/// <summary>
	/// Scenario row of an object; several can share one ParentId, since TableCache keeps them as
	/// lists.
	/// </summary>
	internal sealed class ObjectScenarioEntry : TableEntryBase
	{
		// Column names
		internal int ParentId = -1;
		// Constructor
		public ObjectScenarioEntry(Identifier identifier) : base(identifier) {}
		public ObjectScenarioEntry(Identifier identifier, int parentId) : base(identifier) { ParentId = parentId; }
	}
}

namespace LookupEntryTypes
{
 /// <summary>
 /// Operation row with its own id and the ids of its parent and classifier objects; GetTableEntry
 /// resolves it through OperationsGuid2IdDictionary.
 /// </summary>
 internal sealed class OperationEntry : TableEntryBase
	{
		// Column names
		internal int OperationId = -1;
		internal int ParentObjectId = -1;
		internal int ClassifierObjectId = -1;

		// Constructor
		internal OperationEntry(Identifier identifier) : base(identifier) { }
		internal OperationEntry(Identifier identifier, int operationId, int parentObjectId, int classifierObjectId) : base(identifier)
		{
			OperationId = operationId;
			ParentObjectId = parentObjectId;
			ClassifierObjectId = classifierObjectId;
		}
	}

	/// <summary>
	/// Pres row of an operation linked by ParentId; TableCache keeps a list of these per id.
	/// </summary>
	internal sealed class OperationPresEntry : TableEntryBase
	{
		// Column names
		internal int ParentId = -1;

		// Constructor
		public OperationPresEntry(Identifier identifier) : base(identifier) { }
		public OperationPresEntry(Identifier identifier, int parentId) : base(identifier) 
		{ ParentId = parentId; }
	}

	/// <summary>
	/// Tag row of an operation, linked by ParentId and stored as a single entry per id.
	/// </summary>
	internal sealed class OperationTagEntry : TableEntryBase
	{
		// Column names
		internal int ParentId = -1;

		// Constructor
		internal OperationTagEntry(Identifier identifier) : base(identifier) { }
		internal OperationTagEntry(Identifier identifier, int parentId) : base(identifier) 
		{ ParentId = parentId; }
	}

	/// <summary>
	/// Package row holding its own id and its parent package id.
	/// </summary>
	internal sealed class PackageEntry : TableEntryBase
	{
		// Column names
		internal int PackageId = -1;
		internal int ParentPackageId = -1;
		/// <summary>
		/// Neither constructor sets PackageObjectId, so it stays -1 unless assigned afterwards.
		/// </summary>
		internal int PackageObjectId = -1;

		// Constructor
		internal PackageEntry(Identifier identifier) : base(identifier) { }
		internal PackageEntry(Identifier identifier, int packageId, int parentPackageId) : base(identifier)
		{
			PackageId = packageId;
			ParentPackageId = parentPackageId;
		}
	}

	/// <summary>
	/// Carries only the Identifier, and TableCache keys require types by string.
	/// </summary>
	internal sealed class RequireTypeEntry : TableEntryBase
	{
		// Constructor
		public RequireTypeEntry(Identifier identifier) : base(identifier) { }
	}


	/// <summary>
	/// Carries only the Identifier; TableCache finds stereotype entries by int id.
	/// </summary>
	internal sealed class StereotypeEntry : TableEntryBase
	{
		// Constructor
		internal StereotypeEntry(Identifier identifier) : base(identifier) { }
	}

	/// <summary>
	/// XRef lookup row in which XRefId and Type are strings and Client is an Identifier. The
	/// constructor sets none of them, so they hold their type defaults until assigned.
	/// </summary>
	internal sealed class XRefEntry : TableEntryBase
	{
		// Column names
		internal string XRefId;
        internal string Type;
        internal Identifier Client;
		internal XRefEntry(Identifier identifier) : base(identifier) { }
	}

	/// <summary>
	/// Holds only the XRefId string, which its constructor also leaves unset.
	/// </summary>
	internal sealed class XRefIdEntry : TableEntryBase
	{
		// Column names
		internal string XRefId;
		internal XRefIdEntry(Identifier identifier) : base(identifier) { }
	}

    /// <summary>
    /// Carries only the Identifier and is keyed by int in TrxTypesTableEntries.
    /// </summary>
    internal sealed class TrxTypeEntry : TableEntryBase
	{
		public TrxTypeEntry(Identifier identifier) : base(identifier) { }
	}


	/// <summary>
	/// Carries only the Identifier and is keyed by string in StatusTypesTableEntries.
	/// </summary>
	internal sealed class StatusTypeEntry : TableEntryBase
	{
		public StatusTypeEntry(Identifier identifier) : base(identifier) { }
	}

	/// <summary>
	/// Tagged value row whose parent is an Identifier rather than an int id; the identifier-only
	/// constructor leaves ParentGuid at its default.
	/// </summary>
	internal sealed class TaggedValueEntry : TableEntryBase
	{
		internal Identifier ParentGuid;
		internal TaggedValueEntry(Identifier identifier) : base(identifier) { }
		internal TaggedValueEntry(Identifier identifier, Identifier parentGuid) : base(identifier)
		{
            ParentGuid = parentGuid;
		}
	}

	/// <summary>
	/// Carries only the Identifier and is keyed by string in ScenarioTypesTableEntries.
	/// </summary>
	internal sealed class ScenarioTypeEntry : TableEntryBase
	{
		public ScenarioTypeEntry(Identifier identifier) : base(identifier) { }
	}
}
