/*
 * Holds one process-wide GUI context that menus, the model browser and configuration windows bind
 * to, alongside their view models. CreateNewContext replaces the static CurrentContext with a new
 * instance and DestroyContext clears it, so readers see null before the first creation and after
 * destruction. Building a context stores the given codebeamer data and package configuration, then
 * loads a new EaData and fills the export and import mapping template lists. CodebeamerTypes and
 * ConnectedProperties are not set here and stay null until assigned.
 */
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI
{
    /// <summary>
    /// During the binding of contextmenu/modelbrowser/configurationwindow one GUI context can be changed.
    /// In this class are all bindable properties available - but not part of the ViewModels.
    /// </summary>
    public sealed class GuiContext
    {
        public CodebeamerData CodebeamerData { get; }
        public EaData EaData { get; } 

        public static GuiContext CurrentContext { get; private set; }

        public static GuiContext CreateNewContext(CodebeamerData codebeamerData, PackageConfiguration packageConfig)
        {
            CurrentContext = new GuiContext(codebeamerData, packageConfig);
            return CurrentContext;
        }

        public static void DestroyContext()
        {
            CurrentContext = null;
        }

        private GuiContext(CodebeamerData codebeamerData, PackageConfiguration packageConfig)
        {
            CodebeamerData = codebeamerData;
            PackageConfiguration = packageConfig;

            EaData = new EaData();
            EaData.Load();

            LoadMappingTemplatesIntoContext();
        }

       

        public PackageConfiguration PackageConfiguration { get; internal set; }

        public IEnumerable<string> CodebeamerTypes { get; set; }
        public List<string> MappingTemplatesExport { get; set; }
        public List<string> MappingTemplatesImport { get; set; }

        public ObservableCollection<PropertyEntry> ConnectedProperties { get; set; }

        private void LoadMappingTemplatesIntoContext()
        {
           var mappingConfigurator = new MappingConfigurator();

            var templateListForExport = mappingConfigurator.GetTemplateListForExport();
            // Sort orders the returned list in place, and that same list is then stored, so bound
            // lists appear alphabetical.
            templateListForExport.Sort();
            MappingTemplatesExport = templateListForExport;

            var templateListForImport = mappingConfigurator.GetTemplateListForImport();
            templateListForImport.Sort();
            MappingTemplatesImport = templateListForImport;
        }
    }
}
