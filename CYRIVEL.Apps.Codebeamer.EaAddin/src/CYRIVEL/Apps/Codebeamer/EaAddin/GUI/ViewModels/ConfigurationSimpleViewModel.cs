/*
 * View model for an import dialog in which the user picks a project and then one of that project's
 * trackers. The properties form a chain: setting Projects selects the first project, the
 * SelectedProject setter rebuilds Trackers from that project, and setting Trackers selects the
 * first tracker. Projects and trackers are kept in lists sorted by name. The Import and Cancel
 * commands only raise CloseUi, with true or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
using Res = AppLocations.AddinStrings;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    public sealed class ConfigurationSimpleViewModel : ViewModelBase
    {
        #region Fields

        private SortedList<string, TrackerInfo> _trackers;
        private SortedList<string, ProjectInfo> _projects;
        private ProjectInfo _selectedProject;
        private TrackerInfo _selectedTracker;

        #endregion Fields

        #region Events

        /// <summary>
        /// The sender is this view model; the flag is true when the user imports and false when the
        /// user cancels.
        /// </summary>
        public event EventHandler<bool> CloseUi;

        #endregion Events

        #region Constructors

        public ConfigurationSimpleViewModel(string selectedPackageName, List<ProjectInfo> projects)
        {
            // commands
            ImportCommand = new DelegateCommand(Import);
            CancelCommand = new DelegateCommand(Cancel);

            // properties
            SelectedPackageName = selectedPackageName;
            Title = $"{Res.ModelImportTitle}{selectedPackageName}{Res.ModelImportTitle2}";
            // ToDictionary throws if two projects share a name or a name is null. An empty list
            // leaves the selected project null, which the equality guard in SelectedProject
            // accepts without reaching the tracker code, so Trackers stays null.
            Projects = new SortedList<string, ProjectInfo>(projects.ToDictionary(k => k.Name, v => v));
            // The Projects setter has already selected this same project, so the equality guard
            // makes this call do nothing.
            SelectedProject = Projects?.Values.FirstOrDefault();
        }

        #endregion Constructors

        #region Properties

        public string Title { get; set; }

        public string SelectedPackageName { get; set; }

        public DelegateCommand ImportCommand { get; }

        public DelegateCommand CancelCommand { get; }

        public SortedList<string, TrackerInfo> Trackers
        {
            get => _trackers;
            set
            {
                _trackers = value;
                OnPropertyChanged(nameof(Trackers));
                // Each new tracker list resets the choice to the first tracker by name, or to null
                // when the list is empty, so changing the project discards the previous tracker
                // choice.
                SelectedTracker = _trackers?.Values.FirstOrDefault();
            }
        }

        public SortedList<string, ProjectInfo> Projects
        {
            get => _projects;
            set
            {
                _projects = value;
                OnPropertyChanged(nameof(Projects));
                SelectedProject = _projects?.Values.FirstOrDefault();
            }
        }

        public ProjectInfo SelectedProject
        {
            get => _selectedProject;
            set
            {
                if (_selectedProject == value) return;

                _selectedProject = value;
                OnPropertyChanged(nameof(SelectedProject));
                // With duplicate tracker names the tracker list is emptied and no tracker is
                // selected, since ToDictionary below would throw. A null project throws here before
                // the null check below is reached.
                if (_selectedProject.HasDuplicateTrackers())
                {
                    Trackers = new SortedList<string, TrackerInfo>();
                    return;
                }

                // Trackers are keyed by name; duplicate names have already been handled above, so
                // ToDictionary cannot fail on them here.
                Trackers = new SortedList<string, TrackerInfo>(_selectedProject?.Trackers.ToDictionary(t => t.Name, v => v) ?? new Dictionary<string, TrackerInfo>());
            }
        }

        public TrackerInfo SelectedTracker
        {
            get => _selectedTracker;
            set
            {
                // There is no equality guard, so assigning the same tracker still raises
                // PropertyChanged.
                _selectedTracker = value;
                OnPropertyChanged(nameof(SelectedTracker));
            }
        }

        #endregion Properties

        #region EventHandling

        private void Import(object obj)
        {
            OnCloseUi(true);
        }

        private void Cancel(object obj)
        {
            OnCloseUi(false);
        }

        private void OnCloseUi(bool result)
        {
            CloseUi?.Invoke(this, result);
        }

        #endregion EventHandling
    }
}
