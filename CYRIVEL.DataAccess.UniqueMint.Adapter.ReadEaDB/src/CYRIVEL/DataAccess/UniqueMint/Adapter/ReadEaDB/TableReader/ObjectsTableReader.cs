/*
 * Loads the rows of the t_object table into intermediate objects and ObjectEntry records, then
 * turns the stored integer ids into identifier-based references. ReadAllTableEntries places fresh
 * dictionaries in the TableCache and fills them through ReadData, which parses each row, merges
 * package rows with an earlier object of the same identifier and records errors on the reader.
 * ResolveIdToGuidReferencesUsingCache runs later and needs the object, package, connector and
 * image caches filled; it also reads the diagram cache. It adds owner, type, diagram, image,
 * note-link and connector references. Objects with no resolvable owner are attached to a surrogate
 * Model root.
 */
using App.DataUtilities;
using EntryTypes;
using LookupEntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
	/// <summary>
	/// Reads the table whose name is passed to the base class. It fills the object caches and then
	/// resolves their cross references.
	/// </summary>
	public sealed class ObjectsTableReader : TableReaderBase, ITableReader
	{
		/// <summary>
		/// Binds the reader to the t_object table name. The SQL factory is shared with the base
		/// class, which runs the queries.
		/// </summary>
		internal ObjectsTableReader(SqlFactory.ISqlFactory sqlFactory)
			: base(EaTable.t_object.ToInvariantString(), sqlFactory)
		{
		}

		/// <summary>
		/// The cache is given references to the same dictionary instances that ReadData then fills.
		/// Once this returns, the cache holds every successfully read row, keyed by Object_ID and
		/// by identifier.
		/// </summary>
		public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
		{
			var allTableEntries = new Dictionary<int, ObjectEntry>();
			tableCache.ObjectTableEntries = allTableEntries;
			var guid2IdDictionary = new Dictionary<DataAccess.UniqueMint.Contracts.Identifier, int>();
			tableCache.ObjectsGuid2IdDictionary = guid2IdDictionary;
			ReadData(allTableEntries, guid2IdDictionary, reader);
		}

		/// <summary>
		/// Must run after all table readers have filled the cache. Each missing cache throws before
		/// any reference is added. The diagram cache is read without such a check.
		/// </summary>
		public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
		{
			Dictionary<int, ObjectEntry> objTableEntries = tableCache.ObjectTableEntries;
			Dictionary<int, PackageEntry> pkgTableEntries = tableCache.PackageTableEntries;
			Dictionary<int, ConnectorEntry> connectorEntries = tableCache.ConnectorTableEntries;
			Dictionary<int, ImageEntry> imageEntries = tableCache.ImageTableEntries;
			if (objTableEntries == null)
			{
				throw new ArgumentException("tableCache.ObjectTableEntries must be not null, but it is. Read the table entries from the DB first.");
			}
			if (pkgTableEntries == null)
			{
				throw new ArgumentException("tableCache.PackageTableEntries must be not null, but it is. Read the table entries from the DB first.");
			}
			if (connectorEntries == null)
			{
				throw new ArgumentException("tableCache.ConnectorTableEntries must be not null, but it is. Read the table entries from the DB first.");
			}
			if (imageEntries == null)
			{
				throw new ArgumentException("tableCache.ImageTableEntries must be not null, but it is. Read the table entries from the DB first.");
			}
			// Iterates over a copied list, so the dictionary itself is not enumerated while
			// references are added.
			foreach (ObjectEntry objItem in objTableEntries.Values.ToList())
			{
				/* ParentObjectId
				 * 1) -1 => no object owner
				 * 2) 0 Package(Root) => no object owner - can be resolved using ParentPackageId
				 * 3) > 0 Object/Diagram => can be directly resolved to the owner package object id; ParentPackageId can be ignored
				 */
				/* ParentPackageId
				 * 1) 0 or -1 i.e. n/a => no package owner, use "Owner" referencing the ParentObjectId
				 * 2) > 0 Package(Root)
				 *  a) if ParentObjectId > 0 => ignore Owner reference, since Reverse-Reference was already created by ParentObjectId
				 *  b) else => resolve to Package object id using ParentPackageId; store owner reference to specific package
				 * n/a Object/Diagram => should never happen
				 */
				Identifier ownerRef;
				// Entries with ObjectId -1 skip owner resolution, but still get their diagram,
				// image, classifier, note and connector references below.
				if (objItem.ObjectId != -1)
				{
					ownerRef = null;
					bool isForeignPackage = false;
					// A ParentObjectId of INVALID_OBJECT_CODE (-2) also counts as an object owner
					// here. Only the isIllegalObject test below separates it out.
					bool hasObjOwner = objItem.ParentObjectId != -1 && objItem.ParentObjectId != 0;
					bool hasPkgOwner = objItem.ParentPackageId != 0 && objItem.ParentPackageId != -1;
					bool useAnyParent = false;
					// Both ids are -2 only when ReadData could not map Object_Type to an EaType.
					bool isIllegalObject = objItem.ParentObjectId == INVALID_OBJECT_CODE && objItem.ParentPackageId == INVALID_OBJECT_CODE;
					bool parentPackageReferenceFound = pkgTableEntries.TryGetValue(objItem.ParentPackageId, out var parentPackage);
					Identifier parentPackageIdentifier = null;
					bool parentPackageObjIdDefault = false;
					// When the package is found, its identifier is kept. The flag is set when its
					// PackageObjectId is -1, meaning the package is used directly as owner.
					if (parentPackageReferenceFound && pkgTableEntries.TryGetValue(objItem.ParentPackageId, out var ownerPkg))
					{
						var parentPackageObjId = ownerPkg.PackageObjectId;
						parentPackageIdentifier = ownerPkg.Identifier;
						if (parentPackageObjId == -1)
						{
							parentPackageObjIdDefault = true;
						}
					}
					// An illegal object leaves ownerRef null and isForeignPackage false, so it
					// ends up under the surrogate root with an error.
					if (isIllegalObject)
					{
						/* this is a duplicate entry due to data errors */
						useAnyParent = false;
					}
					else if (!hasObjOwner && hasPkgOwner)
					{
						// This lookup must happen before GetAndRemoveObject further down removes
						// the same object from the reader.
						var ownObject = reader.GetObject(objItem.Identifier);
						var eaTableName = ownObject.MetaInfo.GetInfoTag("EaTable");

						// A complete package row gets no owner reference and no error here.
						// Packages flagged IncompletePackage by ReadData fall through to the other
						// checks.
						if (eaTableName == EaTable.t_package.ToInvariantString() && ownObject.MetaInfo.GetInfoTag("IncompletePackage") != "true")
						{
							isForeignPackage = true;
						}
						else if (objTableEntries.TryGetValue(objItem.ParentObjectId, out ObjectEntry _))
						{
							/* ERROR: this case should already be handled by hasObjOwner branch */
							useAnyParent = true;
						}
						else if (parentPackageReferenceFound)
						{
							// Example: ParentObjectId 0 and ParentPackageId 5, where package 5 has
							// PackageObjectId -1, gives that package's identifier as owner. Any
							// other PackageObjectId logs this error, leaves ownerRef null, and the
							// surrogate step below logs a second error.
							if (parentPackageObjIdDefault)
							{
								ownerRef = parentPackageIdentifier;
							}
							else
							{
								reader.AddError(objItem.Identifier, new ErrorHandling.MissingReferenceErrorInfo("Owner (Root Package)", objItem.ParentPackageId.ToInvariantString()),
									this.SqlFactory.DbConnection.DataSource, TableName);
							}
						}
						else
						{
							reader.AddError(objItem.Identifier, new ErrorHandling.MissingReferenceErrorInfo("Owner (Package or Object)", objItem.ParentPackageId.ToInvariantString()),
								this.SqlFactory.DbConnection.DataSource, TableName);
						}
					}
					else
					{
						// Reached when a parent object id is set, or when neither parent is set.
						useAnyParent = true;
					}
					if (useAnyParent)
					{
						// A found parent object becomes the owner. A "ReverseUpdate" reference
						// from child to parent is also recorded.
						if (objTableEntries.TryGetValue(objItem.ParentObjectId, out ObjectEntry parentObjItem))
						{
							ownerRef = parentObjItem.Identifier;
							reader.AddReference(new IntermediateReference(objItem.Identifier, parentObjItem.Identifier, "ReverseUpdate"));
						}
						else if (hasPkgOwner)
						{
							// parentPackageIdentifier is still null if the package was not in the
							// cache, so the owner falls back to the surrogate root below.
							ownerRef = parentPackageIdentifier;
						}
						else
						{
							reader.AddError(objItem.Identifier, new ErrorHandling.MissingReferenceErrorInfo("Owner (Object)", objItem.ParentObjectId.ToInvariantString()),
								this.SqlFactory.DbConnection.DataSource, TableName);
						}
					}


					// Every non-foreign object with ObjectId other than -1 gets exactly one Owner
					// reference, either resolved or the surrogate.
					if (ownerRef != null)
					{
						reader.AddReference(new IntermediateReference(objItem.Identifier, ownerRef, "Owner"));
					}
					else if (!isForeignPackage)
					{
						// The surrogate is a Model-typed placeholder from LostAndFound. It gives
						// ownerless objects a root, and the error records the missing id.
						var surrogateRoot = LostAndFound.Instance.GetSurrogate(global::CYRIVEL.DataModels.MyUml.Uml2.AllUmlTypes.Model);
						reader.AddReference(new IntermediateReference(objItem.Identifier, surrogateRoot.Identifier, "Owner"));
						reader.AddError(objItem.Identifier, new ErrorHandling.MissingReferenceErrorInfo("Owner (Package or Object)", objItem.ParentPackageId.ToInvariantString()),
							this.SqlFactory.DbConnection.DataSource, TableName);
					}
				}
				// Removes the object from the reader; only its Object_Type tag is used in the rest
				// of this loop.
				var intermediateObj = reader.GetAndRemoveObject(objItem.Identifier);
				var type = intermediateObj.MetaInfo.GetInfoTag("Object_Type");
				/* CompositeDiagram */
				if (_hyperlinkTypes.Contains(type) && objItem.CompositeDiagramId != 0 && objItem.CompositeDiagramId != -1)
				{
					// The composite diagram id came from PDATA1, or from PDATA3 for State, in
					// ReadData. Ids 0 and -1 mean none.
					if (tableCache.DiagramTableEntries.TryGetValue(objItem.CompositeDiagramId, out DiagramEntry diagramItem))
					{
						var identifier = diagramItem.Identifier;
						// Diagram entries without a usable identifier are silently skipped.
						if (identifier != null && !String.IsNullOrEmpty(identifier.Id))
						{
							reader.AddReference(new IntermediateReference(objItem.Identifier, identifier, "CompositeDiagram"));
						}
					}
				}
				/* ImageId */
				if (objItem.ImageId != -1)
				{
					// The image id comes from the ::DefaultImage style entry. Ids not present in
					// the image cache are silently skipped.
					if (imageEntries.TryGetValue(objItem.ImageId, out ImageEntry imageEntry))
					{
						reader.AddReference(new IntermediateReference(objItem.Identifier, imageEntry.Identifier, "DefaultImage"));
					}
				}
				/* ClassifierObjectId */
				if (objItem.ClassifierObjectId != -1)
				{
					// Set only when the row had no Classifier_guid; otherwise ReadData already
					// added the Type reference by guid.
					if (objTableEntries.TryGetValue(objItem.ClassifierObjectId, out ObjectEntry classifierObj))
					{
						reader.AddReference(new IntermediateReference(objItem.Identifier, classifierObj.Identifier, "Type"));
					}
				}
				/* Annotations on Links (Note Keyword) */
				if (objItem.NoteLinkId != -1)
				{
					// NoteLinkId was parsed from PDATA2 of Note rows.
					if (objTableEntries.TryGetValue(objItem.NoteLinkId, out ObjectEntry noteObj))
					{
						reader.AddReference(new IntermediateReference(objItem.Identifier, noteObj.Identifier, "CommentLink"));
					}
				}
				/* Element inheritance entries */
				foreach (var connectorElementId in objItem.ConnectorElementIds)
				{
					// Ids come from PDATA4 of Note, Constraint or NType 17 rows. Unknown connector
					// ids are skipped.
					if (connectorEntries.TryGetValue(connectorElementId, out ConnectorEntry connVirtual))
					{
						reader.AddReference(new IntermediateReference(objItem.Identifier, connVirtual.Identifier, "VirtuallConnectors"));
					}
				}
			}
		}

		/// <summary>
		/// The optional whereClause is appended after a single space. Whether it is empty is also
		/// passed to ProvideSqlStatement. The callback runs once per row, and a return inside it
		/// skips only that row.
		/// </summary>
		private void ReadData(IDictionary<int, ObjectEntry> allTableEntries, IDictionary<Identifier, int> guid2IdDictionary, EaDbReaderBase dbReader,
			string whereClause = null)
		{
			var selectStatement = SqlFactory.ProvideSqlStatement(ReadEaDB.SqlFactory.SqlStatements.t_object, string.IsNullOrEmpty(whereClause));
			if (!String.IsNullOrEmpty(whereClause))
			{
				selectStatement = selectStatement + " " + whereClause;
			}
			this.SqlFactory.ExecuteQueryReadingFunc(selectStatement, (reader) =>
			{
				/* data contains our unique identifier and belongs into the MetaInfo part */
				var guid = reader["ea_guid"].ToInvariantString();
				// The ea_guid value seeds the builder, so builder.Identifier is the key used for
				// errors, references and the model store.
				var builder = new IntermediateObjectBuilder(guid);
				var mib = builder.MetaInfo;

				/* these are required for deciding what properties belong in MetaInfo and what in PropertyBag */
				var objType = reader["Object_Type"].ToInvariantString();
				var objectIdString = reader["Object_ID"].ToInvariantString();
				var classifierString = reader["Classifier"].ToInvariantString();
				var parentId = reader["ParentID"].ToInvariantString();
				var pdata1 = reader["PDATA1"].ToInvariantString();
				var packageId = reader["Package_ID"].ToInvariantString();
				var pdata2 = reader["PDATA2"].ToInvariantString();
				var pdata3 = reader["PDATA3"].ToInvariantString();
				var pdata4 = reader["PDATA4"].ToInvariantString();
				var nType = reader["NType"].ToInvariantString();

				/* MetaInfo */
				mib.AddOrUpdateInfoTag("Object_Type", objType);
				mib.AddEaTableInfoTag(objType == "Package" ? EaTable.t_package : EaTable.t_object);
				// Stereotype is stored both as a MetaInfo tag and in the property bag.
				mib.AddInfoTagFromRecord("Stereotype", reader);
				mib.AddOrUpdateInfoTag("NType", nType);

				/* Property Bag */
				builder.AddInvariantStringFromRecord("PDATA5", reader);
				builder.AddInvariantStringFromRecord("Name", reader);
				builder.AddInvariantStringFromRecord("Alias", reader);
				builder.AddInvariantStringFromRecord("ActionFlags", reader);
				builder.AddInvariantStringFromRecord("Scope", reader);
				builder.AddInvariantStringFromRecord("Abstract", reader);
				builder.AddInvariantStringFromRecord("IsActive", reader);
				builder.AddInvariantStringFromRecord("Multiplicity", reader);
				builder.AddInvariantStringFromRecord("TPos", reader);
				builder.AddInvariantStringFromRecord("Stereotype", reader);
				builder.AddInvariantStringFromRecord("Note", reader);
				builder.AddInvariantStringFromRecord("Version", reader);
				builder.AddInvariantStringFromRecord("Phase", reader);
				builder.AddInvariantStringFromRecord("Author", reader);
				builder.AddInvariantStringFromRecord("Complexity", reader);
				builder.AddInvariantStringFromRecord("Effort", reader);
				builder.AddInvariantStringFromRecord("Style", reader);
				builder.AddInvariantStringFromRecord("Backcolor", reader);
				builder.AddInvariantStringFromRecord("BorderStyle", reader);
				builder.AddInvariantStringFromRecord("BorderWidth", reader);
				builder.AddInvariantStringFromRecord("Fontcolor", reader);
				builder.AddInvariantStringFromRecord("Bordercolor", reader);
				builder.AddInvariantStringFromRecord("GenFile", reader);
				builder.AddInvariantStringFromRecord("GenType", reader);
				builder.AddInvariantStringFromRecord("GenLinks", reader);
				builder.AddInvariantStringFromRecord("Header1", reader);
				builder.AddInvariantStringFromRecord("Header2", reader);
				builder.AddInvariantStringFromRecord("IsLeaf", reader);
				builder.AddInvariantStringFromRecord("IsSpec", reader);
				builder.AddInvariantStringFromRecord("IsRoot", reader);
				builder.AddInvariantStringFromRecord("Persistence", reader);
				builder.AddInvariantStringFromRecord("RunState", reader);
				builder.AddInvariantStringFromRecord("Status", reader);
				builder.AddInvariantStringFromRecord("CreatedDate", reader);
				builder.AddInvariantStringFromRecord("ModifiedDate", reader);
				builder.AddInvariantStringFromRecord("Tagged", reader);
				/* parse style into properties */
				var styleNameValueCol = StyleColumnParser.StyleColumn2NameValueTuples(reader["StyleEx"].ToString(), "", true);
				var styleString = "";
				int defaultImageId = -1;
				foreach (var tuple in styleNameValueCol)
				{
					if (tuple.Item1 == "::DefaultImage")
					{
						int.TryParse(tuple.Item2, out defaultImageId);
					}
					else if (tuple.Item2 == "" && styleNameValueCol.Count == 1)
					{
						styleString = tuple.Item1.Substring(2);
					}
					else
					{
						styleString = styleString + tuple.Item1.Substring(2) + "=" + tuple.Item2 + ";";
					}

				}
				builder.AddStringProperty("StyleEx", styleString);
				builder.AddInvariantStringFromRecord("EventFlags", reader);

				/* RELATIONS */
				builder.AddStringProperty("Package_ID", packageId);
				builder.AddStringProperty("ParentID", parentId);
				builder.AddStringProperty("Classifier", classifierString);

				int objectId;
				// A row without a numeric Object_ID is dropped entirely. It is never added to the
				// model store or the dictionaries.
				if (!Int32.TryParse(objectIdString, out objectId))
				{
					dbReader.AddError(builder.Identifier, new ErrorHandling.UnexpectedTypeReadErrorInfo("Object_ID", objectIdString, typeof(Int32), Category.Error));
					return;
				}
				int parentIdInt = -1;
				// An empty ParentID keeps -1. A non-numeric one is reported, and TryParse leaves
				// 0.
				if (!String.IsNullOrEmpty(parentId) && !Int32.TryParse(parentId, out parentIdInt))
				{
					dbReader.AddError(builder.Identifier, new ErrorHandling.UnexpectedTypeReadErrorInfo("ParentID", parentId, typeof(Int32), Category.InvalidInput));
				}
				int noteLinkId = -1;
				// For Note rows, PDATA2 is the linked object id. It is cleared on success so it is
				// not also stored as a property, and kept as text on failure.
				if (!String.IsNullOrEmpty(pdata2) && objType == "Note")
				{
					if (!Int32.TryParse(pdata2, out noteLinkId))
					{
						dbReader.AddError(builder.Identifier, new ErrorHandling.UnexpectedTypeReadErrorInfo("PDATA2", pdata2, typeof(Int32), Category.InvalidInput));
					}
					else
					{
						pdata2 = "";
					}
				}
				var connectorElementList = new List<int>();
				if (!String.IsNullOrEmpty(pdata4))
				{
					// Example: PDATA4 "a=12;b=x;c=7" yields [12, 7]. Tokens without "=", with more
					// than one "=", or with a non-numeric value are skipped. PDATA4 is cleared for
					// these types even if nothing parsed.
					if (objType == "Note" || objType == "Constraint")
					{
						var tokens = pdata4.Split(';');
						foreach (var token in tokens)
						{
							if (!String.IsNullOrEmpty(token) && token.Contains("="))
							{
								var typeIdPair = token.Split('=');
								if (typeIdPair.Count() == 2)
								{
									var objectIdStr = typeIdPair[1];
									if (!String.IsNullOrEmpty(objectIdStr))
									{
										var objectIdInt = -1;
										if (Int32.TryParse(objectIdStr, out objectIdInt))
										{
											connectorElementList.Add(objectIdInt);
										}
									}
								}
							}
						}
						pdata4 = "";
					}
					else if (nType == "17") // connection end point
					{
						var objectIdInt = -1;
						if (Int32.TryParse(pdata4, out objectIdInt))
						{
							connectorElementList.Add(objectIdInt);
						}
						pdata4 = "";
					}
				}

				string mdInstanceOfValue = reader["Classifier_guid"].ToInvariantString();
				if (!String.IsNullOrEmpty(mdInstanceOfValue))
				{
					// The guid string is used directly as the target, so this Type reference needs
					// no second pass.
					dbReader.AddReference(new IntermediateReference(builder.Identifier, mdInstanceOfValue, "Type"));
				}

				/* EA_INFO: columns below are required for Object_Types of:
				 * i) DIAGRAM Hyperlink (UMLDiagram, Activity, State, Text, InteractionOccuranve)
				 * ii) ALL Other Types
				 */
				int classifierIdInt = -1;
				int compositeDiagramId = -1;

				// Non-hyperlink types use Classifier as a type id, but only when no
				// Classifier_guid is present. Hyperlink types take a composite diagram id instead.
				if (!_hyperlinkTypes.Contains(objType))
				{
					if (!String.IsNullOrEmpty(classifierString) && String.IsNullOrEmpty(mdInstanceOfValue))
					{ /* instance of column may still contain an entry, that instanceOf relationship is used in preference */
						if (!Int32.TryParse(classifierString, out classifierIdInt))
						{
							dbReader.AddError(builder.Identifier, new ErrorHandling.UnexpectedTypeReadErrorInfo("Classifier", classifierString, typeof(Int32), Category.InvalidInput));
						}
					}
				}
				else if (objType == "State")
				{ /* algorithm mapped to wrong column, consider wrong mapping to be the correct behaviour for EA generated code */
					if (!String.IsNullOrEmpty(pdata3))
					{
						// State reads its diagram id from PDATA3; the other hyperlink types use
						// PDATA1.
						if (!Int32.TryParse(pdata3, out compositeDiagramId))
						{
							dbReader.AddError(builder.Identifier,
								new ErrorHandling.UnexpectedTypeReadErrorInfo("PDATA3", pdata3, typeof(Int32), Category.InvalidInput));
						}
						pdata3 = "";
					}
				}
				else if (!String.IsNullOrEmpty(pdata1))
				{
					if (!Int32.TryParse(pdata1, out compositeDiagramId))
					{
						dbReader.AddError(builder.Identifier,
							new ErrorHandling.UnexpectedTypeReadErrorInfo("PDATA1", pdata1, typeof(Int32), Category.InvalidInput));
					}
					pdata1 = ""; /* we store the value only as id, not as property, as per old algorithm */
				}

				// A failed parse leaves packageIdInt at 0. That combines with the check below: a
				// Package row with ParentID 0 is then dropped.
				if (!Int32.TryParse(packageId, out var packageIdInt))
				{
					dbReader.AddError(builder.Identifier,
						new ErrorHandling.UnexpectedTypeReadErrorInfo("Package_ID", packageId, typeof(Int32), Category.InvalidInput));
				}

				/* special case: artifact with default information; ignore objects */
				if (objType == "Package" && parentIdInt == 0 && packageIdInt == 0)
				{
					dbReader.AddError(builder.Identifier, new ErrorHandling.SuperfluousObjectEntryErrorInfo());
					return;
				}

				var packageIdInt2 = -1;
				if (objType == "Package")
				{
					// For packages, PDATA1 holds the package id. An empty PDATA1 fails to parse
					// and is reported, leaving packageIdInt2 at 0.
					if (!Int32.TryParse(pdata1, out packageIdInt2))
					{
						dbReader.AddError(builder.Identifier,
							new ErrorHandling.UnexpectedTypeReadErrorInfo("PDATA1", pdata1, typeof(Int32), Category.InvalidInput));
					}
					pdata1 = ""; /* signalize to the architecture, that this no property i.e. in the property bag, but is represented in the Type column */

					/* find removed package object eventually */
					var oldPkgObj = dbReader.GetAndRemoveObject(builder.Identifier);
					if (oldPkgObj != null)
					{
						// The conflicting earlier object is put back and this row is dropped. The
						// earlier object stays in the store.
						if (oldPkgObj.MetaInfo.GetInfoTag("EaTable") != EaTable.t_package.ToString())
						{ /* duplicate key already exists and is not of table t_package */
							dbReader.AddError(builder.Identifier, new ErrorHandling.DuplicateGuidErrorInfo("t_object", ErrorCode.DuplicateGuid, Category.Error));
							dbReader.TryAddToModelStore(oldPkgObj); /* put the earlier object back */
							return;
						}
						/* merge property bag */
						foreach (var prop in oldPkgObj.PropertyBag)
						{
							// Properties of the earlier object overwrite same-named ones already
							// on the builder.
							builder.AddOrUpdateProperty(prop.Name, prop.Namespace, prop.Value);
						}
						// The old object must be removed so that TryAddToModelStore below accepts
						// the merged one.
						dbReader.RemoveFromModelStore(oldPkgObj);
					}
					else
					{ /* incomplete package */
						dbReader.AddError(builder.Identifier, new ErrorHandling.IncompletePackageErrorInfo(Category.InvalidInput));
						mib.AddOrUpdateInfoTag("IncompletePackage", "true");
					}
				}
				// Cleared PDATA values are still added, as empty strings.
				builder.AddStringProperty("PDATA1", pdata1);
				builder.AddStringProperty("PDATA2", pdata2);
				builder.AddStringProperty("PDATA3", pdata3);
				builder.AddStringProperty("PDATA4", pdata4);

				mib.CalculateEaType();
				// Unmappable types become Undefined, and both parent ids are set to -2.
				// ResolveIdToGuidReferencesUsingCache then treats them as illegal objects and
				// gives them the surrogate owner.
				if (mib.GetInfoTag("EaType") == AllEaTypes.None.ToString())
				{
					mib.AddOrUpdateInfoTag("EaType", AllEaTypes.Undefined.ToString());
					dbReader.AddError(builder.Identifier, new ErrorHandling.UnexpectedTypeReadErrorInfo("Object_Type", objType, typeof(AllEaTypes), Category.Error));
					parentIdInt = INVALID_OBJECT_CODE;
					packageIdInt = INVALID_OBJECT_CODE;
				}
				var entry = new ObjectEntry(builder.Identifier,
					objectId, parentIdInt, packageIdInt, classifierIdInt,
					packageIdInt2, compositeDiagramId, defaultImageId, connectorElementList, noteLinkId);

				var intermediateObject = builder.ToIntermediateObject();
				// A row whose identifier is already in the store is reported and kept out of both
				// dictionaries.
				if (!dbReader.TryAddToModelStore(intermediateObject))
				{
					dbReader.AddError(builder.Identifier, new ErrorHandling.DuplicateGuidErrorInfo("t_object", ErrorCode.DuplicateGuid, Category.Error));
					return;
				}

				// Dictionary.Add throws on a repeated key, so a repeated Object_ID would end the
				// read with an exception.
				allTableEntries.Add(objectId, entry);
				guid2IdDictionary.Add(builder.Identifier, objectId);
			});

		}

		/// <summary>
		/// -2 is distinct from the -1 and 0 values that the owner logic treats as absent.
		/// </summary>
		private const int INVALID_OBJECT_CODE = -2;

		/// <summary>
		/// Types whose PDATA1 or PDATA3 holds a composite diagram id. For all other types,
		/// Classifier holds a type id.
		/// </summary>
		static private readonly string[] _hyperlinkTypes = { "UMLDiagram", "Text", "InteractionOccurrence", "Activity", "State" };
	}
}
