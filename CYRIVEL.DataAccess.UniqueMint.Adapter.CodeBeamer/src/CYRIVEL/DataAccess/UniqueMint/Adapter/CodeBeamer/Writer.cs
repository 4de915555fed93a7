/*
 * Write adapter that pushes model changes to a codebeamer tracker. Save diffs two repository
 * states and passes the differences, together with this writer, to a TransactionCoordinator.
 * ProcessWriteTasks sorts the tasks into create, update and remove lists, maps owner-less tasks to
 * the tracker itself, and creates items level by level so that parents exist first. It applies
 * association references as a later update, retires removed items as obsolete and finishes with
 * the diagram pass. _codebeamerIDs caches GUID-to-ID results for one run and is cleared on each
 * Save.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using SELDAZO.Components.CodeBeamer.OpenApi;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer.Diagrams;
using CYRIVEL.DataAccess.UniqueMint.ModelViews;
using System.Web;
using System.IO;
using Components.CodeBeamer.OpenApi.Api;
using Components.CodeBeamer.OpenApi.Model;
using Components.CodeBeamer.OpenApi.Client;
using DiagramSupport;
using l = MDE.DataAccess.UniqueMint.Resource.ResourceFile;
using res = MDE.DataAccess.UniqueMint.Resource.GARVOTEC;
using Newtonsoft.Json;
using NLog;
using TrackerItem = Components.CodeBeamer.OpenApi.Model.TrackerItem;
using Tracker = Components.CodeBeamer.OpenApi.Model.Tracker;
using TrackerReference = Components.CodeBeamer.OpenApi.Model.TrackerReference;
using FieldReference = Components.CodeBeamer.OpenApi.Model.FieldReference;
using Components.CodeBeamer.OpenApi.ManualConstants;

#endregion

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer
{
	public partial class Writer : IWriteAdapter
	{
		#region Delegates

		/// <summary>
		/// Optional callback that gets the update, create and delete lists before anything is
		/// written; returning false stops ProcessWriteTasks with no changes made.
		/// </summary>
		public delegate bool ConfirmChangesHandler(
			IEnumerable<IWriteTask> updateTasks,
			IEnumerable<IWriteTask> createTasks,
			IEnumerable<IWriteTask> deleteTasks
			);

		#endregion

		#region Private constants

		/// <summary>
		/// Filled by GetEaLink with the URL-encoded model file name and the URL-encoded element
		/// GUID.
		/// </summary>
		private const string EA_LINK_TEMPLATE_STRING = @"ea://{0}/{1}";

		/// <summary>
		/// Sentinel returned by the ID lookups. As ObsoleteItemsCodebeamerId, it also means that no
		/// obsolete folder is configured.
		/// </summary>
		private const int INVALID_CB_ID = -1;

		/// <summary>
		/// Added by SetName; IsObjectSetObsolete detects obsolete items by this prefix.
		/// </summary>
		private const string OBSOLETE_PREFIX = "[OBSOLETE]";

		private const int FIELD_ID_OF_NAME = 3;

		private readonly ConfirmChangesHandler _confirmChangesHandler;

		private static readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();

		#endregion

		#region Private fields

		/// <summary>
		/// Per-run map from GUID, or from the tracker ID as a string, to item ID. It is filled by
		/// ProcessWriteTasks, CreateItem and CreateNewDiagramTrackerItem, and read by the
		/// resolvers. Dictionary.Add throws on a duplicate key, so each key can be added only once
		/// per run.
		/// </summary>
		private readonly Dictionary<string, int> _codebeamerIDs = new Dictionary<string, int>();

		/// <summary>
		/// Created fresh for each UpdateProperties call. It queues sort-order values per item and
		/// applies them together in SyncAllPositions.
		/// </summary>
		private PositionSynchronizer _cbSortOrderOnUpdate;
		private TrackerItemApi _trackerItemApi;
		private TrackerFieldsParser _trackerFieldsParser;
		private readonly List<int> _projectTrackerIds = new List<int>();
		private TrackerFieldMapper _trackerItemFieldsForWrite;

		#endregion

		#region Constructor

		/// <summary>
		/// Placeholder written in place of an empty description or name.
		/// </summary>
		private const string EMPTY_DESCRIPTION = "--";

		private const string WORKITEM_STATUS_OBSOLETE = "Obsolete";

		private const string WORKITEM_STATUS_NEW = "New";

		/// <summary>
		/// When true, an empty task list does not fall through to the diagram pass.
		/// </summary>
		public bool IsStatisticsRun { get; set; }

		private readonly WriterSettings _writerSettings;
		private readonly CodebeamerSettings _codebeamerSettings;

		private string _connectionStringForAssociationWriter;

		public Writer(
			CodebeamerSettings codebeamerSettings,
			Func<IModelReader, IModelReader> converterFactory,
			WriterSettings writerSettings,
			ConfirmChangesHandler confirmChangesHandler = null)
		{
			// Authentication is set on the shared default configuration. Retry on exceptions is a
			// static ApiCall setting, enabled only when an access token is used.
			OpenApi.CodebeamerAuthentication.SetAuthenticationConfiguration(codebeamerSettings);

			ApiCall.RetryOnException = codebeamerSettings.UseAccessToken;
			_codebeamerSettings = codebeamerSettings;
			_converterFactory = converterFactory;

			_confirmChangesHandler = confirmChangesHandler;
			_writerSettings = writerSettings;
		}

		#endregion

		#region Writer methods

		/// <summary>
		/// Equal ObjectIds return an empty set without any API call. Otherwise both states are
		/// viewed read-only and diffed, and the coordinator's result is returned.
		/// </summary>
		public ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to,
			SaveOptions options)
		{
			// Cleared before the early return, so every Save starts with an empty ID cache.
			_codebeamerIDs.Clear();

			if (from == to) 
				return new HashSet<Identifier>();

			var sourceModel = new ReadOnlySelectiveView(repository, from, ReferenceConstraints.All);
			var targetModel = new ReadOnlySelectiveView(repository, to, ReferenceConstraints.All);

			var unidirectionalDifferences =
				repository.Diff(sourceModel, targetModel,
					ReferenceConstraints.Unidirectional, ReferenceConstraints.Bidirectional);
			var transactionCoordinator =
				new TransactionBuilder.TransactionCoordinator(sourceModel, targetModel, _converterFactory, this);
			var updatedObjects = transactionCoordinator.Write(unidirectionalDifferences, options);

			return updatedObjects;
		}

		internal void ProcessWriteTasks(IEnumerable<IWriteTask> tasks, SaveOptions options)
		{
			// Without an obsolete folder, removal tasks are dropped here, so removals are never
			// written in that configuration.
			var writeTasks = _writerSettings.ObsoleteItemsCodebeamerId == INVALID_CB_ID
				? tasks.Where(it => it.CommandType != TaskType.Remove).ToList()
				: tasks.ToList();

			_connectionStringForAssociationWriter = GetExecutingFolderPath(_writerSettings.ConnectionStringOfRelatedEaModel);

			// With nothing to write, the diagram pass still runs, unless this is a statistics run.
			if (writeTasks.Count == 0 && !IsStatisticsRun)
			{
				_logger.Debug("There were no new tasks for the ea-codebeamer synchronization");
				WriteDiagramAttachments();
				return;
			}

			var existingParents = new HashSet<string> { _codebeamerSettings.TrackerId.ToString() };
			// Needed so that items which were created in an earlier run can be used as parents.
			_codebeamerIDs.Add(_codebeamerSettings.TrackerId.ToString(), _codebeamerSettings.TrackerId);
			// Owner-less tasks are root elements: they are mapped to the tracker ID and registered
			// as existing parents, then removed from the list, so no item is created or updated
			// for them.
			foreach (var task in writeTasks.Where(it => string.IsNullOrEmpty(it.IntermediateObjectOwnerGuid.Id)).ToList())
			{
				_logger.Trace("Existing parent added: {0}", task.IntermediateObjectGuid.Id);
				if (!_codebeamerIDs.ContainsKey(task.IntermediateObjectGuid.Id))
					_codebeamerIDs.Add(task.IntermediateObjectGuid.Id, _codebeamerSettings.TrackerId);

				existingParents.Add(task.IntermediateObjectGuid.Id);
				writeTasks.Remove(task);
			}

			_logger.Info("Number of items which will be synchronized on codebeamer: {0}", writeTasks.Count);

			// If only root tasks were present, this returns without the diagram pass, unlike the
			// empty case above.
			if (writeTasks.Count == 0)
			{
				return;
			}

			var createObjectTasks = new List<IWriteTask>();
			var updatePropertyTasks = new List<IWriteTask>();
			var deleteTasks = new List<IWriteTask>();

			// A create task whose GUID is already in EaGuidToCbIdDictionary already has an item,
			// so it becomes an update task with its properties and references instead of creating
			// a duplicate. The cast throws if such a task is not an IElementWriteTask.
			foreach (var writeTask in writeTasks)
			{
				if (writeTask.CommandType == TaskType.Update)
					updatePropertyTasks.Add(writeTask);
				else if (writeTask.CommandType == TaskType.Create)
				{
					if (!_writerSettings.EaGuidToCbIdDictionary.ContainsKey(writeTask.IntermediateObjectGuid.Id))
						createObjectTasks.Add(writeTask);
					else
					{
						// take only the reference properties for association-updates
						updatePropertyTasks.Add(new PropertyWriteTask(TaskType.Update, writeTask.IntermediateObjectGuid,
							writeTask.MetaInfo, ((IElementWriteTask)writeTask).IntermediateObject.PropertyBag, writeTask.IntermediateReferences, writeTask.IntermediateObjectOwnerGuid));
					}
				}
				else if (writeTask.CommandType == TaskType.Remove)
					deleteTasks.Add(writeTask);
			}

			if (_confirmChangesHandler != null && !_confirmChangesHandler(updatePropertyTasks, createObjectTasks, deleteTasks))
			{
				_logger.Info("The user blocked the synchronization because he wanted to choose another codebeamer tracker.");
				return;
			}

			// Create tasks with "association_" references are split in two. The item is first
			// created without those references, and the references are applied during the update
			// phase, when the target items exist as well.
			foreach (var taskWithReferences in createObjectTasks.OfType<IElementWriteTask>().Where(it => it.IntermediateReferences.Any(a => a.GroupName.StartsWith("association_", StringComparison.Ordinal))).ToList())
			{
				// Create an update task containing only the references for later...
				updatePropertyTasks.Add(new PropertyWriteTask(TaskType.Update, taskWithReferences.IntermediateObjectGuid, taskWithReferences.MetaInfo,
					Enumerable.Empty<IntermediateProperty>(),
					taskWithReferences.IntermediateReferences.Where(a => a.GroupName.StartsWith("association_", StringComparison.Ordinal)), taskWithReferences.IntermediateObjectOwnerGuid));

				// .. and create an create-item-task containing all the properties (=remove the references)
				createObjectTasks.Remove(taskWithReferences);
				createObjectTasks.Add(new ElementWriteTask(TaskType.Create, taskWithReferences.IntermediateObjectGuid, taskWithReferences.MetaInfo, taskWithReferences.IntermediateObject, taskWithReferences.IntermediateReferences.Where(a => !a.GroupName.StartsWith("association_", StringComparison.Ordinal)), taskWithReferences.IntermediateObjectOwnerGuid));
			}

			// These three calls only log the lists at trace level; nothing is sent to codebeamer.
			WriteTasks(createObjectTasks, "Creating items for classes which are side of a connection (they must exist before connecting");
			WriteTasks(updatePropertyTasks, global::Messages.MessageStrings.Z());
			WriteTasks(deleteTasks, global::Messages.MessageStrings.z());

			_logger.Trace(l.ENTER);
			InitCodebeamerConfiguration();

			// Every settings key becomes an existing parent, even when its value doesn't parse.
			// Only uncached, non-numeric keys with numeric values are added to the ID cache.
			foreach (var keyValuePair in _writerSettings.EaGuidToCbIdDictionary)
			{
				existingParents.Add(keyValuePair.Key);

				if (_codebeamerIDs.ContainsKey(keyValuePair.Key))
					continue;

				if (IsParsable(keyValuePair.Key))
					continue;

				if (IsParsable(keyValuePair.Value))
					_codebeamerIDs.Add(keyValuePair.Key, Convert.ToInt32(keyValuePair.Value));
			}

			_logger.Trace("CreateItems");
			CreateItems(createObjectTasks, existingParents);

			_logger.Trace("UpdateProperties");
			// Update tasks are rewritten to numeric ID strings before they are applied; see
			// ConvertToCodebeamerGuid.
			UpdateProperties(ConvertToCodebeamerGuid(updatePropertyTasks.OfType<IPropertyWriteTask>()).ToList(), existingParents);

			// Because removal tasks were already filtered out at the start when no folder is set,
			// deleteTasks is empty in the else branch.
			if (_writerSettings.ObsoleteItemsCodebeamerId > INVALID_CB_ID)
			{
				_logger.Trace("RemoveItems: Moving to obsolete.");
				RemoveItems(deleteTasks, existingParents);
			}
			else
			{
				_logger.Trace("RemoveItems: Set status to obsolete.");
			}

			_logger.Debug("There were no new tasks for the ea-codebeamer synchronization");
			WriteDiagramAttachments();
		}

		/// <summary>
		/// Creates items in passes. Each pass creates the tasks whose owner is already a known
		/// parent, ordered by owner GUID and then by sort order, registers them as parents and
		/// drops them from the list. For example, A under root, B under A and C under B take three
		/// passes. A task counts as created even if the API returned no item.
		/// </summary>
		private void CreateItems(List<IWriteTask> createTasks, HashSet<string> existingParents)
		{
			int initialNumberOfOperations = createTasks.Count;

			// there are items from multiple levels in the create tasks - first create those without dependency, 
			// then the dependent ones and so on.
			while (createTasks.Any())
			{
				foreach (var task in createTasks.Where(it => existingParents.Contains(it.IntermediateObjectOwnerGuid?.Id)).OrderBy(it => it.IntermediateObjectOwnerGuid?.Id).ThenBy(it => CreateSortIndexForParent(it)))
				{
					// web service calls - create the new items/architecture elements
					_logger.Info("Command: {0}; MetaInfo: {1}; GUID of object: {2};", task.CommandType, task.MetaInfo, task.IntermediateObjectGuid.Id);
					CreateItem(task);
					existingParents.Add(task.IntermediateObjectGuid.Id);
				}

				createTasks.RemoveAll(it => existingParents.Contains(it.IntermediateObjectGuid.Id));

				// This compares against the count from the last pass, so any pass that creates
				// nothing throws here.
				if (initialNumberOfOperations == createTasks.Count)
				{
					throw new ApplicationException("There is an error in the hierarchy of the update tasks. Some parents could not be determined.");
				}
				initialNumberOfOperations = createTasks.Count;
			}
		}

		/// <summary>
		/// Returns the sort-order property as an int, or 0 when it is absent or empty.
		/// Convert.ToInt32 throws on a non-numeric value.
		/// </summary>
		private object CreateSortIndexForParent(IWriteTask task)
		{
			var valueOfOrder = 0;

			IEnumerable<IntermediateProperty> intermediateProperties = null;
			if (task is IElementWriteTask elementWriteTask)
			{
				intermediateProperties = elementWriteTask.IntermediateObject.PropertyBag;
			}
			else if (task is IPropertyWriteTask propertyWriteTask)
			{
				intermediateProperties = propertyWriteTask.IntermediateProperties;
			}

			if (intermediateProperties != null)
			{
				var valueOrder = intermediateProperties.FirstOrDefault(it => it.Name.Equals(l.SORT_ORDER_PATH_IN_MODEL));
				if (!string.IsNullOrEmpty(valueOrder.Value))
					valueOfOrder = Convert.ToInt32(valueOrder.Value);
			}

			return valueOfOrder;
		}

		/// <summary>
		/// Maps each property to a tracker field. Custom fields go into CustomFields, a few names
		/// are handled by the switch, and the rest are set by reflection on the TrackerItem
		/// property with the same name. It then adds the GUID to the l.ID field, fills
		/// placeholders, creates the item and caches its ID. Any exception is logged and rethrown,
		/// which stops CreateItems.
		/// </summary>
		private void CreateItem(IWriteTask task)
		{
			try
			{
				var intermediateProps = ((IElementWriteTask)task).IntermediateObject;
				var newItem = new TrackerItem();

				foreach (var intermediateProperty in intermediateProps.PropertyBag)
				{
					// An unmapped sort-order property is expected, because it only drives
					// ordering; any other unmapped property is reported.
					var field = GetFieldByPath(intermediateProperty, out int fieldId, out string name);
					if (field == null)
					{
						if (!name.Equals(l.SORT_ORDER_PATH_IN_MODEL))
						{
							_logger.Warn("property not used. Field name: " + intermediateProperty.Name);
						}
						continue;
					}

					if (fieldId == 13)
						_logger.Debug("Found link to element!!!");

					if (string.IsNullOrEmpty(name))
						name = field.Name;

					var trackerItemFieldMetadata = _trackerItemFieldsForWrite.CreateFromFieldId(field.ID, intermediateProperty.Value, false);
					// For a lookup-list field, a non-empty value that isn't in the list aborts the
					// whole run; an empty value just leaves the field unset.
					if (trackerItemFieldMetadata.ValueNotFoundInLookup)
					{
						if (!string.IsNullOrEmpty(intermediateProperty.Value))
							throw new ApplicationException($"Field {trackerItemFieldMetadata.FieldName} can only take values from a fixed value list. The value {intermediateProperty.Value} could not be found in the lookup in codebeamer.");
						continue;
					}
					if (trackerItemFieldMetadata.FieldTypeNotSupported)
					{
						_logger.Warn("Field type not supportet for update in codebeamer; Field: " + trackerItemFieldMetadata.FieldName + "; Value: " + intermediateProperty.Value);
						continue;
					}

					if (trackerItemFieldMetadata.IsCustomProperty)
					{
						_logger.Trace("CodeBeamerWriter: CreateItem: Found custom-property {0}", intermediateProperty);
						(newItem.CustomFields ?? (newItem.CustomFields = new List<AbstractFieldValue>()))
							.Add(trackerItemFieldMetadata.Value as AbstractFieldValue);
						continue;
					}

					if (string.IsNullOrEmpty(name))
					{
						_logger.Warn("Constant for property not found. ID: " + fieldId);
						continue;
					}

					// Only the name is written from this group; rich text only forces the wiki
					// format, and the other kinds are logged and not written.
					switch (name)
					{
						case l.KIND_NAME:
							_logger.Trace("Found KIND name");
							newItem.Name = intermediateProperty.Value;
							continue;
						case l.KIND_NAME_CAPITAL:
						case l.KIND_TYPE:
						case l.KIND_STEREOTYPE:
						case l.KIND_VALUE:
							_logger.Trace("Found name {0} / value {1}", name, intermediateProperty.Value);
							continue;
						case var otherName when otherName == global::Messages.MessageStrings.ak():
							_logger.Trace("Found name {0} / value {1}", name, intermediateProperty.Value);
							continue;
						case l.KIND_RICHTEXT:
							_logger.Trace("Found RICH_TEXT");
							newItem.DescriptionFormat = TrackerItem.DescriptionFormatEnum.Wiki;
							continue;
					}

					try
					{
						// GetProperty without IgnoreCase needs an exact match with a public
						// TrackerItem property. A value of the wrong type makes SetValue throw,
						// which is logged and only skips that property.
						var createProperty = newItem.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
						if (createProperty != null && createProperty.CanWrite && trackerItemFieldMetadata.Value != null)
						{
							_logger.Trace("Value: {0} - Type: {1}", name, fieldId);
							createProperty.SetValue(newItem, trackerItemFieldMetadata.Value);
						}
					}
					catch (Exception ex)
					{ _logger.Error(ex, "Value could not be parsed because it has the wrong type."); }
				}

				// Wiki format is set in every case, whether or not a rich-text property was
				// present.
				newItem.DescriptionFormat = TrackerItem.DescriptionFormatEnum.Wiki;

				// object id
				var objectIdMetadata = _trackerItemFieldsForWrite.CreateFromFieldName(l.ID, intermediateProps.Identifier.Id, false);
				// The GUID in the l.ID field is the field by which InitCodebeamerConfiguration
				// picks the searchable trackers. Without it, creation stops with
				// InvalidDataException.
				if (objectIdMetadata != null && objectIdMetadata.Value != null)
				{
					(newItem.CustomFields ?? (newItem.CustomFields = new List<AbstractFieldValue>()))
						.Add(objectIdMetadata.Value as AbstractFieldValue);
				}
				else
					throw new System.IO.InvalidDataException(string.Format(res.CB_FIELDS_NOT_FOUND, _codebeamerSettings.TrackerId));

				if (string.IsNullOrEmpty(newItem.Description))
					newItem.Description = EMPTY_DESCRIPTION;

				if (string.IsNullOrEmpty(newItem.Name))
					newItem.Name = EMPTY_DESCRIPTION;

				var json = JsonConvert.SerializeObject(newItem);
				_logger.Trace("New item that will be created on codebeamer: " + json);

				var parentElementEaGuid = task.IntermediateObjectOwnerGuid.Id;
				// The owner is resolved in the configured tracker only. A positive ID other than
				// the tracker ID makes the new item its child; the tracker ID, 0 or -1 put it at
				// root.
				var newParentId = GetIdOfCbObjectOrCreateAndStoreNewId(parentElementEaGuid);

				int cbItemId = 0;
				if (newParentId > 0 && newParentId != _codebeamerSettings.TrackerId)
				{
					var item = ApiCall.Execute(()=>_trackerItemApi.CreateTrackerItem(_codebeamerSettings.TrackerId, newParentId, null, null, newItem));

					if (item != null)
					{
						_codebeamerIDs.Add(task.IntermediateObjectGuid.Id, item.Id);
						cbItemId = item.Id;
					}
				}
				else
				{
					var item = ApiCall.Execute(()=>_trackerItemApi.CreateTrackerItem(_codebeamerSettings.TrackerId, null, null, null, newItem));

					if (item != null)
					{
						_codebeamerIDs.Add(task.IntermediateObjectGuid.Id, item.Id);
						cbItemId = item.Id;
					}
				}


				// *** Create Association ***
				if (cbItemId > 0 && _writerSettings.WriteNavigationLinks)
				{
					// The navigation association is added only when WriteNavigationLinks is set
					// and the item was actually created.
					string url = GetEaLink(intermediateProps.Identifier.Id);

					CreateNewAssociation(cbItemId, url);
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, global::Messages.MessageStrings.aq());
				throw;
			}
		}

		private void CreateNewAssociation(int cbItemId, string markupUrl)
		{
			var associationApi = new global::Components.CodeBeamer.OpenApi.Api.AssociationApi(global::Components.CodeBeamer.OpenApi.Client.Configuration.Default);

			var association = new global::Components.CodeBeamer.OpenApi.Model.Association(
				source: new AbstractReference(cbItemId, null, l.ASSOCIATION),
				markup: markupUrl,
				associationType: new AssociationTypeReference(9, null, "References")
			);

			ApiCall.Execute(() => associationApi.CreateAssociation(association));
		}

		/// <summary>
		/// Applies all update tasks, then syncs the queued sort positions in one step at the end.
		/// Updated items are also registered as existing parents.
		/// </summary>
		private void UpdateProperties(IEnumerable<IPropertyWriteTask> tasks, HashSet<string> existingParents)
		{
			_cbSortOrderOnUpdate = new PositionSynchronizer(_trackerItemApi);

			foreach (var task in tasks)
			{
				_logger.Info("UpdateProperty: Command: {0}; MetaInfo: {1}; GUID of object: {2};", task.CommandType, task.MetaInfo, task.IntermediateObjectGuid.Id);

				UpdateProperty(task);
				existingParents.Add(task.IntermediateObjectGuid.Id);
			}

			_cbSortOrderOnUpdate.SyncAllPositions();
		}

		/// <summary>
		/// Sort order is queued, not written. The description is extended with the stored diagram
		/// markup, and each other field is sent in its own call. Afterwards the association
		/// references go in one update, the item is moved if its parent changed, and an item that
		/// was obsolete gets status New again.
		/// </summary>
		private void UpdateProperty(IPropertyWriteTask task)
		{
			try
			{
				var cbItemId = GetIdOfCbObjectOrCreateAndStoreNewId(task.IntermediateObjectGuid.Id);

				// Because the task IDs were already converted, an unresolved GUID arrives as "-1"
				// and is rejected here.
				if (cbItemId == INVALID_CB_ID)
				{
					_logger.Error("There is no codebeamer item yet with guid " + task.IntermediateObjectGuid.Id +
									  " - Please synchronize your new elements first.");
					return;
				}

				var trackerItemFieldsForUpdate = new UpdateTrackerItemField
				{
					FieldValues = new List<AbstractFieldValue>()
				};
				// Read before any field is written, because the name update below replaces the
				// name that may carry the obsolete prefix.
				bool objectIsObsolete = IsObjectSetObsolete(cbItemId);

				foreach (var intermediateProperty in task.IntermediateProperties)
				{
					if (intermediateProperty.Name.Equals(l.SORT_ORDER_PATH_IN_MODEL))
					{
						_cbSortOrderOnUpdate.QueueItem(cbItemId, intermediateProperty.Value);
						continue;
					}

					var field = GetFieldByPath(intermediateProperty, out int fieldId, out string name);
					if (field == null)
					{
						_logger.Warn("There a no definition for the id of " + intermediateProperty.Name);
						continue;
					}

					if (string.IsNullOrEmpty(name))
						name = field.Name;   // is to check with description field

					string value = intermediateProperty.Value;
					// Keeps diagram images that were attached earlier: text "T" with stored markup
					// M becomes "T" + NEW_LINE_MARKUP + M, and an empty text with no markup
					// becomes "--".
					if (name.Equals(l.KIND_DESCRIPTION))
					{
						if (_writerSettings.EaDiagramAttachments.TryGetValue(cbItemId, out CodebeamerAttachment existingDiagram))
						{
							// append the existing attachment markup to the description and write to codebeamer
							var existingMarkup = existingDiagram.Markup;
							if (!string.IsNullOrEmpty(existingMarkup))
							{
								value = value + DescriptionParser.NEW_LINE_MARKUP + existingMarkup;
							}
						}
						if (string.IsNullOrEmpty(value))
							value = EMPTY_DESCRIPTION;
					}

					var trackerItemFieldMetadata = _trackerItemFieldsForWrite.PrepareByFieldId(field.ID,
						value, true);
					if (trackerItemFieldMetadata.ValueNotFoundInLookup && !string.IsNullOrEmpty(intermediateProperty.Value))
						throw new ApplicationException($"Field {trackerItemFieldMetadata.FieldName} can only take values from a fixed value list. The value {intermediateProperty.Value} could not be found in the lookup in codebeamer.");
					// if valueNotFoundInLookup && value set to empty => do nothing


					//update is nessesary for valueNotFound - so that restricted lists are cleared if values are non-existent
					if (trackerItemFieldMetadata.IsCustomProperty || trackerItemFieldMetadata.FieldTypeNotSupported)
					{
						// Custom properties are written only at creation; on update they are
						// skipped together with unsupported types.
						_logger.Warn("Field type not supportet for update in codebeamer; Field: " + name);
						continue;
					}
					if (string.IsNullOrEmpty(name))
					{
						_logger.Warn("Constant for property not found. ID: " + fieldId);
						continue;
					}

					var updateFieldLocal = new UpdateTrackerItemField
					{
						FieldValues = new List<AbstractFieldValue>()
					};

					// Kinds in the first group are never written on update. A name update that
					// throws propagates to the outer catch, whereas errors on the default path
					// below are only logged.
					switch (name)
					{
						case l.KIND_NAME_CAPITAL:
						case l.KIND_TYPE:
						case l.KIND_STEREOTYPE: // set-name to codebeamer should leave the Stereotype readonly. There is a STEREOTYPE-field in the tracker.
						case l.KIND_VALUE:
						case l.KIND_RICHTEXT:
							_logger.Trace("Found KIND/TYPE name; name:{0} value:{1}", name, intermediateProperty.Value);
							continue;
						case var otherName when otherName == global::Messages.MessageStrings.ak() || otherName == global::Messages.MessageStrings.at():
							_logger.Trace("Found KIND/TYPE name; name:{0} value:{1}", name, intermediateProperty.Value);
							continue;
						case l.KIND_NAME:
							updateFieldLocal.FieldValues.Add(trackerItemFieldMetadata.Value as AbstractFieldValue);
							ApiCall.Execute(() =>
								_trackerItemApi.UpdateCustomFieldTrackerItem(cbItemId, false, updateFieldLocal));
							continue;
					}
					try
					{
						updateFieldLocal.FieldValues.Add(trackerItemFieldMetadata.Value as AbstractFieldValue);
						ApiCall.Execute(() =>
							_trackerItemApi.UpdateCustomFieldTrackerItem(cbItemId, false, updateFieldLocal));
					}
					catch (Exception ex)
					{
						_logger.Error(ex, "Value could not be set in model. Please check if the syntax is correct for codebeamer and codebeamer is avalable. Field: "
		  + trackerItemFieldMetadata.FieldName + "; type: " + trackerItemFieldMetadata.FieldType + "; value: " + value + ".");
					}
				}

				// trackerItemFieldsForUpdate is filled only by AddReferences, so the call below
				// sends association fields only, and only if any were collected.
				AddReferences(task, trackerItemFieldsForUpdate);

				// update codebeamer
				var json = JsonConvert.SerializeObject(trackerItemFieldsForUpdate);
				_logger.Trace("CodeBeamerWriter: UpdateProperty: {0}", json);
				if (trackerItemFieldsForUpdate.FieldValues.Count > 0)
				{
					ApiCall.Execute(() =>
						_trackerItemApi.UpdateCustomFieldTrackerItem(cbItemId, false, trackerItemFieldsForUpdate));
				}

				// The item is read again after the updates, so the Version used for the move is
				// current.
				var currentCbItem = ApiCall.Execute(() => _trackerItemApi.GetTrackerItem(cbItemId));
				var newParent = GetIdOfCbObjectOrCreateAndStoreNewId(task.IntermediateObjectOwnerGuid.Id);

				if (newParent == INVALID_CB_ID) {
					_logger.Error("There is no codebeamer item yet with guid " + task.IntermediateObjectGuid.Id + " as parent - Item could not be created: " + task.IntermediateObjectOwnerGuid.Id);
				}
				// If the parent lookup failed, newParent is -1 and the move is skipped. A null item
				// throws on .Version.
				if (newParent != INVALID_CB_ID && currentCbItem?.Parent?.Id != newParent)
					MoveObjectToNewParent(cbItemId, currentCbItem.Version, newParent);

				if (objectIsObsolete)
					CheckStatusMoveToObsolete(cbItemId);
			}
			catch (Exception ex)
			{
				_logger.Error(ex, global::Messages.MessageStrings.aY());
				throw;
			}
		}

		/// <summary>
		/// Prefix match ignoring case; false when the item can't be read.
		/// </summary>
		private bool IsObjectSetObsolete(int cbItemId)
		{
			var item = ApiCall.Execute(() => _trackerItemApi.GetTrackerItem(cbItemId));

			return item != null && item.Name.StartsWith(OBSOLETE_PREFIX, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Groups "association_&lt;n&gt;" references by n, which is the field ID; for example
		/// "association_1234" targets field 1234. Unknown fields are skipped. If a parent-selection
		/// reference exists but nothing resolves, an empty choice value is sent, which clears the
		/// field. Only association, work-item and type fields get a value.
		/// </summary>
		private void AddReferences(IPropertyWriteTask task, UpdateTrackerItemField updateField)
		{
			// so that references can be added and existing deleted
			foreach (var refToCode in task.IntermediateReferences.Where(it => it.GroupName.StartsWith("association_", StringComparison.Ordinal)).GroupBy(it => Convert.ToInt32(it.GroupName.Replace("association_", string.Empty))))
			{
				int id = refToCode.Key;
				string type = GetFieldNameById(id);

				var references = refToCode.ToList();

				// get field definition
				var field = _trackerFieldsParser.GetField(id);
				if (field == null)
				{
					_logger.Warn("There a no definition for the id of " + type);
					continue;
				}

				List<AbstractReference> refList = GetReferenceForAssociation(references, task.IntermediateObjectGuid, l.ASSOCIATION);

				if (references.Any(it => it.Target == (Identifier)l.PARENT_SELECTION_NAME_CONSTANT) || refList.Any()) // if there are no post-references - don't add the value of "parent" as a reference to the target field
				{
					//create association class object
					AbstractFieldValue field_value = null;
					if (field.Type == l.CB_TYPE_ASSOCIATION || field.Type == l.CB_TYPE_WORKITEM || field.Type == l.CB_TYPE)
						field_value = new ChoiceFieldValue(id: id, type: l.CB_TYPE_WORKITEM, values: refList);

					if (field_value != null)
						updateField.FieldValues.Add(field_value);
				}
				else
				{
					_logger.Debug($"Association of type {type} ({id}) to parent is skipped because there is no target existing");
				}
			}
		}

		/// <summary>
		/// For each reference, the end that is not sourceId is resolved; a reference whose both
		/// ends equal sourceId adds nothing. The IDs were already converted, so an unresolved end
		/// arrives as "-1" and is skipped.
		/// </summary>
		private List<AbstractReference> GetReferenceForAssociation(List<IntermediateReference> _references,
			Identifier sourceId, string typeName)
		{
			List<AbstractReference> value = new List<AbstractReference>();

			foreach (var reference in _references)
			{
				if (reference.Source.Id != sourceId.Id)
				{
					var newId = GetIdOfCbObjectOrCreateAndStoreNewIdSearchParent(reference.Source.Id);
					if (newId == INVALID_CB_ID)
					{
						_logger.Debug($"Source of reference could not be found while synchronizing... External document?: {reference.Target.Id}. Reference is skipped.");
						continue;
					}

					AbstractReference abstractReferenceValue = new AbstractReference(newId, type: typeName);
					value.Add(abstractReferenceValue);
				}
				else if (reference.Target.Id != sourceId.Id)
				{
					var newId = GetIdOfCbObjectOrCreateAndStoreNewIdSearchParent(reference.Target.Id);
					if (newId == INVALID_CB_ID)
					{
						_logger.Debug($"Target of reference could not be found while synchronizing... External document?: {reference.Target.Id}. Reference is skipped.");
						continue;
					}

					AbstractReference abstractReferenceValue = null;
					if (IsParsable(reference.Target.Id))
					{
						abstractReferenceValue = new AbstractReference(newId, type: typeName);
					}
					else
					{
						abstractReferenceValue = new AbstractReference(newId, type: typeName);
					}

					value.Add(abstractReferenceValue);
				}
			}

			return value;
		}

		/// <summary>
		/// The full list is passed so that RemoveItem can see whether an item's owner is also being
		/// removed.
		/// </summary>
		private void RemoveItems(List<IWriteTask> tasks, HashSet<string> existingParents)
		{
			foreach (var task in tasks)
			{
				_logger.Info("RemoveItems: Command: {0}; MetaInfo: {1}; GUID of object: {2};", task.CommandType, task.MetaInfo, task.IntermediateObjectGuid.Id);

				// web service calls marking the status as "obsolete"
				RemoveItem(task, tasks);
			}
		}

		/// <summary>
		/// Returns true when the status is already Obsolete; otherwise it sets the status and
		/// returns whether that succeeded.
		/// </summary>
		private bool IsObjectStatusObsolete(int cbItemId)
		{
			var item = ApiCall.Execute(() => _trackerItemApi.GetTrackerItem(cbItemId));

			if (item.Status.Name.Equals(WORKITEM_STATUS_OBSOLETE, StringComparison.InvariantCultureIgnoreCase))
				return true;

			return SetStatus(cbItemId, WORKITEM_STATUS_OBSOLETE);
		}

		/// <summary>
		/// Proceeds only when the status is Obsolete and then sets it to New. A failure, such as a
		/// workflow without that transition, is logged only as a warning.
		/// </summary>
		private void CheckStatusMoveToObsolete(int cbItemId)
		{
			try
			{
				var item = ApiCall.Execute(() => _trackerItemApi.GetTrackerItem(cbItemId));

				if (item.Status.Name.Equals(WORKITEM_STATUS_NEW, StringComparison.InvariantCultureIgnoreCase) ||
					!item.Status.Name.Equals(WORKITEM_STATUS_OBSOLETE, StringComparison.InvariantCultureIgnoreCase))
					return;

				SetStatus(cbItemId, WORKITEM_STATUS_NEW);
			}
			catch (Exception ex)
			{
				_logger.WarnException(string.Format("Element is probably moved to obsolete. Missing status transition from Obsolete to New (item-id: {0})", cbItemId, WORKITEM_STATUS_NEW), ex);
			}
		}

		/// <summary>
		/// False when the status field or the status value can't be found; true once the update
		/// call has been made.
		/// </summary>
		private bool SetStatus(int cbItemId, string nameOfStatus)
		{
			bool returnValue = false;

			var fieldValue = _trackerItemFieldsForWrite.CreateDefaultChoice(nameOfStatus);

			if (fieldValue.FieldNotFound)
			{
				_logger.Warn(string.Format(l.CANT_SET_STATUS_FIELD_NOT_FOUND, cbItemId));
			}
			else if (fieldValue.ValueNotFoundInLookup)
			{
				_logger.Warn(string.Format(l.CANT_SET_STATUS_VALUE_NOT_FOUND, cbItemId, nameOfStatus));
			}
			else
			{
				var updateFieldLocal = new UpdateTrackerItemField
				{
					FieldValues = new List<AbstractFieldValue>()
					{
						fieldValue.Value as AbstractFieldValue
					}
				};
				// Call REST API

				var item = ApiCall.Execute(() =>
					_trackerItemApi.UpdateCustomFieldTrackerItem(cbItemId, false, updateFieldLocal));
				returnValue = true;
			}

			return returnValue;
		}

		/// <summary>
		/// Writes "[OBSOLETE]" followed by the current name into field 3; returns false only when
		/// that field is missing.
		/// </summary>
		private bool SetName(int cbItemId, string name)
		{
			var fieldValue = ApiCall.Execute(() => _trackerItemFieldsForWrite.PrepareByFieldId(FIELD_ID_OF_NAME,
				OBSOLETE_PREFIX + name, true));
			if (fieldValue.FieldNotFound)
			{
				_logger.Warn(l.CANT_SET_NAME_FIELD_NOT_FOUND);
				return false;
			}

			var updateFieldLocal = new UpdateTrackerItemField
			{
				FieldValues = new List<AbstractFieldValue>()
				{
					fieldValue.Value as AbstractFieldValue
				}
			};
			// Call REST API

			var item = ApiCall.Execute(() =>
				_trackerItemApi.UpdateCustomFieldTrackerItem(cbItemId, false, updateFieldLocal));
			return true;
		}

		// OBSOLETE / DISABLED OBJECTS FOR CODEBEAMER
		private void RemoveItem(IWriteTask task, List<IWriteTask> tasksIncludingDependencies)
		{
			// Marks the item obsolete by status and name prefix. It moves the item to the obsolete
			// folder only when its owner is not also being removed, so in a removed branch only
			// the topmost item is moved and its children stay under it. Exceptions are logged and
			// rethrown.
			try
			{
				var cbItemId = GetIdOfCbObjectOrCreateAndStoreNewId(task.IntermediateObjectGuid.Id);

				if (cbItemId == INVALID_CB_ID)
				{
					_logger.Error("There is no codebeamer item yet with guid " +
								  task.IntermediateObjectGuid.Id + " - Please synchronize your new elements first.");
					return;
				}

				var item = ApiCall.Execute(() => _trackerItemApi.GetTrackerItem(cbItemId));

				if (item == null)
				{
					_logger.Warn("Element not found in codebeamer but in EA. (GUID): " +
								  task.IntermediateObjectGuid.Id + "- Element is removed.");
					return;
				}

				if (IsObjectStatusObsolete(cbItemId))
				{
					_logger.Debug("(GUID): " + task.IntermediateObjectGuid.Id +
								  "- Status already set to " + WORKITEM_STATUS_OBSOLETE);
				}

				if (item.Name.StartsWith(OBSOLETE_PREFIX))
				{
					_logger.Debug("(GUID): " + task.IntermediateObjectGuid.Id +
					  "- Name already starts with [OBSOLETE].");
				}
				else if (SetName(cbItemId, item.Name))
				{
					_logger.Debug("(GUID): " + task.IntermediateObjectGuid.Id +
					  "- Name of object set to " + item.Name + " with prefix [OBSOLETE].");
				}

				if (!tasksIncludingDependencies
					.Any(it => it.IntermediateObjectGuid == task.IntermediateObjectOwnerGuid))
				{
					var idOfNewParent = _writerSettings.ObsoleteItemsCodebeamerId;
					if (idOfNewParent == INVALID_CB_ID)
					{
						_logger.Error("There is no codebeamer item yet with guid " + task.IntermediateObjectGuid.Id +
										  " as parent - Item could not be created: " + task.IntermediateObjectOwnerGuid.Id);
					}

					if (item?.Parent?.Id == idOfNewParent)
					{
						_logger.Debug("(GUID): " + task.IntermediateObjectGuid.Id +
									  "- Is already moved to obsolete folder.");
						return;
					}

					MoveObjectToNewParent(cbItemId, item.Version, idOfNewParent);
					_logger.Debug("(GUID): " + task.IntermediateObjectGuid.Id +
								  "- moved to obsolete.");
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, global::Messages.MessageStrings.Bj());
				throw;
			}
		}

		/// <summary>
		/// A target equal to the tracker ID moves the item to tracker root; any other ID makes it a
		/// child of that item. version must come from a fresh read of the item.
		/// </summary>
		private void MoveObjectToNewParent(int id, int version, int idOfNewParent)
		{
			//https://codebeamer.com/cb/wiki/6322216#Move_tracker_item
			var revision = new TrackerItemRevision(version: version, id: id);
			if (idOfNewParent == _codebeamerSettings.TrackerId)
				ApiCall.Execute(() => _trackerItemApi.AddChildToTracker(_codebeamerSettings.TrackerId, revision));
			else
				ApiCall.Execute(() => _trackerItemApi.AddChildToTrackerItem(idOfNewParent, revision));
		}

		/// <summary>
		/// Only logs the tasks at trace level; nothing is written.
		/// </summary>
		private static void WriteTasks(IEnumerable<IWriteTask> writeTasks, string message)
		{
			_logger.Trace("WriteTask: " + message);

			foreach (var task in writeTasks)
			{
				_logger.Trace("ID: {0} - ParentID: {1}", task.IntermediateObjectGuid.Id, task.IntermediateObjectOwnerGuid?.Id);
			}
		}

		private string GetEaLink(string eaId)
		{
			return string.Format(EA_LINK_TEMPLATE_STRING, HttpUtility.UrlEncode(_connectionStringForAssociationWriter), HttpUtility.UrlEncode(eaId));
		}
		private string GetExecutingFolderPath(string pathOfModel)
		{
			if (!string.IsNullOrEmpty(pathOfModel) && !pathOfModel.ToLower().Contains("http://"))
				return Path.GetFileName(pathOfModel);

			return pathOfModel;
		}

		/// <summary>
		/// Numeric strings are treated throughout as codebeamer IDs rather than GUIDs.
		/// </summary>
		private static bool IsParsable(string value)
		{
			return int.TryParse(value, out int _);
		}

		#endregion

		#region Data converter and helper methods

		private readonly Func<IModelReader, IModelReader> _converterFactory;

		/// <summary>
		/// Replaces the description text with three lines: l.HASH plus the GUID, the diagram
		/// description, and l.END_HASH. No hash is computed here; the MD5 is kept on the attachment
		/// markup.
		/// </summary>
		internal static void AddMD5HashToDescription(DescriptionParser newDescription, DiagramRecord diagramImage)
		{
			StringBuilder newDescriptionBuilder = new StringBuilder();
			newDescriptionBuilder.AppendLine(l.HASH + diagramImage.DiagramGuid);
			newDescriptionBuilder.AppendLine(diagramImage.Description);
			newDescriptionBuilder.AppendLine(l.END_HASH);
			newDescription.Description = newDescriptionBuilder.ToString();
		}

		/// <summary>
		/// Rewrites the object, owner and both ends of each reference to numeric ID strings. An
		/// unresolved GUID becomes "-1", which the later resolvers return as INVALID_CB_ID through
		/// int.TryParse.
		/// </summary>
		private PropertyWriteTask ConvertToCodebeamerGuid(IPropertyWriteTask task)
		{
			return new PropertyWriteTask(task.CommandType, (Identifier)ConvertToCodebeamerGuid(task.IntermediateObjectGuid.Id), task.MetaInfo,
				task.IntermediateProperties, ConvertToCodebeamerGuid(task.IntermediateReferences), (Identifier)ConvertToCodebeamerGuid(task.IntermediateObjectOwnerGuid.Id));
		}

		private IntermediateReference ConvertToCodebeamerGuid(IntermediateReference reference)
		{
			return new IntermediateReference(
				(Identifier)ConvertToCodebeamerGuid(reference.Source.Id),
				(Identifier)ConvertToCodebeamerGuid(reference.Target.Id),
				reference.GroupName);
		}

		/// <summary>
		/// Uses the resolver that may fall back to other trackers of the project.
		/// </summary>
		private string ConvertToCodebeamerGuid(string eaGuid)
		{
			return GetIdOfCbObjectOrCreateAndStoreNewIdSearchParent(eaGuid).ToInvariantString();
		}

		/// <summary>
		/// A numeric string is returned as the ID itself; otherwise the cache is tried, then a
		/// search limited to the configured tracker. Nothing is created, and the search result is
		/// not cached, so a repeated lookup searches again.
		/// </summary>
		private int GetIdOfCbObjectOrCreateAndStoreNewId(string id)
		{
			if (int.TryParse(id, out int cbId))
			{
				return cbId;
			}

			// fetch data from codebeamer cloud if it is not avalable here
			if (!_codebeamerIDs.TryGetValue(id, out cbId))
			{
				cbId = GetCodebeamerItemIdByEaGuid(id, true);
			}

			return cbId;
		}

		/// <summary>
		/// Same as the method above, except that the search may return an item from another tracker
		/// of the project.
		/// </summary>
		private int GetIdOfCbObjectOrCreateAndStoreNewIdSearchParent(string id)
		{
			if (int.TryParse(id, out int cbId))
			{
				return cbId;
			}

			if (!_codebeamerIDs.TryGetValue(id, out cbId))
			{
				cbId = GetCodebeamerItemIdByEaGuid(id);
			}

			return cbId;
		}

		/// <summary>
		/// Searches the ea id in codebeamer
		/// </summary>
		/// <param name="guid">EA-ID</param>
		/// <param name="onlyInConfiguredTracker">if true, only items of the configured tracker are returned</param>
		/// <returns>item id in codebeamer or -1 if item could not be found</returns>
		private int GetCodebeamerItemIdByEaGuid(string guid, bool onlyInConfiguredTracker = false)
		{
			// An empty GUID returns -1 without a query. Trackers are searched in
			// _projectTrackerIds order and the first hit wins. Any exception is logged and gives
			// -1.
			if (string.IsNullOrEmpty(guid))
				return INVALID_CB_ID;

			try
			{
				// find in all trackers
				foreach (var trackerId in _projectTrackerIds)
				{
					var id = QueryTracker(trackerId, guid, onlyInConfiguredTracker);
					if (id != null)
						return id.Value;
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Failure during finding item with the search query. EA_GUID: {0}", guid);
			}

			return INVALID_CB_ID;
		}

		/// <summary>
		/// Prefers a hit that lies in the configured tracker. If there is none, returns null when
		/// restricted, otherwise the first hit of any tracker. Returns null when nothing is found.
		/// </summary>
		private int? QueryTracker(int trackerId, string guid, bool onlyInConfiguredTracker)
		{
			var query = global::Messages.MessageStrings.aW() + trackerId.ToInvariantString() + global::Messages.MessageStrings.Bz() + guid + global::Messages.MessageStrings.aW();
			var searchResult = ApiCall.Execute(() => _trackerItemApi.FindTrackerItems(query));

			var item = searchResult.Items.FirstOrDefault(it => it.Tracker.Id == _codebeamerSettings.TrackerId);
			if (item == null)
			{
				if (onlyInConfiguredTracker)
					return null;

				item = searchResult.Items.FirstOrDefault();
			}

			return item?.Id;
		}

		#endregion
		private IEnumerable<IPropertyWriteTask> ConvertToCodebeamerGuid(IEnumerable<IPropertyWriteTask> tasks)
		{
			return tasks.Select(ConvertToCodebeamerGuid);
		}

		private IEnumerable<IntermediateReference> ConvertToCodebeamerGuid(IEnumerable<IntermediateReference> references)
		{
			return references.Select(ConvertToCodebeamerGuid);
		}

		/// <summary>
		/// Reverse lookup over FieldNameToId; when no entry matches, the default pair has a null
		/// key and "" is returned.
		/// </summary>
		private static string GetFieldNameById(int id)
		{
			var record = TrackerFieldsParser.FieldNameToId.FirstOrDefault(it => it.Value.Equals(id));
			return record.Key ?? string.Empty;
		}

		/// <summary>
		/// The package-name property must exist as a field, otherwise InvalidDataException is
		/// thrown. A numeric property name is taken as a field ID and its name is looked up; any
		/// other name is mapped to an ID, -1 if unknown. Returns null when the parser has no such
		/// field.
		/// </summary>
		private TrackerFieldItem GetFieldByPath(IntermediateProperty intermediateProperty, out int id, out string name)
		{
			if (intermediateProperty.Name == l.EA_PACKAGE_NAME)
			{
				var field = _trackerFieldsParser.GetField(l.EA_PACKAGE_NAME);
				if (field == null)
				{
					throw new System.IO.InvalidDataException(string.Format(res.PARSE_TRACKER_FIELDS_ERROR, _codebeamerSettings.TrackerId));
				}
				name = l.EA_PACKAGE_NAME;
				id = field.ID;
				return field;
			}
			if (int.TryParse(intermediateProperty.Name, out id))
			{
				name = GetFieldNameById(id);
			}
			else
			{
				name = intermediateProperty.Name;
				id = GetFieldIdByFieldName(name);
			}

			return _trackerFieldsParser.GetField(id);
		}
	}
}
