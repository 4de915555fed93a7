/*
 * View model for a dialog that shows a summary of synchronisation changes and lets the user
 * continue, cancel, request a diff or toggle a help callout. Each command calls a private handler,
 * which raises CloseUi with true for continue and false for cancel, or raises DiffClick; the
 * window that owns the view model subscribes to these events and acts on them. SyncMessage has no
 * backing field and is rebuilt on every read from the direction, the two diagram flags and the
 * sync result given to the internal constructor. The parameterless constructor leaves all commands
 * null and every field at its default.
 */
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc;
using System;
using System.Text;
using EaAddinRes = AppLocations.AddinStrings;
using Direction = CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.Enumerations.Direction;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    public class ChangesViewModel : ViewModelBase
    {
        #region fields

        /// <summary>
        /// Picks both the title and the branch used in BuildSyncMessage; any value other than ToEa
        /// or FromEa gives the export title and an empty sync message.
        /// </summary>
        private readonly Direction _direction;
        /// <summary>
        /// Only read for FromEa: when true, the element lines are left out of the message and the
        /// diagram lines are shown.
        /// </summary>
        private readonly bool _diagramsOnly;
        /// <summary>
        /// Only read for FromEa: when true, the diagram lines are shown as well as the element
        /// lines.
        /// </summary>
        private readonly bool _elementsAndDiagrams;
        /// <summary>
        /// Element counts are read from it as ready-made strings, and diagram counts as the lengths
        /// of its GUID arrays.
        /// </summary>
        private readonly CodebeamerConnector.SyncResult _syncResult;
        private bool _enableDiffButton;
        private bool _isCalloutVisible;
        private Uri _lemonTreeProductPageUrl;
        private string _previewHelpText;

        #endregion fields

        #region commands

        public DelegateCommand DiffCommand { get; }
        public DelegateCommand ContinueCommand { get; }
        public DelegateCommand CancelCommand { get; }
        public DelegateCommand ShowPreviewHelpCommand { get; }

        #endregion commands

        #region events

        /// <summary>
        /// The argument is true when the user continues and false when the user cancels.
        /// </summary>
        public event Action<bool> CloseUi;
        public event Action DiffClick;

        #endregion events

        #region event handling methods

        private void Continue(object parameter)
        {
            OnCloseUi(true);
        }

        private void Cancel(object parameter)
        {
            OnCloseUi(false);
        }

        private void Diff(object parameter)
        {
            OnDiffClick();
        }

        /// <summary>
        /// IsCalloutVisible raises its own change notification, so the extra notification for
        /// PreviewHelpText only makes the binding read the text again, even though the text has not
        /// changed.
        /// </summary>
        private void ShowPreviewHelp(object obj)
        {
            IsCalloutVisible = !IsCalloutVisible;

            OnPropertyChanged(nameof(PreviewHelpText));
        }

        private void OnCloseUi(bool result)
        {
            CloseUi?.Invoke(result);
        }

        private void OnDiffClick()
        {
            DiffClick?.Invoke();
        }

        #endregion event handling methods

        #region constructors

        // designer constructor
        public ChangesViewModel()
        {
        }

        /// <summary>
        /// Stores the inputs used by Title and SyncMessage, creates the commands and sets the
        /// callout's start state.
        /// </summary>
        internal ChangesViewModel(Direction direction, bool diagramsOnly, bool elementsAndDiagrams, CodebeamerConnector.SyncResult syncResult)
        {
            _direction = direction;
            _diagramsOnly = diagramsOnly;
            _elementsAndDiagrams = elementsAndDiagrams;
            _syncResult = syncResult;

            // commands
            DiffCommand = new DelegateCommand(Diff);
            ContinueCommand = new DelegateCommand(Continue);
            CancelCommand = new DelegateCommand(Cancel);
            ShowPreviewHelpCommand = new DelegateCommand(ShowPreviewHelp);

            // properties
            LemonTreeProductPageUrl = new Uri(EaAddinRes.LemonTreeProductUrl);
            IsCalloutVisible = false;
            PreviewHelpText = EaAddinRes.LemonTreePreviewHelpText;
        }
        #endregion constructors

        #region properties

        public string Title
        {
            get
            {
                if (_direction == Direction.ToEa)
                {
                    return EaAddinRes.MenuImportFromCodebeamer;
                }

                return EaAddinRes.MenuExportToCodebeamer;
            }
        }

        public string SyncMessage
        {
            // No change notification is ever raised for this property, so the view reads it only
            // when the binding first evaluates.
            get { return BuildSyncMessage(); }
        }

        public bool EnableDiffButton
        {
            get { return _enableDiffButton; }
            set
            {
                // The equality guard means setting the same value again raises no PropertyChanged;
                // the three setters below follow the same pattern.
                if (_enableDiffButton == value) return;

                _enableDiffButton = value;

                OnPropertyChanged(nameof(EnableDiffButton));
            }
        }

        public bool IsCalloutVisible
        {
            get { return _isCalloutVisible; }
            set
            {
                if (_isCalloutVisible == value) return;

                _isCalloutVisible = value;

                OnPropertyChanged(nameof(IsCalloutVisible));
            }
        }

        public Uri LemonTreeProductPageUrl
        {
            get { return _lemonTreeProductPageUrl; }
            set
            {
                if (_lemonTreeProductPageUrl == value) return;

                _lemonTreeProductPageUrl = value;

                OnPropertyChanged(nameof(LemonTreeProductPageUrl));
            }
        }

        public string PreviewHelpText
        {
            get { return _previewHelpText; }
            set
            {
                if (_previewHelpText == value) return;

                _previewHelpText = value;

                OnPropertyChanged(nameof(PreviewHelpText));
            }
        }

        #endregion properties

        #region helper methods

        /// <summary>
        /// Writes a heading from the direction template, then three lines (added, updated, deleted)
        /// for each group that applies, with blank lines between blocks. For example, FromEa with
        /// _diagramsOnly true and two created diagram GUIDs gives the heading, then "2 {Diagrams}
        /// {Are} {Added}" followed by the updated and deleted lines.
        /// </summary>
        private string BuildSyncMessage()
        {
            var message = new StringBuilder();
            var formatStatistics = EaAddinRes.ChangesPerDirectionTemplate;

            if (_direction == Direction.ToEa)
            {
                // The template receives the source label as {0} and the target label as {1}.
                message.AppendFormat(formatStatistics, EaAddinRes.FromView, EaAddinRes.ToEASparx);
                message.AppendLine();
                message.AppendLine();
                message.AppendLine(BuildMessagePart(EaAddinRes.Elements, _syncResult.Created, EaAddinRes.Added));
                message.AppendLine(BuildMessagePart(EaAddinRes.Elements, _syncResult.Updated, EaAddinRes.Updated));
                message.AppendLine(BuildMessagePart(EaAddinRes.Elements, _syncResult.Deleted, EaAddinRes.Deleted));
                message.AppendLine();
                message.AppendLine();
            }
            else if (_direction == Direction.FromEa)
            {
                message.AppendFormat(formatStatistics, EaAddinRes.FromEASparx, EaAddinRes.ToCodebeamer);
                message.AppendLine();
                message.AppendLine();

                // Skipping this block when only diagrams were synced keeps element counts that do
                // not apply out of the summary.
                if (!_diagramsOnly)
                {
                    message.AppendLine(BuildMessagePart(EaAddinRes.Elements, _syncResult.Created, EaAddinRes.Added));
                    message.AppendLine(BuildMessagePart(EaAddinRes.Elements, _syncResult.Updated, EaAddinRes.Updated));
                    message.AppendLine(BuildMessagePart(EaAddinRes.Elements, _syncResult.Deleted, EaAddinRes.Deleted));
                    message.AppendLine();
                }

                if (_elementsAndDiagrams || _diagramsOnly)
                {
                    // The array lengths are turned into strings so that the "0" and "1" checks in
                    // BuildMessagePart work the same way for diagrams as for elements; a null
                    // array throws here.
                    message.AppendLine(BuildMessagePart(EaAddinRes.Diagrams, _syncResult.CreatedDiagramGuids.Length.ToString(), EaAddinRes.Added));
                    message.AppendLine(BuildMessagePart(EaAddinRes.Diagrams, _syncResult.UpdatedDiagramGuids.Length.ToString(), EaAddinRes.Updated));
                    message.AppendLine(BuildMessagePart(EaAddinRes.Diagrams, _syncResult.DeletedDiagramGuids.Length.ToString(), EaAddinRes.Deleted));
                    message.AppendLine();
                    message.AppendLine();
                }
            }
            return message.ToString();
        }

        /// <summary>
        /// Here direction is the label for the kind of change, not the sync Direction enum. The
        /// count is compared as an exact string, so values such as "00" or " 1" get the plural
        /// form.
        /// </summary>
        private string BuildMessagePart(string elementGroup, string count, string direction)
        {
            const string template = "{0} {1} {2} {3}";
            const string noneTemplate = "{0} {1}";

            // With a count of "0", the count and the verb are left out, which gives "{group}
            // {direction}".
            if (count == "0")
                return string.Format(noneTemplate, elementGroup, direction);

            // With a count of "1", the singular verb is used; for "5", the result is "5 {group}
            // {Are} {direction}".
            var see = count == "1" ? EaAddinRes.Is : EaAddinRes.Are;

            return string.Format(template, count, elementGroup, see, direction);
        }

        #endregion helper methods
    }
}
