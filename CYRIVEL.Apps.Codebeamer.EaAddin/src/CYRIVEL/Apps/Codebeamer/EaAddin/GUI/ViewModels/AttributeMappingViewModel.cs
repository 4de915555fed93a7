/*
 * Backs the dialog that maps one codebeamer tracker attribute to an EA property, where the EA side
 * may be a named tagged value. The constructor fills both choice lists. A stored EA value ending
 * in SPACE plus the tagged-value marker is split into the marker selection and the name. Save
 * reverses that split, or stores the chosen EA property as is.
 */
using System.Collections.Generic;
using System.Linq;
using AppLocations;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    public sealed class AttributeMappingViewModel : DialogViewModelBase<PropertyEntry>
    {
        private readonly string[] _attributesNotById;
        private string _selectedEaProperty;
        private bool _isTaggedValue;
        private string _taggedValue;

        /// <summary>
        /// Offers the tracker's attributes and the EA attributes, plus the tagged-value item. A stored tagged value
        /// ("name" + space + marker) is shown as the tagged-value item with its name.
        /// </summary>
        public AttributeMappingViewModel(GuiContext guiContext, PropertyEntry model, int trackerId)
            : base(guiContext, model)
        {
            // A tracker id with no entry gives an empty list; otherwise its attribute names are
            // sorted.
            CodebeamerAttributes = GuiContext.CodebeamerData.Attributes.TryGetValue(trackerId, out var attributes)
                ? attributes.Values.OrderBy(a => a).ToList()
                : new List<string>();
            EaAttributes = GuiContext.EaData.Attributes.ToList();
            EaAttributes.Add(AddinStrings.TaggedValueItemString);

            if (NewMode)
            {
                // In NewMode the model is replaced by an entry preselecting the first item of each
                // list, or null where a list is empty.
                Model = new PropertyEntry { Codebeamer = CodebeamerAttributes.FirstOrDefault(), EA = EaAttributes.FirstOrDefault() };
            }

            var suffix = LlExportImportConst.SPACE + AddinStrings.TaggedValueItemString;
            if (Model.EA != null && Model.EA.EndsWith(suffix))
            {
                SelectedEaProperty = AddinStrings.TaggedValueItemString;
                TaggedValue = Model.EA.Substring(0, Model.EA.Length - suffix.Length);
            }
            else
            {
                SelectedEaProperty = Model.EA;
            }
        }

        /// <summary>
        /// The setter recomputes IsTaggedValue and notifies bindings of TaggedValue, whose getter
        /// depends on that flag.
        /// </summary>
        public string SelectedEaProperty
        {
            get => _selectedEaProperty;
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
            // The name reads as empty while another property is selected but is kept, so selecting
            // the marker again shows it.
            get => _isTaggedValue ? _taggedValue : string.Empty;
            set => _taggedValue = value;
        }

        public List<string> CodebeamerAttributes { get; }
        public List<string> EaAttributes { get; }


        protected override void Save(PropertyEntry model)
        {
            // With name Status and the marker selected, this saves Status, SPACE and the marker,
            // which the constructor splits back on the next open.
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
