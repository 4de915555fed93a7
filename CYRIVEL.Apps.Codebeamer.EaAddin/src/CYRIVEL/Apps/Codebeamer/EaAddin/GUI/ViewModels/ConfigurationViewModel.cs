/*
 * Backs the dialog that configures how an EA package maps to a Codebeamer project and tracker:
 * element types to tracker types, attributes to fields, trace-link types, and the sync direction.
 * Choosing a project fetches its trackers on demand. Choosing a tracker fetches its field
 * definitions and caches trace types, choice options and attributes in GuiContext.CodebeamerData,
 * keyed by tracker ID. The Model collection of MappingEntry objects is edited in place through
 * modal dialogs, reconciled against the selected tracker's attributes by UpdateCodebeamerTypes,
 * and can be replaced wholesale from a mapping template. Save turns the model, the trace-link
 * selection, extra trace links from a loaded template and a tracker rule into a
 * PackageConfiguration and stores it on the package.
 */
using AppLocations;
using Components.CodeBeamer.OpenApi;
using Components.CodeBeamer.OpenApi.Model;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.MappingConversion;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
using NLog;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    /// <summary>
    /// A view model for <see cref="ConfigurationUi" />.
    /// </summary>
    public sealed partial class ConfigurationViewModel :
        DialogViewModelBase<ObservableCollection<MappingEntry>>
    {
        #region [Private Fields]

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Used to re-key and refresh the property lists of the model against a tracker's
        /// attributes, and by Save to turn UI entries and the link selection into stored mapping
        /// rules.
        /// </summary>
        private MappingConverter _mappingConverter;

        /// <summary>
        /// Backing field for IsChangeDirectionAllowed; it is also written as a side effect of
        /// reading CanEditProject.
        /// </summary>
        private bool _isChangeDirectionAllowed;

        /// <summary>
        /// Trace-link rules carried over from the last loaded template; Save writes them only when
        /// the UI produces its own link rule as well.
        /// </summary>
        private readonly List<CYRIVEL.DataAccess.UniqueMint.Converter.Configuration.MappingRule>
            _additionalTraceLinksFromMap = new();

        #endregion [Private Fields]

        #region [Commands]

        /// <summary>
        ///     Gets the add mapping command.
        /// </summary>
        /// <value>
        ///     The add mapping command.
        /// </value>
        public DelegateCommand AddMappingCommand { get; }

        /// <summary>
        ///     Gets the edit mapping command.
        /// </summary>
        /// <value>
        ///     The edit mapping command.
        /// </value>
        public DelegateCommand<MappingEntry> EditMappingCommand { get; }

        /// <summary>
        ///     Gets the remove mapping command.
        /// </summary>
        /// <value>
        ///     The remove mapping command.
        /// </value>
        public DelegateCommand<MappingEntry> RemoveMappingCommand { get; }

        /// <summary>
        ///     Gets the add attribute command.
        /// </summary>
        /// <value>
        ///     The add attribute command.
        /// </value>
        public DelegateCommand AddPropertyCommand { get; }

        /// <summary>
        ///     Gets the edit attribute command.
        /// </summary>
        /// <value>
        ///     The edit attribute command.
        /// </value>
        public DelegateCommand<PropertyEntry> EditPropertyCommand { get; }

        /// <summary>
        ///     Gets the remove attribute command.
        /// </summary>
        /// <value>
        ///     The remove attribute command.
        /// </value>
        public DelegateCommand<PropertyEntry> RemovePropertyCommand { get; }

        /// <summary>
        ///     Gets the load mapping template command.
        /// </summary>
        /// <value>
        ///     The load mapping template command.
        /// </value>
        public DelegateCommand<string> LoadMappingTemplateCommand { get; }

        #endregion [Commands]

        /// <summary>
        ///     Gets whether the direction setting can be changes
        /// </summary>
        public bool IsChangeDirectionAllowed
        {
            get => _isChangeDirectionAllowed;
            set
            {
                // The equality guard avoids raising PropertyChanged when CanEditProject's getter
                // rewrites the same value on every read.
                if (_isChangeDirectionAllowed == value)
                {
                    return;
                }

                _isChangeDirectionAllowed = value;
                OnPropertyChanged(nameof(IsChangeDirectionAllowed));
            }
        }

        /// <summary>
        ///     Gets the full Name of the current EA package for the UI window title
        /// </summary>
        public string PackageName { get; }

        /// <summary>
        /// Read from the live connection on each access, so it follows any change to
        /// GuiContext.CodebeamerData.Connection.
        /// </summary>
        public string ServerUrl => GuiContext.CodebeamerData.Connection.WebUrl;

        public bool CanEditProject
        {
            // Reading this getter also sets CanEditTrackers and IsChangeDirectionAllowed, so a
            // binding to it drives both flags. A package with LastSync of 0 has never synced and
            // returns true; any positive LastSync locks the project, the trackers and the
            // direction.
            get
            {
                if (GuiContext.PackageConfiguration.LastSync > 0)
                {
                    CanEditTrackers = false;
                    IsChangeDirectionAllowed = false;

                    return false;
                }

                IsChangeDirectionAllowed = true;
                CanEditTrackers = true;

                return true;
            }
        }

        /// <summary>
        /// Raised around each remote fetch, save and template load so the view can show a busy
        /// state; every such block clears it in a finally.
        /// </summary>
        private bool _loading;

        public bool Loading
        {
            get => _loading;
            set
            {
                if (_loading == value)
                {
                    return;
                }

                _loading = value;
                OnPropertyChanged(nameof(Loading));
            }
        }

        private IEnumerable<string> _templates;

        /// <summary>
        /// There is no equality guard, so assigning the same list again still notifies the view.
        /// </summary>
        public IEnumerable<string> Templates
        {
            get => _templates;
            set
            {
                _templates = value;
                OnPropertyChanged(nameof(Templates));
            }
        }

        private string _selectedTemplate;

        public string SelectedTemplate
        {
            get => _selectedTemplate;
            set
            {
                if (_selectedTemplate == value)
                {
                    return;
                }

                _selectedTemplate = value;
                OnPropertyChanged(nameof(SelectedTemplate));
                // Lets the load-template command re-query whether it can run for the new
                // selection.
                LoadMappingTemplateCommand.RaiseCanExecuteChanged();
            }
        }

        private ProjectInfo _selectedProject;

        /// <summary>
        /// Gets or sets the selected project.
        /// </summary>
        /// <value>
        /// The selected project.
        /// </value>
        public ProjectInfo SelectedProject
        {
            get => _selectedProject;

            set
            {
                // Reference comparison means a different ProjectInfo instance for the same project
                // still runs the whole setter, including the tracker rebuild below.
                if (ReferenceEquals(_selectedProject, value))
                {
                    return;
                }

                _selectedProject = value;
                OnPropertyChanged(nameof(SelectedProject));

                try
                {
                    Loading = true;

                    // Trackers are fetched only once per ProjectInfo; a project that already holds
                    // trackers is used as is.
                    if (_selectedProject != null && !_selectedProject.Trackers.Any())
                    {
                        Exception threadException = null;
                        // The asynchronous call is awaited with .Result on a fresh thread and
                        // joined, which blocks the dialog until it finishes. The new thread has no
                        // WPF synchronization context, so continuations inside the call do not
                        // need the blocked UI thread.
                        var thread = new Thread(() =>
                        {
                            try
                            {
                                _selectedProject.Trackers =
                                    new RemoteControlGateway().GetTrackersAsync(this.GuiContext.CodebeamerData.Connection,
                                        _selectedProject.ID).Result;
                            }
                            catch (Exception threadEx)
                            {
                                // Exceptions are caught here because an unhandled exception on a
                                // worker thread would end the process rather than reach the catch
                                // below. .Result wraps failures in an AggregateException.
                                threadException = threadEx;
                            }
                        });
                        thread.Start();
                        thread.Join();
                        if (threadException != null)
                        {
                            // Rethrows the worker's exception on this thread with its original
                            // stack trace, so the catch below shows and logs it.
                            ExceptionDispatchInfo.Capture(threadException).Throw();
                        }
                        // This line is reached only after a successful fetch; a failed fetch
                        // leaves CanEditTrackers as it was.
                        CanEditTrackers = true;
                    }
                }
                catch (Exception ex)
                {
                    CustomMessageBox.ShowError(string.Format(AddinStrings.ErrMsg_UnknownError, ex.Message)
                        , AddinStrings.ErrMsgTitle_UnknownError, null, null);
                    _logger.Error(ex, "Unhandled exception when retrieving trackers for Project.");
                }
                finally
                {
                    Loading = false;
                }


                // This rebuild runs even after a failed fetch, using whatever trackers the project
                // holds at that point.
                if (_selectedProject is null)
                {
                    Trackers = new SortedList<string, TrackerInfo>();
                    CanEditTrackers = false;
                }
                else
                {
                    // Trackers is keyed by name, and ToDictionary throws on a repeated key. With
                    // duplicate tracker names the Trackers list is emptied.
                    if (_selectedProject.HasDuplicateTrackers())
                    {
                        Trackers = new SortedList<string, TrackerInfo>();
                        return;
                    }

                    // The SortedList orders trackers by name for the view. For example, trackers
                    // "Tasks" and "Bugs" are listed as "Bugs", "Tasks".
                    Trackers = new SortedList<string, TrackerInfo>(
                        _selectedProject.Trackers.ToDictionary(ti => ti.Name,
                            ti => ti));
                }
            }
        }

        private SortedList<string, TrackerInfo> _trackers;

        /// <summary>
        /// Gets or sets the List of <see cref="TrackerInfo"/>.
        /// </summary>
        /// <value>
        /// The List of <see cref="TrackerInfo"/>.
        /// </value>
        public SortedList<string, TrackerInfo> Trackers
        {
            get => _trackers;
            set
            {
                _trackers = value;
                OnPropertyChanged(nameof(Trackers));
            }
        }

        private MappingEntry _selectedMapping;

        /// <summary>
        /// Gets or sets the selected mapping.
        /// </summary>
        /// <value>
        /// The selected mapping.
        /// </value>
        public MappingEntry SelectedMapping
        {
            get => _selectedMapping;

            set
            {
                // There is no equality guard, so reselecting the same entry reloads its properties
                // and resets SelectedProperty to the first one.
                _selectedMapping = value;
                OnPropertyChanged(nameof(SelectedMapping));
                // A null selection leaves PropertyList, the header and CanEditAttributes as they
                // were.
                if (_selectedMapping != null)
                {
                    // PropertyList becomes the same collection as the mapping's Properties, so
                    // adding or removing through PropertyList changes the mapping itself.
                    PropertyList = _selectedMapping.Properties;
                    CanEditAttributes = true;
                    AttributeMappingHeader = string.Format(AddinStrings.AttributeMappingHeaderText
                        , SelectedMapping.CodebeamerType);
                    SelectedProperty = _propertyList?.FirstOrDefault();
                }

                // All five commands depend on the selected mapping or property, so each re-queries
                // whether it can execute.
                AddMappingCommand.RaiseCanExecuteChanged();
                EditMappingCommand.RaiseCanExecuteChanged();
                RemoveMappingCommand.RaiseCanExecuteChanged();
                EditPropertyCommand.RaiseCanExecuteChanged();
                RemovePropertyCommand.RaiseCanExecuteChanged();
            }
        }

        private TrackerInfo _selectedTracker;

        /// <summary>
        /// Gets or sets the selected tracker.
        /// </summary>
        /// <value>
        /// The selected tracker.
        /// </value>
        public TrackerInfo SelectedTracker
        {
            get => _selectedTracker;

            set
            {
                if (ReferenceEquals(_selectedTracker, value))
                {
                    return;
                }

                // The previous tracker is kept so UpdateCodebeamerTypes can re-key the model
                // against the old tracker's attributes before applying the new one's.
                var oldTracker = _selectedTracker;
                _selectedTracker = value;
                OnPropertyChanged(nameof(SelectedTracker));
                // Mappings can be edited only while a tracker is selected; the add, edit and
                // remove handlers read SelectedTracker.ID.
                CanEditMapping = _selectedTracker != null;

                try
                {
                    Loading = true;

                    if (_selectedTracker != null)
                    {
                        // Field definitions are fetched once per TrackerInfo; an instance that
                        // already holds a definition string reuses the data cached in GuiContext.
                        if (string.IsNullOrEmpty(_selectedTracker.FieldDefinitionString))
                        {
                            Exception threadException = null;
                            var thread = new Thread(() =>
                            {
                                try
                                {
                                    _selectedTracker.FieldDefinitionString = new RemoteControlGateway()
                                        .GetTrackerFieldDefinitionsAsync(this.GuiContext.CodebeamerData.Connection,
                                            _selectedTracker).Result;
                                    // This runs on the worker thread, so the caches in
                                    // GuiContext.CodebeamerData are filled before the join returns
                                    // and the lookups below can find them.
                                    TransferNewTrackerInformationToGuiContext(_selectedTracker);
                                }
                                catch (Exception threadEx)
                                {
                                    threadException = threadEx;
                                }
                            });
                            thread.Start();
                            thread.Join();
                            if (threadException != null)
                            {
                                ExceptionDispatchInfo.Capture(threadException).Throw();
                            }
                        }

                        // The indexer throws if no trace types were stored for this tracker ID;
                        // the exception is shown by the catch below.
                        var traceTypesTrackerSpecific = GuiContext.CodebeamerData.TraceTypes[_selectedTracker.ID];
                        // Sorting by value lists trace types alphabetically by their display text
                        // before they are put into the dictionary bound to the combo box.
                        CodebeamerTraceTypes = traceTypesTrackerSpecific.OrderBy(cbTypes => cbTypes.Value)
                            .ToDictionary(cbTypes => cbTypes.Key,
                                cbTypes => cbTypes.Value);

                        // The link selection is reset when either side is empty or the chosen
                        // Codebeamer type does not exist in this tracker. For example, with the EA
                        // type set and the Codebeamer type set to a key missing from
                        // CodebeamerTraceTypes, the selection falls back to the CbToEaEntryName
                        // entry.
                        if (string.IsNullOrEmpty(SelectedEaTraceType) ||
                            string.IsNullOrEmpty(SelectedCodebeamerTraceType) ||
                            (!string.IsNullOrEmpty(SelectedCodebeamerTraceType) &&
                             !CodebeamerTraceTypes.ContainsKey(SelectedCodebeamerTraceType)))
                        {
                            SelectedEaTraceType = AddinStrings.CbToEaEntryName;
                            // Setting the EA type to CbToEaEntryName already clears this through
                            // its setter. That setter returns early, however, when the EA type
                            // already held that value, so this line covers that case.
                            SelectedCodebeamerTraceType = null;
                        }

                        _selectedTracker.CheckForDuplicateTrackerItems();
                    }

                    // This also runs when the tracker becomes null; in that case
                    // UpdateCodebeamerTypes drops the property list and disables attribute
                    // editing.
                    UpdateCodebeamerTypes(oldTracker);
                }
                catch (Exception ex)
                {
                    CustomMessageBox.ShowError(string.Format(AddinStrings.ErrMsg_UnknownError, ex.Message)
                        , AddinStrings.ErrMsgTitle_UnknownError, null, null);
                    _logger.Error(ex, "Unhandled exception when setting up configuration for selected tracker.");
                }
                finally
                {
                    Loading = false;
                }

                // CanSave depends on the tracker, so the save command re-queries after every
                // change, including a failed one.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private void TransferNewTrackerInformationToGuiContext(TrackerInfo tracker)
        {
            // The tracker's field definitions arrive as a JSON string and are parsed into the
            // field list from which all three caches are built.
            var abstractFields =
                JsonConvert.DeserializeObject<List<AbstractField>>(tracker.FieldDefinitionString);

            // Existing cache entries for the tracker ID are overwritten, so a fetch always
            // replaces the earlier data.
            GuiContext.CodebeamerData.TraceTypes[tracker.ID] = GetTraceTypes(abstractFields);
            GuiContext.CodebeamerData.Types[tracker.ID] = GetChoiceOptionNames(abstractFields);

            var trackerFields = GetAttributesOfTracker(abstractFields);

            // GetAttributesOfTracker returns null when no field qualifies, and then no attribute
            // entry is stored for this tracker.
            if (trackerFields != null)
            {
                GuiContext.CodebeamerData.Attributes[tracker.ID] = trackerFields;
            }
        }

        private string _selectedEaTraceType;

        public string SelectedEaTraceType
        {
            get => _selectedEaTraceType;
            set
            {
                if (_selectedEaTraceType == value)
                {
                    return;
                }

                _selectedEaTraceType = value;
                // A blank value is stored without raising PropertyChanged and without touching the
                // Codebeamer side.
                if (string.IsNullOrWhiteSpace(_selectedEaTraceType))
                {
                    // As this is a combobox, this might be temporarily null
                    return;
                }

                // The CbToEaEntryName entry needs no Codebeamer link type, so that combo box is
                // disabled and cleared. Any other EA type enables it and, if nothing is chosen
                // yet, defaults it to CodebeamerToLinkTypes.
                CanEditCodebeamerTraceTypes = _selectedEaTraceType != AddinStrings.CbToEaEntryName;
                if (_selectedEaTraceType == AddinStrings.CbToEaEntryName)
                {
                    SelectedCodebeamerTraceType = null;
                }
                else
                if (SelectedCodebeamerTraceType == null)
                {
                    SelectedCodebeamerTraceType = AddinStrings.CodebeamerToLinkTypes;
                }

                OnPropertyChanged(nameof(SelectedEaTraceType));
            }
        }

        private Dictionary<string, string> _codebeamerTraceTypes;

        public Dictionary<string, string> CodebeamerTraceTypes
        {
            get => _codebeamerTraceTypes;
            set
            {
                // The setter compares by reference, so a newly built dictionary always notifies
                // even when its contents are equal.
                if (ReferenceEquals(_codebeamerTraceTypes, value))
                {
                    return;
                }

                _codebeamerTraceTypes = value;
                OnPropertyChanged(nameof(CodebeamerTraceTypes));
            }
        }

        private string _selectedCodebeamerTraceType;

        public string SelectedCodebeamerTraceType
        {
            get => _selectedCodebeamerTraceType;
            set
            {
                if (_selectedCodebeamerTraceType == value)
                {
                    return;
                }

                _selectedCodebeamerTraceType = value;
                OnPropertyChanged(nameof(SelectedCodebeamerTraceType));
            }
        }

        private bool _importIsChecked;
        public bool ImportIsChecked
        {
            get => _importIsChecked;
            set
            {
                _importIsChecked = value;
                OnPropertyChanged(nameof(ImportIsChecked));
                // Checking import switches the template list to the import templates and turns
                // diagram export off. Unchecking it changes nothing else.
                if (_importIsChecked)
                {
                    Templates = GuiContext.MappingTemplatesImport;
                    ExportWithDiagrams = false;
                }
            }
        }

        private bool _exportIsChecked;
        public bool ExportIsChecked
        {
            get => _exportIsChecked;
            set
            {
                _exportIsChecked = value;
                OnPropertyChanged(nameof(ExportIsChecked));
                // Only checking export swaps the template list; unchecking leaves the current list
                // in place.
                if (_exportIsChecked)
                {
                    Templates = GuiContext.MappingTemplatesExport;
                }
            }
        }

        private bool _canEditCodebeamerTraceTypes;

        public bool CanEditCodebeamerTraceTypes
        {
            get => _canEditCodebeamerTraceTypes;
            set
            {
                _canEditCodebeamerTraceTypes = value;
                OnPropertyChanged(nameof(CanEditCodebeamerTraceTypes));
            }
        }

        private bool _canEditMapping;

        public bool CanEditMapping
        {
            get => _canEditMapping;
            set
            {
                _canEditMapping = value;
                OnPropertyChanged(nameof(CanEditMapping));
            }
        }

        private bool _canEditAttributes;

        public bool CanEditAttributes
        {
            get => _canEditAttributes;
            set
            {
                _canEditAttributes = value;
                OnPropertyChanged(nameof(CanEditAttributes));
            }
        }

        private bool _canEditTrackers;

        public bool CanEditTrackers
        {
            get => _canEditTrackers;
            set
            {
                _canEditTrackers = value;
                OnPropertyChanged(nameof(CanEditTrackers));
            }
        }

        private bool _exportWithDiagrams;

        public bool ExportWithDiagrams
        {
            get => _exportWithDiagrams;
            set
            {
                _exportWithDiagrams = value;
                OnPropertyChanged(nameof(ExportWithDiagrams));
            }
        }

        private string _attributeMappingHeader;

        public string AttributeMappingHeader
        {
            get => _attributeMappingHeader;
            set
            {
                _attributeMappingHeader = value;
                OnPropertyChanged(nameof(AttributeMappingHeader));
            }
        }

        private ObservableCollection<PropertyEntry> _propertyList;

        /// <summary>
        /// Gets or sets the <see cref="PropertyEntry"/> List Property list.
        /// </summary>
        /// <value>
        /// The <see cref="PropertyEntry"/> List Property list.
        /// </value>
        public ObservableCollection<PropertyEntry> PropertyList
        {
            get => _propertyList;
            set
            {
                // The same collection is handed to GuiContext.ConnectedProperties, so anything
                // reading it there sees the edits made in this dialog.
                _propertyList = value;
                GuiContext.ConnectedProperties = _propertyList;
                OnPropertyChanged(nameof(PropertyList));

                // The current property stays selected if the new list still contains it; otherwise
                // the first property is selected, or null for an empty or null list.
                if (SelectedProperty == null || _propertyList == null || !_propertyList.Contains(SelectedProperty))
                {
                    SelectedProperty = _propertyList?.FirstOrDefault();
                }
            }
        }

        private PropertyEntry _selectedProperty;

        /// <summary>
        /// Gets or sets the selected property.
        /// </summary>
        /// <value>
        /// The selected property.
        /// </value>
        public PropertyEntry SelectedProperty
        {
            get => _selectedProperty;

            set
            {
                _selectedProperty = value;
                OnPropertyChanged(nameof(SelectedProperty));
                // Adding, editing and removing attributes depend on the selected property, so
                // those commands re-query.
                AddPropertyCommand.RaiseCanExecuteChanged();
                EditPropertyCommand.RaiseCanExecuteChanged();
                RemovePropertyCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Reconciles the model with the selected tracker's attributes. When a previous tracker is
        /// given, the model is first re-keyed with that tracker's attributes and then updated
        /// against the current tracker's. Both lookups throw if no attribute entry exists for the
        /// tracker.
        /// </summary>
        private void UpdateCodebeamerTypes(TrackerInfo tracker = null)
        {
            // A null model leaves every property-related state untouched.
            if (Model != null)
            {
                var m = Model;
                if (_selectedTracker != null)
                {
                    if (tracker != null && Model != null)
                    {
                        _mappingConverter.SetIdAsKey(Model, GuiContext.CodebeamerData.Attributes[tracker.ID]);
                    }

                    m = _mappingConverter.UpdatePropertyLists(Model,
                        GuiContext.CodebeamerData.Attributes[_selectedTracker.ID]);
                    // PropertyList is refreshed because UpdatePropertyLists may have replaced the
                    // selected mapping's Properties collection.
                    if (SelectedMapping != null)
                    {
                        PropertyList = _selectedMapping.Properties;
                    }
                }
                else
                {
                    // The field is cleared directly, without notification; the null check below
                    // then assigns null through the property so the view and GuiContext are
                    // updated.
                    _propertyList = null;
                }

                // Assigning Model here lets the dialog base class see the result that
                // UpdatePropertyLists returned.
                Model = m;
                // Three outcomes follow: no tracker clears and disables the attribute pane; a
                // tracker with a selected mapping shows that mapping's header and enables editing;
                // a tracker without a selection leaves the pane disabled.
                if (_propertyList == null)
                {
                    PropertyList = null;
                    AttributeMappingHeader = string.Empty;
                    CanEditAttributes = false;
                }
                else
                if (SelectedMapping != null)
                {
                    AttributeMappingHeader = string.Format(AddinStrings.AttributeMappingHeaderText
                        , SelectedMapping.CodebeamerType);
                    CanEditAttributes = true;
                }
                else
                {
                    AttributeMappingHeader = string.Empty;
                    CanEditAttributes = false;
                }
            }
        }

        protected override void Save(ObservableCollection<MappingEntry> model)
        {
            try
            {
                Loading = true;
                // A new configuration object is built for the same package, so settings not set
                // below are not copied from the current configuration.
                var packageConfiguration = new PackageConfiguration(GuiContext.PackageConfiguration.Package)
                {
                    Mapping = new CYRIVEL.DataAccess.UniqueMint.Converter.Configuration.Map()
                };

                // these must be present BEFORE UpdateCodebeamerTypes is called
                var projectId = 0;
                if (SelectedProject != null)
                {
                    projectId = SelectedProject.ID;
                }

                var trackerId = 0;
                if (SelectedTracker != null)
                {
                    trackerId = SelectedTracker.ID;
                }

                // The model is reconciled with the current tracker's attributes before being
                // converted, so the rules are built from up-to-date property lists.
                UpdateCodebeamerTypes();

                packageConfiguration.TrackerId = trackerId;
                packageConfiguration.ProjectId = projectId;

                var uiMappingList = model.ToList();
                var importAttributes = uiMappingList.Where(entry => entry.CodebeamerType != Constants.CB_ATTRIBUTES);
                var importTypes = uiMappingList.Where(entry => entry.CodebeamerType == Constants.CB_ATTRIBUTES);
                // Non-attribute entries come first and CB_ATTRIBUTES entries last; Union also
                // drops entries repeated by the type's equality. For example, [A(attributes), B,
                // C(attributes)] becomes [B, A, C].
                var ordered = importAttributes.Union(importTypes).ToList();

                var reversedFieldIdDictionary = new Dictionary<string, int>();
                // The cache maps field ID to name; the reversal lets the converter turn attribute
                // names back into IDs. Two fields with the same name make ToDictionary throw, and
                // the catch below then reports the error and nothing is stored.
                if (GuiContext.CodebeamerData.Attributes.TryGetValue(trackerId, out var idDictionary))
                {
                    reversedFieldIdDictionary = idDictionary.ToDictionary(pair => pair.Value, pair => pair.Key);
                }

                packageConfiguration.Mapping.MappingRules = ordered.ConvertAll(uiEntry =>
                    _mappingConverter.ConvertUiToXmlMapping(uiEntry, reversedFieldIdDictionary));
                // A checked import means the direction is ToEa; anything else, including neither
                // box checked, is stored as FromEa.
                packageConfiguration.Direction =
                    ImportIsChecked ? Messaging.Grpc.Enumerations.Direction.ToEa : Messaging.Grpc.Enumerations.Direction.FromEa;
                packageConfiguration.ExportDiagrams = ExportWithDiagrams;

                // add link mapping from the UI, if any
                var linkMappingRuleFromUi = _mappingConverter.ConvertLinkMappingFromUiToXml(SelectedEaTraceType,
                    SelectedCodebeamerTraceType);
                // Without a UI link rule, the extra trace links from a loaded template are dropped
                // from the saved mapping as well.
                if (linkMappingRuleFromUi != null)
                {
                    packageConfiguration.Mapping.MappingRules.Add(linkMappingRuleFromUi);
                    if (_additionalTraceLinksFromMap.Any())
                    {
                        packageConfiguration.Mapping.MappingRules.AddRange(_additionalTraceLinksFromMap);
                    }
                }

                // The tracker rule is always appended last, after all type, attribute and link
                // rules.
                var trackerMapping = Mapping.CreateTrackerMappingRule();
                packageConfiguration.Mapping.MappingRules.Add(trackerMapping);

                var configStore = new MappingConfigurationStore();
                // Only this call writes to the package; a failure anywhere above skips it.
                configStore.SaveConfigurationToPackage(packageConfiguration);
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowError(string.Format(AddinStrings.ErrMsg_UnknownError, ex.Message), AddinStrings.ErrMsgTitle_UnknownError, null,
                    null);
                _logger.Error(ex, "Unhandled exception when setting up configuration for selected tracker.");
            }
            finally
            {
                Loading = false;
            }
        }

        /// <summary>
        /// Nothing is written on cancel; only Save stores the configuration on the package.
        /// </summary>
        protected override void Cancel()
        {
        }

        /// <summary>
        /// The first remaining mapping is selected through the property, so the attribute pane
        /// and the commands follow the new selection.
        /// </summary>
        private void RemoveMapping(MappingEntry mapping)
        {
            Model.Remove(mapping);
            if (Model.Any())
            {
                SelectedMapping = Model.First();
            }
            else
            {
                // The PropertyList setter also clears SelectedProperty and
                // GuiContext.ConnectedProperties when the last mapping is removed.
                PropertyList = null;
            }

            SaveCommand?.RaiseCanExecuteChanged();
        }

        private void EditMapping(MappingEntry mapping)
        {
            // The dialog edits a copy so that cancelling leaves the original untouched. Properties
            // are not copied, and the original's attribute mappings are kept whatever the dialog
            // does.
            var selection = new MappingEntry()
            {
                CodebeamerType = mapping.CodebeamerType,
                Properties = null,
                Stereotype = mapping.Stereotype,
                UmlType = mapping.UmlType
            };
            var editVm = new TypeMappingViewModel(GuiContext, selection, SelectedTracker.ID);
            var wnd = new TypeMappingWindow();
            wnd.DataContext = editVm;
            wnd.Owner = System.Windows.Application.Current?.MainWindow;
            // The dialog closes itself through CloseUi, and the result is passed on as the
            // window's DialogResult.
            editVm.CloseUi += (sender, result) =>
            {
                wnd.DialogResult = result;
                wnd.Close();
            };

            var dialogResult = wnd.ShowDialog();
            // ShowDialog returns a nullable bool; only an explicit true, set through CloseUi,
            // copies the edited values back.
            if (dialogResult.HasValue && dialogResult.Value)
            {
                mapping.CodebeamerType = selection.CodebeamerType;
                mapping.Stereotype = selection.Stereotype;
                mapping.UmlType = selection.UmlType;
            }

            SaveCommand?.RaiseCanExecuteChanged();
        }

        private void AddMapping(object o)
        {
            // Passing null lets the dialog create a new entry, which is read from editVm.Model
            // after the dialog is confirmed.
            var editVm = new TypeMappingViewModel(GuiContext, null, SelectedTracker.ID);
            var wnd = new TypeMappingWindow();
            wnd.DataContext = editVm;
            wnd.Owner = System.Windows.Application.Current?.MainWindow;
            editVm.CloseUi += (sender, result) =>
            {
                wnd.DialogResult = result;
                wnd.Close();
            };

            var dialogResult = wnd.ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                Model.Add(editVm.Model);
                // this triggers an update from mappingConverter for the complete data set based on the selected Tracker ...
                UpdateCodebeamerTypes();
                // Selecting the new entry after the update loads its reconciled properties into
                // the attribute pane.
                SelectedMapping = editVm.Model;
                SaveCommand?.RaiseCanExecuteChanged();
            }
        }

        private void RemoveProperty(PropertyEntry aProperty)
        {
            // PropertyList shares its collection with the selected mapping's Properties, so the
            // attribute is removed from the mapping itself.
            PropertyList.Remove(aProperty);
            // Selects the first remaining attribute, or null when the list is now empty.
            SelectedProperty = PropertyList.FirstOrDefault();
            SaveCommand?.RaiseCanExecuteChanged();
        }

        private void EditProperty(PropertyEntry property)
        {
            // As with mappings, the dialog edits a copy and the two values are written back only
            // when the dialog is confirmed.
            var selection = new PropertyEntry()
            {
                Codebeamer = property.Codebeamer,
                EA = property.EA
            };
            var editVm = new AttributeMappingViewModel(GuiContext, selection, SelectedTracker.ID);
            var wnd = new AttributeMappingWindow();
            wnd.DataContext = editVm;
            wnd.Owner = Application.Current?.MainWindow;
            editVm.CloseUi += (sender, result) =>
            {
                wnd.DialogResult = result;
                wnd.Close();
            };

            var dialogResult = wnd.ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                property.Codebeamer = selection.Codebeamer;
                property.EA = selection.EA;
            }

            SaveCommand?.RaiseCanExecuteChanged();
        }

        private void AddProperty(object o)
        {
            var editVm = new AttributeMappingViewModel(GuiContext, null, SelectedTracker.ID);
            var wnd = new AttributeMappingWindow();
            wnd.DataContext = editVm;
            wnd.Owner = Application.Current?.MainWindow;
            editVm.CloseUi += (sender, result) =>
            {
                wnd.DialogResult = result;
                wnd.Close();
            };

            var dialogResult = wnd.ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                // Adding to the mapping's Properties also shows the entry in PropertyList, because
                // both refer to the same collection.
                SelectedMapping.Properties.Add(editVm.Model);
                SelectedProperty = editVm.Model;
            }

            SaveCommand?.RaiseCanExecuteChanged();
        }

        private void LoadMappingTemplate(string templateName)
        {
            // Loading replaces the current mapping, so the user must confirm it first; any answer
            // other than Yes does nothing.
            if (CustomMessageBox.ShowWarning(AddinStrings.MsgConfirmLoadingOfTemplate,
                    AddinStrings.MsgTitle_ConfirmLoadingOfTemplate,
                    AddinStrings.ButtonTextYes, AddinStrings.ButtonTextNo) == CustomMessageWindowResult.Yes)
            {
                try
                {
                    Loading = true;
                    var mappingConfigurator = new MappingConfigurator();
                    // The ImportIsChecked flag selects whether the template is read from the
                    // import or the export template set.
                    var mappingTemplate = mappingConfigurator.LoadMappingTemplate(templateName, ImportIsChecked);
                    try
                    {
                        mappingConfigurator.ValidateXml(mappingTemplate);
                    }
                    catch (Exception ex)
                    {
                        CustomMessageBox.ShowError(string.Format(AddinStrings.ErrMsg_InvalidTemplateFile, ex.Message)
                            , AddinStrings.ErrMsgTitle_InvalidTemplateFile, null, null);
                        // An invalid template leaves the model and trace links unchanged; the
                        // finally block still clears Loading.
                        return;
                    }

                    var codebeamerMappingFromFile = Mapping.Create(
                        CYRIVEL.DataAccess.UniqueMint.Converter.Configuration.Map.Create(mappingTemplate, Mapping.ValueConverters), this.GuiContext);
                    // The loaded mapping replaces the whole model, discarding unsaved edits.
                    Model = codebeamerMappingFromFile.List;

                    // Extra trace links from a previous template are always dropped, even when the
                    // new template carries none.
                    _additionalTraceLinksFromMap.Clear();
                    if (codebeamerMappingFromFile.AdditionalTraceLinksFromMap is not null)
                    {
                        if (codebeamerMappingFromFile.AdditionalTraceLinksFromMap.Any())
                        {
                            _additionalTraceLinksFromMap.AddRange(codebeamerMappingFromFile
                                .AdditionalTraceLinksFromMap);
                        }
                    }

                    // The new model is reconciled with the current tracker before the link types
                    // are applied.
                    UpdateCodebeamerTypes();
                    // The EA type is set before the Codebeamer type because its setter may clear
                    // or default the Codebeamer side. For example, loading CbToEaEntryName nulls
                    // the Codebeamer type, and the next line then sets the file's value anyway.
                    SelectedEaTraceType = codebeamerMappingFromFile.EaConnectorType;
                    SelectedCodebeamerTraceType = codebeamerMappingFromFile.CodebeamerConnectorType;
                }
                catch (Exception ex)
                {
                    CustomMessageBox.ShowError(string.Format(AddinStrings.ErrMsg_UnknownError, ex.Message)
                        , AddinStrings.ErrMsgTitle_UnknownError, null, null);
                    _logger.Error(ex, "Unhandled exception when loading Codebeamer-Ea Mapping template file");
                }
                finally
                {
                    Loading = false;
                }
            }
        }

        protected override bool CanSave(ObservableCollection<MappingEntry> model)
        {
            // Saving needs a model, a selected tracker, at least one mapping with attribute
            // entries, and no result from the tracker's GetDuplicatesByName. Every other case
            // returns false.
            if (model == null)
            {
                return false;
            }

            if (SelectedTracker != null)
            {
                if (model.Any(entry => entry.Properties.Any()))
                {
                    return SelectedTracker.GetDuplicatesByName().Any() == false;
                }
            }

            return false;
        }

        #region [Helpers]

        internal static IEnumerable<string> GetChoiceOptionNames(List<AbstractField> abstractFields)
        {
            // Takes the first choice field with ID 13 and lists its option names. A missing field
            // or a null option list yields an empty list.
            var enumerable =
                abstractFields.OfType<OptionChoiceField>().FirstOrDefault(field => field.Id == 13)
                    ?.Options
                    ?.Select(option => option.Name);

            return enumerable ?? new List<string>();
        }

        private Dictionary<int, string> GetAttributesOfTracker(
            IEnumerable<AbstractField> abstractFields)
        {
            // Fields whose runtime type is listed in UnsupportedFieldTypes are skipped before any
            // ID check.
            var fieldsOfInterest = abstractFields.Where(
                field => !GuiContext.CodebeamerData.UnsupportedFieldTypes.Contains(field.GetType()));

            var attributes = new Dictionary<int, string>();
            foreach (var abstractField in fieldsOfInterest)
            {
                object abstractFieldTypeSpecific = abstractField;
                // Converting to the field's own runtime type returns the same object. The dynamic
                // reads then resolve Id and Name on the concrete field type at run time.
                var tracked = Convert.ChangeType(abstractFieldTypeSpecific, abstractField.GetType());
                int fieldId = ((dynamic)tracked).Id;

                // A field is kept if its ID is in SupportedFieldIds or is 1000 or more. For
                // example, ID 1005 is kept even when it is not listed, while an unlisted ID of 50
                // is skipped.
                var supportedOrUserdefined = GuiContext.CodebeamerData.SupportedFieldIds.Contains(fieldId) ||
                                             fieldId >= 1000;
                if (supportedOrUserdefined)
                {
                    // Dictionary.Add throws if two kept fields share an ID.
                    attributes.Add(((dynamic)tracked).Id, ((dynamic)tracked).Name);
                }
            }

            // Null rather than an empty dictionary signals that nothing qualified, so
            // TransferNewTrackerInformationToGuiContext skips storing an entry.
            return attributes.Count > 0 ? attributes : null;
        }

        #endregion [Helpers]
    }
}
