/*
 * Builds, once per process, a fixed in-memory set of placeholder model elements and returns the
 * one that stands in for a given UML type. The private constructor fills a single list with
 * intermediate objects and with references that link each new object to one built before it,
 * forming a small tree under the LaF root. The static Instance property is the only way to reach
 * the set. After the list is built, the constructor picks out the root by identifier, gathers the
 * object identifiers into a set, and maps seven UML types to one object each. GetSurrogate reads
 * only that map, so anything it returns is one of the list's own objects.
 */
namespace CYRIVEL.DataAccess.UniqueMint
{
	using System.Collections.Generic;
	using System.Linq;

	using NLog;

	using Contracts;
	using Contracts.Extensions;
	using Extensions;
	using DataModels.MyUml.Uml2;

	/// <summary>
	/// Implements IModelInjection by exposing Identifiers, Elements and Root. All its state is
	/// filled in the constructor, and the class itself never changes it afterwards.
	/// </summary>
	public sealed class LostAndFound : IModelInjection
	{
		/// <summary>
		/// One NLog logger is shared by the class; it is used only to report a UML type that has no
		/// surrogate of its own.
		/// </summary>
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Created by the static initializer the first time the class is used. If the constructor
		/// throws, for example because a Single lookup finds zero or several matches, the error
		/// surfaces as a TypeInitializationException on that first use.
		/// </summary>
		public static LostAndFound Instance { get; } = new LostAndFound();

		/// <summary>
		/// Holds the identifiers of the IIntermediateObject entries in the list. Reference entries
		/// are not included, and identical identifiers would collapse into one.
		/// </summary>
		public HashSet<Identifier> Identifiers { get; }
		/// <summary>
		/// Returns the list instance itself rather than a copy. Entries come in construction order:
		/// each object's references appear before the object they were created for.
		/// </summary>
		public ICollection<IIntermediateElement> Elements => _surrogates;
		/// <summary>
		/// Returns the identifier of the object that the constructor chose as the root, which is
		/// the one built with the LaF identifier.
		/// </summary>
		public Identifier Root => _surrogateRoot.Identifier;

		/// <summary>
		/// Holds both IntermediateReference and IIntermediateObject entries. Later steps separate
		/// the two with OfType.
		/// </summary>
		readonly List<IIntermediateElement> _surrogates;
		/// <summary>
		/// Resolved once from the built list. The Root property and the fallback in GetSurrogate
		/// both depend on this object.
		/// </summary>
		private readonly IIntermediateObject _surrogateRoot;

		/// <summary>
		/// Keyed by the seven UML types listed near the end of the constructor. Each value is the
		/// single object whose UmlType tag matches that type and whose exportVersion is "7.1".
		/// </summary>
		private readonly Dictionary<AllUmlTypes, IIntermediateObject> _surrogateForType;

