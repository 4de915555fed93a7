using System.Collections.Generic;
using AppLocations;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    /// <summary>
    /// Edits the EA side of one property mapping entry.
    /// </summary>
    public sealed class AttributeMappingViewModel : DialogViewModelBase<PropertyEntry>
    {
        private readonly string[] _attributesNotById;
        private string _selectedEaProperty;
        private bool _isTaggedValue;
        private string _taggedValue;

        public string SelectedEaProperty
        {
            get => _selectedEaProperty;
            // Selecting the tagged-value item switches on the free-text tagged value field.
            set
            {
                _selectedEaProperty = value;
                OnPropertyChanged(nameof(TaggedValue));
                IsTaggedValue = _selectedEaProperty == AddinStrings.TaggedValueItemString;
                OnPropertyChanged(nameof(IsTaggedValue));
            }
        }

        public bool IsTaggedValue
        {
            get => _isTaggedValue;
            set
            {
                _isTaggedValue = value;
                OnPropertyChanged(nameof(IsTaggedValue));
            }
        }

        public string TaggedValue
        {
            // Returns empty while tagged-value mode is off, but keeps the typed text for when it
            // is switched on again.
            get => _isTaggedValue ? _taggedValue : string.Empty;
            set => _taggedValue = value;
        }

        public List<string> CodebeamerAttributes { get; }
        public List<string> EaAttributes { get; }


        protected override void Save(PropertyEntry model)
        {
            // A tagged value is stored as the name, a space, then the marker string, so the marker
            // tells the two forms apart.
            model.EA = IsTaggedValue ? TaggedValue + LlExportImportConst.SPACE + AddinStrings.TaggedValueItemString : SelectedEaProperty;
        }

        protected override void Cancel()
        {
           
        }

        protected override bool CanSave(PropertyEntry model)
        {
            return true;
        }
    }
}
