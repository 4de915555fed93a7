/*
 * Prepares a dialog view model for one type mapping entry. It builds the list of codebeamer types
 * for a tracker, sorted with a placeholder first, and fills in defaults for a new entry. When
 * editing, it replaces a type that is no longer offered with that placeholder.
 */
using NLog;
using System.Collections.Generic;
using System.Linq;
using AppLocations;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    public sealed class TypeMappingViewModel : DialogViewModelBase<MappingEntry>
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public TypeMappingViewModel(GuiContext guiContext, MappingEntry model, int trackerId)
            : base(guiContext, model)
        {
            var list = new List<string>();
            // A tracker ID with no known types leaves the list holding only the placeholder.
            if (GuiContext.CodebeamerData.Types.TryGetValue(trackerId, out var codebeamerTypes))
            {
                list = codebeamerTypes.ToList();
                list.Sort();
            }

            // Index 0 is the placeholder, so each FirstOrDefault below picks it as the default.
            list.Insert(0, Messages.App_AddItemDefaultSelect);
            GuiContext.CodebeamerTypes = list;

            // A new entry replaces the passed model with a fresh one whose property entries come
            // from MappingConstants.
            if (NewMode)
            {
                model = new MappingEntry();
                model.CodebeamerType = GuiContext.CodebeamerTypes.FirstOrDefault();
                model.UmlType = GuiContext.EaData.Types.FirstOrDefault();
                model.Stereotype = string.Empty;
                model.Properties = MappingConstants.GetPropertyEntries();

                Model = model;
                Title = Messages.TypeMapping_NewTitle;
            }
            else
            {
                Title = Messages.TypeMapping_EditTitle;

                if (!list.Contains(model.CodebeamerType))
                {
                    // Config file has entry with type from codebeamer that does not exist in plugin list, so set to first value
                    model.CodebeamerType = GuiContext.CodebeamerTypes.FirstOrDefault();
                }
            }
        }

        protected override void Save(MappingEntry model)
        {
        }

        protected override void Cancel()
        {
        }

        protected override bool CanSave(MappingEntry model)
        {
            return true;
        }
    }
}