		/// <summary>
		/// Every object is built the same way: create a builder with a fixed identifier, set its
		/// info tags and UML type, add typed properties, add its references, then add the finished
		/// object. Later lookups rely on these exact strings, so editing a UML type or an
		/// exportVersion value here changes which object the type map finds.
		/// </summary>
		private LostAndFound()
		{
			_surrogates = new List<IIntermediateElement>();

			// The root of the tree. Its identifier text is repeated word for word further down as
			// the parent of other surrogates, and it is used again to find the root after
			// building.
			var surrogateRoot = new IntermediateObjectBuilder((Identifier)"LaF (00000000-5c3f-4399-acf4-000000000000)");
			surrogateRoot.MetaInfo.AddOrUpdateInfoTag("name", "Lost & Found");
			surrogateRoot.MetaInfo.AddOrUpdateInfoTag("documentation", "DataModels_Class_ModelContainer");
			surrogateRoot.MetaInfo.AddOrUpdateInfoTag("experimental", "true");
			surrogateRoot.MetaInfo.AddOrUpdateInfoTag("sourcename", "LaF");
			surrogateRoot.MetaInfo.AddOrUpdateInfoTag("sourceid", "DataModels_Class_ModelContainer");
			surrogateRoot.MetaInfo.AddOrUpdateInfoTag("elementid", "unnamed");
			surrogateRoot.MetaInfo.SetUmlType("DataModels_Class_IIntermediateObject");
			surrogateRoot.AddOrUpdateProperty("exportName", "Object", "unnamed");
			surrogateRoot.AddOrUpdateProperty("name", "String", "unnamed");
			surrogateRoot.AddOrUpdateProperty("isAbstract", "Object", "false");
			surrogateRoot.AddOrUpdateProperty("exportVersion", "String", "7.1");
			surrogateRoot.AddOrUpdateProperty("elementid", "Object", "unnamed");
			surrogateRoot.AddOrUpdateProperty("sourceid", "String", "openslots arguments");
			// Unlike every other reference here, the root's reference has Identifier.Empty in the
			// second position instead of the identifier of an earlier surrogate.
			_surrogates.Add(new IntermediateReference(surrogateRoot.Identifier, Identifier.Empty, "Data"));
			// The built object is added after its reference. This pattern repeats for every
			// surrogate below.
			_surrogates.Add(surrogateRoot.ToIntermediateObject());

			var surrogateManager = new IntermediateObjectBuilder((Identifier)"LaF2 (00000000-d8c3-4399-acf4-000000000000)");
			surrogateManager.MetaInfo.AddOrUpdateInfoTag("name", "DataModelManager");
			surrogateManager.MetaInfo.AddOrUpdateInfoTag("documentation", "DataModels_Class_ModelContainerManager");
			surrogateManager.MetaInfo.AddOrUpdateInfoTag("experimental", "true");
			surrogateManager.MetaInfo.AddOrUpdateInfoTag("sourcename", "LaF");
			surrogateManager.MetaInfo.AddOrUpdateInfoTag("sourceid", "DataModels_Class_ModelContainerManager");
			surrogateManager.MetaInfo.AddOrUpdateInfoTag("elementid", "unnamed");
			surrogateManager.MetaInfo.SetUmlType("DataModels_Class_ModelContainerManager");
			surrogateManager.AddOrUpdateProperty("exportName", "Object", "unnamed");
			surrogateManager.AddOrUpdateProperty("name", "String", "unnamed");
			surrogateManager.AddOrUpdateProperty("isAbstract", "Object", "false");
			surrogateManager.AddOrUpdateProperty("isSystem", "String", "false");
			surrogateManager.AddOrUpdateProperty("isLeaf", "String", "false");
			surrogateManager.AddOrUpdateProperty("exportVersion", "String", "7.1");
			surrogateManager.AddOrUpdateProperty("elementid", "Object", "unnamed");
			surrogateManager.AddOrUpdateProperty("sourceid", "String", "openslots arguments");
			// Links the manager to the root, so the root has two direct children: this one and
			// LaF3.
			_surrogates.Add(new IntermediateReference(surrogateManager.Identifier, (Identifier)"LaF (00000000-5c3f-4399-acf4-000000000000)", "Data"));
			_surrogates.Add(surrogateManager.ToIntermediateObject());

			var surrogateContainer = new IntermediateObjectBuilder((Identifier)"LaF3 (00000001-d8c4-4399-acf4-000000000000)");
			surrogateContainer.MetaInfo.AddOrUpdateInfoTag("name", "Lost & Found");
			surrogateContainer.MetaInfo.AddOrUpdateInfoTag("documentation", "DataModels_Class_ModelContainer");
			surrogateContainer.MetaInfo.AddOrUpdateInfoTag("experimental", "true");
			surrogateContainer.MetaInfo.AddOrUpdateInfoTag("sourcename", "LaF");
			surrogateContainer.MetaInfo.AddOrUpdateInfoTag("sourceid", "DataModels_Class_ModelContainer");
			surrogateContainer.MetaInfo.AddOrUpdateInfoTag("elementid", "unnamed");
			surrogateContainer.MetaInfo.SetUmlType("DataModels_Class_ModelContainer");
			surrogateContainer.AddOrUpdateProperty("exportName", "Object", "unnamed");
			surrogateContainer.AddOrUpdateProperty("name", "String", "unnamed");
			surrogateContainer.AddOrUpdateProperty("isAbstract", "Object", "false");
			surrogateContainer.AddOrUpdateProperty("exportVersion", "String", "7.1");
			surrogateContainer.AddOrUpdateProperty("elementid", "Object", "unnamed");
			surrogateContainer.AddOrUpdateProperty("sourceid", "String", "openslots arguments");
			// LaF3 also hangs from the root. Later, LaF7 links to LaF3 rather than to the manager.
			_surrogates.Add(new IntermediateReference(surrogateContainer.Identifier, (Identifier)"LaF (00000000-5c3f-4399-acf4-000000000000)", "Data"));
			_surrogates.Add(surrogateContainer.ToIntermediateObject());

			// This is one of three objects given the ModelMemberCaching UML type. It is the only
			// one of them with exportVersion "7.1", so it is the one the type map picks for
			// ModelMemberCaching.
			var surrogateModelReader = new IntermediateObjectBuilder((Identifier)"LaF4 (00000002-d8c4-4399-acf4-000000000000)");
			surrogateModelReader.MetaInfo.AddOrUpdateInfoTag("name", "ModelReader");
			surrogateModelReader.MetaInfo.AddOrUpdateInfoTag("documentation", "IIntermediateElement");
			surrogateModelReader.MetaInfo.AddOrUpdateInfoTag("experimental", "true");
			surrogateModelReader.MetaInfo.AddOrUpdateInfoTag("elementid", "unnamed");
			surrogateModelReader.MetaInfo.SetUmlType("DataModels_Class_ModelMemberCaching");
			surrogateModelReader.AddOrUpdateProperty("VariableDefinition", "String", "UmlModelReaderOrientedExtensions.cs");
			surrogateModelReader.AddOrUpdateProperty("exportName", "Object", "unnamed");
			surrogateModelReader.AddOrUpdateProperty("ownedElement", "String", "unnamed");
			surrogateModelReader.AddOrUpdateProperty("name", "String", "unnamed");
			surrogateModelReader.AddOrUpdateProperty("MagicallyBuildIids", "Object", "false");
			surrogateModelReader.AddOrUpdateProperty("Business", "String", "false");
			surrogateModelReader.AddOrUpdateProperty("Develop", "String", "false");
			surrogateModelReader.AddOrUpdateProperty("Func", "String", "false");
			surrogateModelReader.AddOrUpdateProperty("Field", "String", "see above");
			surrogateModelReader.AddOrUpdateProperty("exportVersion", "String", "7.1");
			surrogateModelReader.AddOrUpdateProperty("UmlParent", "Object", "IIntermediateElement");
			surrogateModelReader.AddOrUpdateProperty("elementid", "Object", "unnamed");
			surrogateModelReader.AddOrUpdateProperty("Iids", "String", "see above");
			surrogateModelReader.AddOrUpdateProperty("sourceid", "String", "slots arguments");
			// Links to the manager, LaF2, which also parents LaF5 and LaF6 under the "Data" label.
			_surrogates.Add(new IntermediateReference(surrogateModelReader.Identifier, (Identifier)"LaF2 (00000000-d8c3-4399-acf4-000000000000)", "Data"));
			_surrogates.Add(surrogateModelReader.ToIntermediateObject());

			var surrogateCollection = new IntermediateObjectBuilder((Identifier)"LaF5 (00000003-d8c0-4399-acf4-000000000000)");
			surrogateCollection.MetaInfo.AddOrUpdateInfoTag("name", "CollectionOfIIntermediateObject");
			surrogateCollection.MetaInfo.AddOrUpdateInfoTag("documentation", "universal cross-core id");
			surrogateCollection.MetaInfo.AddOrUpdateInfoTag("experimental", "true");
			surrogateCollection.MetaInfo.AddOrUpdateInfoTag("elementid", "unnamed");
			surrogateCollection.MetaInfo.SetUmlType("DataModels_Class_Collection_CollectionOfIIntermediateObject");
			surrogateCollection.AddOrUpdateProperty("exportName", "Object", "unnamed");
			surrogateCollection.AddOrUpdateProperty("ownedOpposite", "Object", "unnamed");
			surrogateCollection.AddOrUpdateProperty("name", "String", "unnamed");
			surrogateCollection.AddOrUpdateProperty("isDerived", "String", "false");
			surrogateCollection.AddOrUpdateProperty("Func", "String", "false");
			surrogateCollection.AddOrUpdateProperty("exportVersion", "String", "7.1");
			surrogateCollection.AddOrUpdateProperty("elementid", "Object", "unnamed");
			surrogateCollection.AddOrUpdateProperty("sourceid", "String", "openslots arguments");
			// This is the only surrogate that sets a plain tag through AddOrUpdateTag rather than
			// through MetaInfo.
			surrogateCollection.AddOrUpdateTag("pega", "false");
			_surrogates.Add(new IntermediateReference(surrogateCollection.Identifier, (Identifier)"LaF2 (00000000-d8c3-4399-acf4-000000000000)", "Data"));
			_surrogates.Add(surrogateCollection.ToIntermediateObject());

			// LaF6 is the single object of the CollectionOfIIidLookupValue type, and the two
			// lookup-level surrogates below link to it.
			var surrogateIidMap = new IntermediateObjectBuilder((Identifier)"LaF6 (00000004-d8c0-4399-acf4-000000000000)");
			surrogateIidMap.MetaInfo.AddOrUpdateInfoTag("category", "DataModels_Class_Collection_CollectionOfIIidLookupValue");
			surrogateIidMap.MetaInfo.AddOrUpdateInfoTag("name", "IidMap");
			surrogateIidMap.MetaInfo.AddOrUpdateInfoTag("documentation", "DataModels_Class_Collection_CollectionOfIIidLookupValue");
			surrogateIidMap.MetaInfo.AddOrUpdateInfoTag("experimental", "true");
			surrogateIidMap.MetaInfo.AddOrUpdateInfoTag("elementid", "unnamed");
			surrogateIidMap.MetaInfo.AddOrUpdateInfoTag("exportParent", "unnamed");
			surrogateIidMap.MetaInfo.SetUmlType("DataModels_Class_Collection_CollectionOfIIidLookupValue");
			surrogateIidMap.AddOrUpdateProperty("exportName", "Object", "unnamed");
			surrogateIidMap.AddOrUpdateProperty("name", "String", "unnamed");
			surrogateIidMap.AddOrUpdateProperty("exportVersion", "String", "7.1");
			surrogateIidMap.AddOrUpdateProperty("elementid", "Object", "unnamed");
			surrogateIidMap.AddOrUpdateProperty("sourceid", "String", "openslots arguments");
			_surrogates.Add(new IntermediateReference(surrogateIidMap.Identifier, (Identifier)"LaF2 (00000000-d8c3-4399-acf4-000000000000)", "Data"));
			// LaF6 gets three references to the same parent, LaF2, which differ only in their
			// labels: "Data", "DevelopLink" and "GuiLibLink".
			_surrogates.Add(new IntermediateReference(surrogateIidMap.Identifier, (Identifier)"LaF2 (00000000-d8c3-4399-acf4-000000000000)", "DevelopLink"));
			_surrogates.Add(new IntermediateReference(surrogateIidMap.Identifier, (Identifier)"LaF2 (00000000-d8c3-4399-acf4-000000000000)", "GuiLibLink"));
			_surrogates.Add(surrogateIidMap.ToIntermediateObject());

			var surrogateExtensions = new IntermediateObjectBuilder((Identifier)"LaF7 (00000005-d8c2-4399-acf4-000000000000)");
			surrogateExtensions.MetaInfo.AddOrUpdateInfoTag("description", "Extension methods");
			surrogateExtensions.MetaInfo.AddOrUpdateInfoTag("name", "ModelContainer.ExtensionMethods");
			surrogateExtensions.MetaInfo.AddOrUpdateInfoTag("documentation", "ModelContainer extension methods");
			surrogateExtensions.MetaInfo.AddOrUpdateInfoTag("experimental", "true");
			surrogateExtensions.MetaInfo.AddOrUpdateInfoTag("elementid", "unnamed");
			surrogateExtensions.MetaInfo.SetUmlType("DataModels_Class_ModelContainerExtensions");
			surrogateExtensions.AddOrUpdateProperty("exportName", "Object", "unnamed");
			surrogateExtensions.AddOrUpdateProperty("qightDefaultPattern", "String", "@static let uuid = Stub.QIGHT_UUID");
			surrogateExtensions.AddOrUpdateProperty("label", "String", "universal cross-core complex id");
			surrogateExtensions.AddOrUpdateProperty("name", "String", "unnamed");
			surrogateExtensions.AddOrUpdateProperty("TargetIsAlwaysReference", "String", "true");
			surrogateExtensions.AddOrUpdateProperty("Brittle", "String", "false");
			surrogateExtensions.AddOrUpdateProperty("exportVersion", "String", "7.1");
			surrogateExtensions.AddOrUpdateProperty("NotFound", "String", "S");
			surrogateExtensions.AddOrUpdateProperty("uri", "String", "dm7-2");
			surrogateExtensions.AddOrUpdateProperty("ExtendKo", "String", "false");
			surrogateExtensions.AddOrUpdateProperty("ExtendOk", "String", "true");
			surrogateExtensions.AddOrUpdateProperty("isStatic", "String", "true");
			surrogateExtensions.AddOrUpdateProperty("isUnique", "String", "true");
			surrogateExtensions.AddOrUpdateProperty("isOrdered", "String", "true");
			surrogateExtensions.AddOrUpdateProperty("elementid", "Object", "unnamed");
			surrogateExtensions.AddOrUpdateProperty("sourceid", "String", "openslots arguments");
			// The extensions surrogate is the only object whose parent is LaF3, the container,
			// rather than the root or the manager.
			_surrogates.Add(new IntermediateReference(surrogateExtensions.Identifier, (Identifier)"LaF3 (00000001-d8c4-4399-acf4-000000000000)", "Data"));
			_surrogates.Add(surrogateExtensions.ToIntermediateObject());

			// This object shares the ModelMemberCaching UML type with LaF4. Its exportVersion is
			// "unnamed", which keeps it out of the exportVersion "7.1" lookup, so Single does not
			// find two matches.
			var surrogateIidFirstLevel = new IntermediateObjectBuilder((Identifier)"LaF8 (00000006-d8c5-4399-acf4-000000000000)");
			surrogateIidFirstLevel.MetaInfo.AddOrUpdateInfoTag("category", "DataModels_Class_Collection_CollectionOfIIidLookupValue");
			surrogateIidFirstLevel.MetaInfo.AddOrUpdateInfoTag("name", "IidMap");
			surrogateIidFirstLevel.MetaInfo.AddOrUpdateInfoTag("documentation", "Iid lookup surrogate");
			surrogateIidFirstLevel.MetaInfo.AddOrUpdateInfoTag("system", "true");
			surrogateIidFirstLevel.MetaInfo.AddOrUpdateInfoTag("experimental", "true");
			surrogateIidFirstLevel.MetaInfo.AddOrUpdateInfoTag("elementid", "unnamed");
			surrogateIidFirstLevel.MetaInfo.SetUmlType("DataModels_Class_ModelMemberCaching");
			surrogateIidFirstLevel.AddOrUpdateProperty("VariableDefinition", "String", "UmlModelReaderOrientedExtensions.cs");
			surrogateIidFirstLevel.AddOrUpdateProperty("exportName", "Object", "unnamed");
			surrogateIidFirstLevel.AddOrUpdateProperty("ownedElement", "String", "unnamed");
			surrogateIidFirstLevel.AddOrUpdateProperty("name", "String", "unnamed");
			surrogateIidFirstLevel.AddOrUpdateProperty("Business", "String", "false");
			surrogateIidFirstLevel.AddOrUpdateProperty("Develop", "String", "false");
			surrogateIidFirstLevel.AddOrUpdateProperty("Func", "String", "false");
			surrogateIidFirstLevel.AddOrUpdateProperty("Field", "String", "unnamed");
			surrogateIidFirstLevel.AddOrUpdateProperty("exportVersion", "String", "unnamed");
			surrogateIidFirstLevel.AddOrUpdateProperty("UmlParent", "Object", "IIidLookupValue");
			surrogateIidFirstLevel.AddOrUpdateProperty("elementid", "Object", "unnamed");
			surrogateIidFirstLevel.AddOrUpdateProperty("Iids", "String", "unnamed");
			surrogateIidFirstLevel.AddOrUpdateProperty("sourceid", "String", "openslots arguments");
			// Has four references. Two point to LaF6 and two to LaF2, and in each pair one
			// reference carries the "Data" label or the "Container" label.
			_surrogates.Add(new IntermediateReference(surrogateIidFirstLevel.Identifier, (Identifier)"LaF6 (00000004-d8c0-4399-acf4-000000000000)", "Data"));
			_surrogates.Add(new IntermediateReference(surrogateIidFirstLevel.Identifier, (Identifier)"LaF6 (00000004-d8c0-4399-acf4-000000000000)", "L1_IntermediateObject"));
			_surrogates.Add(new IntermediateReference(surrogateIidFirstLevel.Identifier, (Identifier)"LaF2 (00000000-d8c3-4399-acf4-000000000000)", "Container"));
			_surrogates.Add(new IntermediateReference(surrogateIidFirstLevel.Identifier, (Identifier)"LaF2 (00000000-d8c3-4399-acf4-000000000000)", "Lookup"));
			_surrogates.Add(surrogateIidFirstLevel.ToIntermediateObject());

			// Mirrors LaF8 except for its identifier and the level label on its second reference.
			// Its exportVersion "unnamed" likewise leaves it out of the type map.
			var surrogateIidSecondLevel = new IntermediateObjectBuilder((Identifier)"LaF10 (00000008-d8c5-4399-acf4-000000000000)");
			surrogateIidSecondLevel.MetaInfo.AddOrUpdateInfoTag("category", "DataModels_Class_Collection_CollectionOfIIidLookupValue");
			surrogateIidSecondLevel.MetaInfo.AddOrUpdateInfoTag("name", "IidMap");
			surrogateIidSecondLevel.MetaInfo.AddOrUpdateInfoTag("documentation", "Iid lookup surrogate");
			surrogateIidSecondLevel.MetaInfo.AddOrUpdateInfoTag("system", "true");
			surrogateIidSecondLevel.MetaInfo.AddOrUpdateInfoTag("experimental", "true");
			surrogateIidSecondLevel.MetaInfo.AddOrUpdateInfoTag("elementid", "unnamed");
			surrogateIidSecondLevel.MetaInfo.SetUmlType("DataModels_Class_ModelMemberCaching");
			surrogateIidSecondLevel.AddOrUpdateProperty("VariableDefinition", "String", "UmlModelReaderOrientedExtensions.cs");
			surrogateIidSecondLevel.AddOrUpdateProperty("exportName", "Object", "unnamed");
			surrogateIidSecondLevel.AddOrUpdateProperty("ownedElement", "String", "unnamed");
			surrogateIidSecondLevel.AddOrUpdateProperty("name", "String", "unnamed");
			surrogateIidSecondLevel.AddOrUpdateProperty("Business", "String", "false");
			surrogateIidSecondLevel.AddOrUpdateProperty("Develop", "String", "false");
			surrogateIidSecondLevel.AddOrUpdateProperty("Func", "String", "false");
			surrogateIidSecondLevel.AddOrUpdateProperty("Field", "String", "unnamed");
			surrogateIidSecondLevel.AddOrUpdateProperty("exportVersion", "String", "unnamed");
			surrogateIidSecondLevel.AddOrUpdateProperty("UmlParent", "Object", "IIidLookupValue");
			surrogateIidSecondLevel.AddOrUpdateProperty("elementid", "Object", "unnamed");
			surrogateIidSecondLevel.AddOrUpdateProperty("Iids", "String", "unnamed");
			surrogateIidSecondLevel.AddOrUpdateProperty("sourceid", "String", "openslots arguments");
			// Uses the same parents and the same "Data", "Container" and "Lookup" labels as LaF8.
			// Only the L2 label differs.
			_surrogates.Add(new IntermediateReference(surrogateIidSecondLevel.Identifier, (Identifier)"LaF6 (00000004-d8c0-4399-acf4-000000000000)", "Data"));
			_surrogates.Add(new IntermediateReference(surrogateIidSecondLevel.Identifier, (Identifier)"LaF6 (00000004-d8c0-4399-acf4-000000000000)", "L2_ModelMemberCaching"));
			_surrogates.Add(new IntermediateReference(surrogateIidSecondLevel.Identifier, (Identifier)"LaF2 (00000000-d8c3-4399-acf4-000000000000)", "Container"));
			_surrogates.Add(new IntermediateReference(surrogateIidSecondLevel.Identifier, (Identifier)"LaF2 (00000000-d8c3-4399-acf4-000000000000)", "Lookup"));
			_surrogates.Add(surrogateIidSecondLevel.ToIntermediateObject());

			// Keeps only the object entries. Both the root lookup and the type-map lookups search
			// this list, so a reference can never be chosen by mistake.
			var validSurrogates = _surrogates.OfType<IIntermediateObject>().ToList();
			// Single requires exactly one object with this identifier. A second object built with
			// the same identifier text would make the constructor throw.
			_surrogateRoot = validSurrogates.Single(c => c.Identifier == (Identifier)"LaF (00000000-5c3f-4399-acf4-000000000000)");

			// Builds the set from the full list again, filtered by type, so it contains the same
			// identifiers as validSurrogates.
			Identifiers = new HashSet<Identifier>(_surrogates.OfType<IIntermediateObject>().Select(c => c.Identifier));

			_surrogateForType = new Dictionary<AllUmlTypes, IIntermediateObject>();

			// Seven types, matching the seven distinct UML types given to the builders above. A
			// type left off this list is never registered and falls back in GetSurrogate.
			var umlTypes = new[]
			{
				AllUmlTypes.DataModels_Class_IIntermediateObject, AllUmlTypes.DataModels_Class_ModelContainerManager, AllUmlTypes.DataModels_Class_ModelContainer,
				AllUmlTypes.DataModels_Class_ModelMemberCaching, AllUmlTypes.DataModels_Class_Collection_CollectionOfIIntermediateObject, AllUmlTypes.DataModels_Class_Collection_CollectionOfIIidLookupValue, AllUmlTypes.DataModels_Class_ModelContainerExtensions
			};

			// For each type, Single must find exactly one object: one whose UmlType info tag
			// equals the enum's invariant string and whose exportVersion is "7.1". For
			// ModelMemberCaching, LaF4, LaF8 and LaF10 all match on type, but only LaF4 passes the
			// version check. This works only if SetUmlType stores the same tag text that
			// GetInfoTag("UmlType") reads back here.
			foreach (var umlType in umlTypes)
			{
				// ReSharper disable once AccessToModifiedClosure
				_surrogateForType[umlType] = validSurrogates.Single(c => c.MetaInfo.GetInfoTag("UmlType") == umlType.ToInvariantString() && c.GetPropertyValue("exportVersion", "String", null) == "7.1");
			}
		}

		/// <summary>
		/// Returns the surrogate registered for the given UML type. For any type outside the seven
		/// registered ones, it returns the root instead.
		/// </summary>
		public IIntermediateObject GetSurrogate(AllUmlTypes umlType)
		{
			// A hit returns at once. For example, ModelContainer returns LaF3 and
			// ModelContainerExtensions returns LaF7.
			if (!_surrogateForType.TryGetValue(umlType, out var surrogate))
			{
				_logger.Error("No surrogate registered for UML type {0}; using the default surrogate.", umlType);
				// This key always exists, because the constructor registers it and would have
				// thrown if it could not. The fallback therefore returns the LaF root object,
				// which is the only object with the IIntermediateObject UML type.
				surrogate = _surrogateForType[AllUmlTypes.DataModels_Class_IIntermediateObject];
			}

			return surrogate;
		}
	}
}
