/*
 * Uploads exported diagram images to codebeamer as attachments and keeps the wiki descriptions of
 * the items that hold them up to date. WriteDiagramAttachments loads the tracker configuration and
 * seeds the GUID-to-ID cache, then hands over to UploadImagesAndUpdateDescription. That method
 * groups the diagram records by parent GUID and finds or creates one item per diagram, or reuses a
 * composite parent's item. It writes a hash-tagged description and uploads the image file only
 * when the file's MD5 hash differs from the stored one. Afterwards, attachment entries of deleted
 * diagrams are removed from items, or the whole item is marked obsolete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using SELDAZO.Components.CodeBeamer.OpenApi;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using l = MDE.DataAccess.UniqueMint.Resource.ResourceFile;
using System.Linq;
using Components.CodeBeamer.OpenApi.Api;
using Components.CodeBeamer.OpenApi.Model;
using TrackerItem = Components.CodeBeamer.OpenApi.Model.TrackerItem;
using res = MDE.DataAccess.UniqueMint.Resource.GARVOTEC;
using Components.CodeBeamer.OpenApi.Client;
using DiagramSupport;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using Components.CodeBeamer.OpenApi.ManualConstants;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer
{
	// CodeBeamerWriter.Diagram.cs This does the writing of the diagrams
	public partial class Writer
	{

		#region DiagramImages

		/// <summary>
		/// Public entry point of the diagram pass, also called at the end of ProcessWriteTasks.
		/// With embedCompositeDiagrams set, a diagram that has a composite parent is attached to
		/// that parent's item instead of getting its own diagram item.
		/// </summary>
		public void WriteDiagramAttachments(bool embedCompositeDiagrams = false)
		{
			_logger.Debug(l.ENTER);

			// Must run before any ID lookup: it creates _trackerItemApi, the field mapper and the
			// list of project trackers that GetCodebeamerItemIdByEaGuid searches.
			InitCodebeamerConfiguration();

			_connectionStringForAssociationWriter = GetExecutingFolderPath(_writerSettings.ConnectionStringOfRelatedEaModel);

			// The cache is seeded only when it is empty, so entries already added earlier in this
			// run by ProcessWriteTasks are kept. Numeric keys are skipped because they are already
			// codebeamer IDs, and values that don't parse are ignored. For example, key "ABC" with
			// value "1234" adds ABC → 1234, while key "17" adds nothing.
			if (_codebeamerIDs != null && _codebeamerIDs.Count == 0)
			{
				foreach (var keyValuePair in _writerSettings.EaGuidToCbIdDictionary)
				{
					if (IsParsable(keyValuePair.Key))
						continue;
					
					if (IsParsable(keyValuePair.Value))
						_codebeamerIDs.Add(keyValuePair.Key, Convert.ToInt32(keyValuePair.Value));
				}
			}

			_logger.Debug(l.RETURN);

			UploadImagesAndUpdateDescription(embedCompositeDiagrams);
		}

		private void UploadImagesAndUpdateDescription(bool embedCompositeDiagrams)
		{
			// All three clients share the default client configuration set by the constructor's
			// authentication call.
			var cbApi2 = new TrackerItemApi(global::Components.CodeBeamer.OpenApi.Client.Configuration.Default);
			var cbTrackerItemApi = new TrackerItemApi(global::Components.CodeBeamer.OpenApi.Client.Configuration.Default);
			var attachmentApi = new TrackerItemsAttachmentApi(global::Components.CodeBeamer.OpenApi.Client.Configuration.Default);

			// Both IDs are -1 when the name is missing from TrackerFieldsParser.FieldNameToId.
			int fieldIdDescription = GetFieldIdByFieldName(l.KIND_DESCRIPTION);
			int fieldIdName = GetFieldIdByFieldName(l.KIND_NAME);

			DiagramControlReader fileReader;
			// If the control file can't be loaded or parsed, the whole diagram pass ends here
			// after logging, with nothing uploaded and nothing cleaned up.
			try
			{
				fileReader = new DiagramControlReader();
				fileReader.LoadDiagramRecords(_writerSettings.DiagramImagesFolderPath);
			}
			catch (Exception e)
			{
				_logger.Error(e, "UniqueMintDatabaseWizard: Error finding or parsing agent export file: ");
				return;
			}


			//save all images as attachment to codebeamer and update the description with their guid
			_logger.Debug("Found {count} diagrams rows in sqlite-db.", fileReader.DiagramImages.Count);
			_logger.Debug("Diagrams to be deleted: {count}", fileReader.DeletedDiagrams.Count);

			// GUIDs of diagrams removed since the last export; the dictionary built next keeps
			// only items whose description markup still lists one of them.
			var deletedDiagrams = fileReader.DeletedDiagrams.Select(it => it.DiagramGuid).ToList();

			// key: CB-ID, value: List of Attachment-Guids of deleted diagrams
			var existingCBIDAttachmentIdPairs = _writerSettings.EaDiagramAttachments
				.Select(it => new KeyValuePair<int, List<string>>(it.Key, new DescriptionParser(it.Value.Markup)
					.Attachments.Where(attachment => deletedDiagrams.Contains(attachment.Guid)).Select(attachment => attachment.Guid).ToList())).Where(it => it.Value.Count > 0)
				.ToDictionary(it => it.Key, it => it.Value);

			// group by parent item
			foreach (var parentGroup in fileReader.DiagramImages.GroupBy(it => it.ParentGuid))
			{
				// find parent item in codebeamer
				var cbId = GetIdOfCbObjectOrCreateAndStoreNewId(parentGroup.Key);
				// When no item is found for the parent GUID, the settings map is tried directly,
				// and only a mapped value equal to the tracker ID is accepted, meaning the parent
				// is the tracker root. A value that doesn't parse leaves cbId at 0, which fails
				// that check, so the group is skipped.
				if (cbId == INVALID_CB_ID)
				{
					if (!_writerSettings.EaGuidToCbIdDictionary.ContainsKey(parentGroup.Key))
					{
						_logger.Error(l.PARENT_ITEM_NOT_FOUND + parentGroup.Key + " - Please synchronize your new elements first.");
						continue;
					}
					int.TryParse(_writerSettings.EaGuidToCbIdDictionary[parentGroup.Key], out cbId);

					if (!cbId.Equals(_codebeamerSettings.TrackerId))
					{
						_logger.Error(l.PARENT_ITEM_NOT_FOUND + parentGroup.Key + " - Please synchronize your new elements first.");
						continue;
					}
				}

				// For a root-level parent, parentItem and parentText stay null, so parent moves
				// and parent-description cleanup are skipped for the whole group.
				DescriptionParser parentText = null;
				TrackerItem parentItem = null;
				bool parentTextNeedsUpdate = false;
				if (!cbId.Equals(_codebeamerSettings.TrackerId))
				{
					parentItem = ApiCall.Execute(() => cbTrackerItemApi.GetTrackerItem(cbId));
					if (parentItem == null)
					{
						_logger.Error(l.CB_ITEM_DOES_NOT_EXIST, cbId);
						continue;
					}
					parentText = new DescriptionParser(parentItem.Description);
				}

				foreach (var diagramImage in parentGroup)
				{
					bool uploadImage = true;
					// A diagram counts as composite only when the flag is on, it names a composite
					// parent and that parent resolves to a positive ID; otherwise it is handled as
					// a diagram with its own item.
					bool isCompositeDiagram = embedCompositeDiagrams && !string.IsNullOrEmpty(diagramImage.CompositeParentGuid)
						&& GetIdOfCbObjectOrCreateAndStoreNewId(diagramImage.CompositeParentGuid) > 0;
					var diagramGuidOrCompositeParentGuid = isCompositeDiagram ? diagramImage.CompositeParentGuid : diagramImage.DiagramGuid;

					var diagramCbId = GetIdOfCbObjectOrCreateAndStoreNewId(diagramGuidOrCompositeParentGuid);

					// get diagram item
					TrackerItem diagramItem;
					// A missing composite parent is skipped, never created, whereas a missing
					// diagram item is created below.
					if (diagramCbId == INVALID_CB_ID)
					{
						if (isCompositeDiagram)
						{
							_logger.Warn("Composite diagram couldn't be found. DiagramGuid: " + diagramGuidOrCompositeParentGuid + "." + "This happens, if the composite diagram has never been synced but the used diagram element (ContainerGuid: " + diagramImage.DiagramGuid + ").");
							continue;
						}

						// The new item is registered in _codebeamerIDs, so later lookups of the
						// same diagram GUID in this run find it without a search.
						diagramItem = CreateNewDiagramTrackerItem(diagramImage, cbId);
						if (diagramItem == null)
						{
							_logger.Error("Diagram item could not be created. DiagramGuid: " + diagramImage.DiagramGuid);
							continue;
						}
					}
					else
					{
						diagramItem = ApiCall.Execute(() => cbTrackerItemApi.GetTrackerItem(diagramCbId));
						if (diagramItem == null)
						{
							_logger.Error(l.CB_ITEM_DOES_NOT_EXIST, diagramCbId);
							continue;
						}
						// Renaming and re-parenting apply only to dedicated diagram items; a
						// composite parent item keeps its own name and place.
						if (!isCompositeDiagram)
						{
							if (!diagramItem.Name.Equals(diagramImage.DiagramName))
							{
								UpdateNameFieldValue(diagramCbId, diagramImage.DiagramName);
							}

							if (parentItem != null
								&& diagramItem.Parent?.Id != parentItem.Id)
							{
								// move to parent if necessary
								MoveObjectToNewParent(diagramItem.Id, diagramItem.Version, parentItem.Id);
							}
						}
					}

					// write or update md5-hash in codebeamer-property
					var diagramItemDescription = new DescriptionParser(diagramItem.Description);
					// Overwrites the text part of the description with the GUID and the diagram
					// text between hash markers. The parsed Attachments list is kept unchanged.
					if (!isCompositeDiagram)
						AddMD5HashToDescription(diagramItemDescription, diagramImage);

					// Each diagram GUID is expected to appear at most once among an item's
					// attachment entries; only the first match is updated.
					var existingDiagramImage = diagramItemDescription.Attachments.FirstOrDefault(a => a.Guid.Equals(diagramImage.DiagramGuid)); // Do compare, because of Name (could also use files, but they can have different names) and modification date

					if (existingDiagramImage == null)
					{
						_logger.Debug("Image not existing in codebeamer - create it. DiagramGuid: {0}; TargetId: {1}; Description: {2}", diagramImage.DiagramGuid, diagramItem.Id, diagramItem.Description);
						// no image found with the guid - add a new one
						existingDiagramImage = new AttachmentMarkup(diagramImage.FileName, true)
						{
							Guid = diagramImage.DiagramGuid,
							Name = string.Empty,
						};
						// The hash is taken over the image file itself and stored in the
						// attachment markup. Later runs compare against this value to decide
						// whether to upload.
						existingDiagramImage.UpdateModifiedDate(diagramImage.ModifiedDate, false);
						existingDiagramImage.MD5Hash = existingDiagramImage.ComputeMd5Hash(diagramImage.FileName);

						diagramItemDescription.Attachments.Add(existingDiagramImage);
					}
					else
					{
						_logger.Debug("Image already existing in codebeamer - update it. DiagramGuid: {0}; TargetId: {1}; Description: {2}", diagramImage.DiagramGuid, diagramItem.Id, diagramItem.Description);
						existingDiagramImage.Name = string.Empty;
						existingDiagramImage.UpdateModifiedDate(diagramImage.ModifiedDate, false);
						// Recomputed from the current file and compared with the hash stored in
						// the description markup.
						var md5Hash = existingDiagramImage.ComputeMd5Hash(diagramImage.FileName);

						if (existingDiagramImage.MD5Hash.Equals(md5Hash))
						{
							// because hash is same for diagram, it was already uploaded to codebeamer and can be skippen in uploading the diagram image
							// the date would have been updated in any case (because of the generated HTML in attribute markup)
							_logger.Debug("Image's modification date has not changed in eaDB - skipping TargetId: {0}; Attachment-element: {1}", diagramItem.Id, existingDiagramImage);
							uploadImage = false;
						}
						else
						{
							// write changes to new file
							existingDiagramImage.MD5Hash = md5Hash;
						}
					}

					// save text with new attachment
					UpdateDescriptionField(diagramItem.Id, diagramItemDescription);

					// The description is saved before the upload. If the upload throws, the stored
					// hash is cleared and the description is written again, so the next run sees a
					// hash mismatch and tries the upload again.
					if (uploadImage)
					{
						// Error if two diagrams exist with the same name - that is a constraint of attachments in codebeamer. 'Info is not unique'
						try
						{
							_logger.Debug("Upload image to codebeamer: TargetId: {0}; Attachment-element: {1}", diagramItem.Id, existingDiagramImage);

							using (FileStream fileStream = new FileStream(diagramImage.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
							{
								CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer.Diagrams.DiagramUpload.Execute(attachmentApi, diagramItem.Id, fileStream, 1);
							}
						}
						catch (Exception e)
						{
							_logger.Error(e, "Error while uploading image to codebeamer: TargetId: {0}; Attachment-element: {1}", diagramItem.Id, existingDiagramImage);
							existingDiagramImage.MD5Hash = string.Empty;
							UpdateDescriptionField(diagramItem.Id, diagramItemDescription);
						}
					}

					// remove the attachment of this diagram from the parent description
					if (!isCompositeDiagram && parentText?.Attachments.Count > 0
						&& parentText.Attachments.Any(a => a.Guid.Equals(diagramImage.DiagramGuid))
						&& parentText.Attachments.RemoveAll(a => a.Guid.Equals(diagramImage.DiagramGuid)) > 0)
					{
						// The diagram's entry moves from the parent to the diagram item. The
						// parent description is written once, after the whole group has been
						// processed.
						parentTextNeedsUpdate = true;
					}

					// An item that received a current diagram in this run is removed from the
					// deletion candidates, so its attachments are left alone by the cleanup loop
					// below.
					existingCBIDAttachmentIdPairs.Remove(diagramItem.Id);
				}

				// save collection of attachment guids to parent description
				if (parentTextNeedsUpdate)
				{
					// parentItem is not null here, because the flag is only set when parentText
					// exists, and parentText is only set together with parentItem.
					_logger.Debug("Update parent description: CodeBeamerId: {0}", parentItem.Id);
					UpdateDescriptionField(parentItem.Id, parentText);
				}
			}

			// unused codebeamer-items=> remove attachment (do not delete for sure)
			foreach (var item in existingCBIDAttachmentIdPairs)
			{
				// get diagram item
				if (_writerSettings.ObsoleteItemsCodebeamerId != INVALID_CB_ID)
				{
					// Reached only when an obsolete folder is configured; otherwise stale
					// attachment entries are left as they are.
					var codebeamerId = item.Key;

					var diagramItem = ApiCall.Execute(() => cbTrackerItemApi.GetTrackerItem(codebeamerId));
					if (diagramItem == null)
					{
						_logger.Debug(l.CB_ITEM_DOES_NOT_EXIST, codebeamerId);
						continue;
					}

					var diagramItemDescription = new DescriptionParser(diagramItem.Description);

					_logger.Debug("Going to delete the attachment GUIDS {0} on codebeamer-item with ID {1} and Description {2}",
					string.Join(", ", item.Value), codebeamerId, diagramItem.Description);

					_logger.Debug("Count of attachments in description of associated codebeamer item: {0} (Attachments in description: {1})",
					diagramItemDescription.Attachments.Count,
					string.Join(", ", diagramItemDescription.Attachments.Select(it => it.Guid)));

					// Reverse lookup of the GUID from the item ID. When no entry matches,
					// FirstOrDefault returns a default pair with a null key, and the "Object ID"
					// custom field is read instead.
					var codeBeamerId = _codebeamerIDs.FirstOrDefault(it => it.Value.Equals(codebeamerId)).Key;

					if (string.IsNullOrEmpty(codeBeamerId))
					{
						var attachmentIdInCbProp = diagramItem.CustomFields.FirstOrDefault(it => it.Name.Equals("Object ID")) as TextFieldValue;
						if (attachmentIdInCbProp != null && !string.IsNullOrEmpty(attachmentIdInCbProp.Value))
						{
							codeBeamerId = attachmentIdInCbProp.Value;
						}
					}

					_logger.Debug("AttachmentID to analyze: {0}", codeBeamerId);

					// If the item's only attachment carries the item's own GUID, the item itself
					// is the deleted diagram, so it is retired through ReplaceDescription.
					// Otherwise only the deleted GUIDs are removed, and the description is written
					// only if something was actually removed.
					if (diagramItemDescription.Attachments.Count == 1 && diagramItemDescription.Attachments[0].Guid.Equals(codeBeamerId))
					{
						_logger.Debug("Attachment with ObjecktId was found.. Replacing description3");
						ReplaceDescription(codebeamerId, item.Value[0]);
					}
					else
					{
						_logger.Debug("Removing obsolete guids.");
						// remove all attachments of the item if the attachment-id is no more existing in database
						if (diagramItemDescription.Attachments.RemoveAll(attachment => item.Value.Contains(attachment.Guid)) > 0)
						{
							UpdateDescriptionField(codebeamerId, diagramItemDescription);
						}
					}
				}
			}

			// Shared by the upload loop and the cleanup loop. The "--" placeholder is dropped when
			// attachments exist and put back when both the text and the attachments are empty. An
			// ApiException whose message contains the MessageStrings.CA() text is rethrown and
			// ends the diagram pass; all other failures are only logged.
			void UpdateDescriptionField(int itemId, DescriptionParser newDescription)
			{
				try
				{
					if (newDescription.Description.Equals(EMPTY_DESCRIPTION) && newDescription.Attachments.Count > 0)
						newDescription.Description = string.Empty;

					if (string.IsNullOrEmpty(newDescription.Description) && newDescription.Attachments.Count == 0)
						newDescription.Description = EMPTY_DESCRIPTION;

					string wikiDescription = newDescription.ConvertToCodeBeamerWiki();
					var descriptionValue = _trackerItemFieldsForWrite.PrepareByFieldId(fieldIdDescription, wikiDescription, false);
					// Nothing is sent when the mapper returns no value for the description field.
					if (descriptionValue != null && descriptionValue.Value != null)
					{
						var descriptionUpdate = new UpdateTrackerItemField
						{
							FieldValues = new List<AbstractFieldValue>()
							{
								descriptionValue.Value as AbstractFieldValue
							}
						};
						ApiCall.Execute(() => cbApi2.UpdateCustomFieldTrackerItem(itemId, true, descriptionUpdate));
						_logger.Debug(global::Messages.MessageStrings.bz(), itemId, wikiDescription);
					}
				}
				catch (ApiException apiException)
				{
					if (apiException.Message.Contains(global::Messages.MessageStrings.CA()))
					{
						_logger.Error(apiException, global::Messages.MessageStrings.Ca(), itemId);
						throw;
					}

					_logger.Error(apiException, global::Messages.MessageStrings.CB(), itemId);
				}
				catch (Exception exception)
				{
					_logger.Error(exception, global::Messages.MessageStrings.CB(), itemId);
				}
			}

			// Uses _trackerItemApi from InitCodebeamerConfiguration. A failure is logged and the
			// item keeps its old name.
			void UpdateNameFieldValue(int itemId, string newName)
			{
				try
				{
					var nameValue = _trackerItemFieldsForWrite.PrepareByFieldId(fieldIdName, newName, false);
					var nameUpdate = new UpdateTrackerItemField
					{
						FieldValues = new List<AbstractFieldValue>()
						{
							nameValue.Value as AbstractFieldValue
						}
					};
					ApiCall.Execute(() => _trackerItemApi.UpdateCustomFieldTrackerItem(itemId, true, nameUpdate));
				}
				catch (Exception exception)
				{
					_logger.Error(exception, global::Messages.MessageStrings.Cb(), itemId);
				}
			}
		}

		/// <summary>
		/// With an obsolete folder configured, this sets the status to Obsolete, adds the
		/// [OBSOLETE] name prefix unless it is already there, and moves the item under the folder
		/// unless it is already there. Without a folder, only the status is set. attachmentGuid is
		/// used only in log text.
		/// </summary>
		private void ReplaceDescription(int codebeamerId, string attachmentGuid)
		{
			if (_writerSettings.ObsoleteItemsCodebeamerId > INVALID_CB_ID)
			{
				var diagramItem = ApiCall.Execute(() => _trackerItemApi.GetTrackerItem(codebeamerId));

				// IsObjectStatusObsolete also sets the status when it isn't Obsolete yet, and
				// returns whether that worked, so this message can follow a fresh change.
				if (IsObjectStatusObsolete(codebeamerId))
				{
					_logger.Debug("(GUID): " + attachmentGuid +
						"- Status already set to " + WORKITEM_STATUS_OBSOLETE);
				}

				// Case-sensitive prefix check, whereas IsObjectSetObsolete ignores case.
				if (diagramItem.Name.StartsWith(OBSOLETE_PREFIX))
				{
					_logger.Debug("(GUID): " + attachmentGuid +
						"- Name already starts with [OBSOLETE].");
				}
				else if (SetName(codebeamerId, diagramItem.Name))
				{
					_logger.Debug("(GUID): " + attachmentGuid +
						"- Name of object set to " + diagramItem.Name + " with prefix [OBSOLETE].");
				}

				var idOfNewParent = _writerSettings.ObsoleteItemsCodebeamerId;

				if (diagramItem.Parent?.Id == idOfNewParent)
				{
					_logger.Debug("(GUID): " + attachmentGuid + "- Is already moved to obsolete folder.");
					return;
				}

				MoveObjectToNewParent(codebeamerId, diagramItem.Version, idOfNewParent);

				_logger.Debug("(GUID): " + attachmentGuid + "- moved to obsolete.");
			}
			else
			{
				if (IsObjectStatusObsolete(codebeamerId))
				{
					_logger.Debug("Status was already set to obsolote for {0}", codebeamerId);
				}
			}
		}

		private TrackerItem CreateNewDiagramTrackerItem(DiagramRecord diagramImage, int parentCbId)
		{
			var newItem = new TrackerItem
			{
				Name = diagramImage.DiagramName,
				DescriptionFormat = TrackerItem.DescriptionFormatEnum.Wiki,
				Description = EMPTY_DESCRIPTION,
			};

			var fieldValue = _trackerItemFieldsForWrite.CreateFromFieldName(l.ID, diagramImage.DiagramGuid, false);
			if (fieldValue != null && fieldValue.Value != null)
			{
				(newItem.CustomFields ?? (newItem.CustomFields = new List<AbstractFieldValue>()))
					.Add(fieldValue.Value as AbstractFieldValue);
			}

			var item = parentCbId != _codebeamerSettings.TrackerId
				? ApiCall.Execute(() => _trackerItemApi.CreateTrackerItem(_codebeamerSettings.TrackerId, parentCbId, null, null, newItem))
				: ApiCall.Execute(() => _trackerItemApi.CreateTrackerItem(_codebeamerSettings.TrackerId, null, null, null, newItem));

			if (item != null)
			{
				_codebeamerIDs.Add(diagramImage.DiagramGuid, item.Id);
				newItem = item;
			}

			if (newItem.Id > 0)
			{
				// *** Create Association ***
				string url = GetEaLink(diagramImage.DiagramGuid);

				CreateNewAssociation(newItem.Id, url);
			}

			return item;
		}

		/// <summary>
		/// Collects every tracker of the configured tracker's project that has a field named l.ID;
		/// these are the trackers searched when a GUID has to be resolved. Throws
		/// InvalidDataException when the configured tracker lacks that field, so no write happens
		/// without it.
		/// </summary>
		private void InitCodebeamerConfiguration()
		{
			var projectApi = new ProjectApi(global::Components.CodeBeamer.OpenApi.Client.Configuration.Default);
			var trackerApi = new TrackerApi(global::Components.CodeBeamer.OpenApi.Client.Configuration.Default);
			_trackerItemApi = new TrackerItemApi(global::Components.CodeBeamer.OpenApi.Client.Configuration.Default);

			var tracker = ApiCall.Execute(() => trackerApi.GetTracker(_codebeamerSettings.TrackerId));

			var trackerIdsOfProject = ApiCall.Execute(() => projectApi.GetTrackers(tracker.Project.Id));
			foreach (var t in trackerIdsOfProject)
			{
				if (ApiCall.Execute(() => trackerApi.GetTrackerFields(t.Id)).Any(f => f.Name == l.ID))
					_projectTrackerIds.Add(t.Id);
			}

			_trackerFieldsParser = new TrackerFieldsParser(_codebeamerSettings.TrackerId);

			if (!_trackerFieldsParser.FieldExists(l.ID))
			{
				throw new System.IO.InvalidDataException(string.Format(res.CB_FIELDS_NOT_FOUND, _codebeamerSettings.TrackerId));
			}

			_trackerItemFieldsForWrite = new TrackerFieldMapper(_trackerFieldsParser);
		}

		/// <summary>
		/// Static name-to-ID lookup; -1 for unknown names.
		/// </summary>
		private static int GetFieldIdByFieldName(string name)
		{
			return TrackerFieldsParser.FieldNameToId.TryGetValue(name, out int value) ? value : -1;
		}

		#endregion
	}
}
