/*
 * Builds the mapping dialog's view model from a package's stored configuration, and collects the
 * trace link types a tracker offers. The constructor wires the commands, loads the conversion
 * rules, and copies the direction and diagram settings. It then selects the project, tracker,
 * trace types and first mapping, in that order. SelectedTracker reads Trackers, which
 * SelectedProject's setter fills, so the project must be set first.
 */
using System.Collections.Generic;
using System.Linq;
using Components.CodeBeamer.OpenApi.Model;
using AppLocations;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.MappingConversion;
using Direction = CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.Enumerations.Direction;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    public sealed partial class ConfigurationViewModel
    {
        /// <summary>
        /// Shows the package's stored mapping: the stored project and tracker are selected through their setters, which
        /// fetch the trackers and the tracker's field definitions from the back end.
        /// </summary>
        public ConfigurationViewModel(GuiContext guiContext, Configuration.Mapping mapping)
            : base(guiContext, mapping.List)
        {
            AddMappingCommand = new DelegateCommand(AddMapping, o => CanEditMapping);
            EditMappingCommand = new DelegateCommand<MappingEntry>(EditMapping, m => m != null && CanEditMapping);
            RemoveMappingCommand = new DelegateCommand<MappingEntry>(RemoveMapping, m => m != null && CanEditMapping);
            AddPropertyCommand = new DelegateCommand(AddProperty, o => SelectedMapping != null && CanEditAttributes);
            EditPropertyCommand = new DelegateCommand<PropertyEntry>(EditProperty, p => p != null);
            RemovePropertyCommand = new DelegateCommand<PropertyEntry>(RemoveProperty, p => p != null);
            // A null parameter falls back to SelectedTemplate, but an empty string does not. For
            // example, t = "" gives "" and disables the command even when a template is selected.
            LoadMappingTemplateCommand = new DelegateCommand<string>(LoadMappingTemplate, t => !string.IsNullOrEmpty(t ?? SelectedTemplate));

            _mappingConverter = new MappingConverter();
            _mappingConverter.LoadConversionRules();

            var configuration = guiContext.PackageConfiguration;
            PackageName = configuration.Package.Name;
            Title = PackageName;
            // Any direction other than ToEa checks export.
            ImportIsChecked = configuration.Direction == Direction.ToEa;
            ExportIsChecked = !ImportIsChecked;
            ExportWithDiagrams = configuration.ExportDiagrams;
            _additionalTraceLinksFromMap.AddRange(mapping.AdditionalTraceLinksFromMap);

            // If no project matches the stored id, SelectedProject is null and Trackers?. yields a
            // null tracker.
            SelectedProject = guiContext.CodebeamerData.Projects.Values.FirstOrDefault(p => p.ID == configuration.ProjectId);
            SelectedTracker = Trackers?.Values.FirstOrDefault(t => t.ID == configuration.TrackerId);
            SelectedEaTraceType = mapping.EaConnectorType;
            SelectedCodebeamerTraceType = mapping.CodebeamerConnectorType;
            SelectedMapping = Model?.FirstOrDefault();
        }

        /// <summary>
        /// The link types a trace can take in the tracker: its reference fields, keyed by field id, and the plain
        /// association link.
        /// </summary>
        internal static Dictionary<string, string> GetTraceTypes(List<AbstractField> abstractFields)
        {
            // The association entry goes in first. Because fields are added by indexer, a field
            // whose id string equals its key replaces it, and of two fields with the same id the
            // later name wins.
            var traceTypes = new Dictionary<string, string>
            {
                { AddinStrings.CodebeamerToLinkTypes, AddinStrings.CodebeamerToLinkTypes }
            };
            // Only TrackerItemChoiceField entries become trace types; other field kinds are
            // skipped.
            foreach (var field in abstractFields.OfType<TrackerItemChoiceField>())
            {
                traceTypes[field.Id.ToString()] = field.Name;
            }

            return traceTypes;
        }
    }
}
