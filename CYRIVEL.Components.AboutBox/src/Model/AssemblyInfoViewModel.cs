/*
 * Bindable holder for one assembly's descriptive strings, filled from an AssemblyInfoWrapper or
 * left empty. The wrapper constructor renames fields for display: Company becomes Author,
 * Description becomes Details and Title becomes ProductName. The parameterless constructor fills
 * sample values only inside a XAML designer, so at run time its properties start as null. Each
 * setter returns early when the value is unchanged, so PropertyChanged fires only on real changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using CYRIVEL.Components.AboutBox.Contracts;
using CYRIVEL.Components.AboutBox.Plugin;

namespace CYRIVEL.Components.AboutBox.Model
{
    class AssemblyInfoViewModel : INotifyPropertyChanged, IAssemblyInfo
    {
        public AssemblyInfoViewModel(AssemblyInfoWrapper info)
        {
            Author = info.Company;
            Details = info.Description;
            // The numeric assembly version is kept as text, such as 1.0.12.1234, beside
            // ProductVersion, which the wrapper has already cut at the first space or plus sign.
            Version = info.Version.ToString();
            ProductName = info.Title;
            ProductVersion = info.ProductVersion;
        }
        
        public AssemblyInfoViewModel()
        {
            // A throwaway DependencyObject is enough to ask whether the code is running inside a
            // designer.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                ProductName = "Sample Embedded TestBla";
                Author = "Sample Vendor Ltd";
                Details = "Detailed Info about Sample Embedde TestBla here!!";
                Version = "1.0.12.1234";
                ProductVersion = "3.1.1-beta0002";
            }
        }
        
        private string _details;        
        
        public string Details
        {
            get { return _details; }
            set { 
                if (_details == value) return;
                _details = value; 
                OnPropertyChanged();
            }
        }


        private string _author;

        public string Author
        {
            get { return _author; }
            set
            {
                if (_author == value) return;
                _author = value;
                OnPropertyChanged();
            }
        }

        private string _version;

        public string Version
        {
            get { return _version; }
            set
            {
                if (_version == value) return;
                _version = value;
                OnPropertyChanged();
            }
        }
        
        private string _productName;

        public string ProductName
        {
            get { return _productName; }
            set
            {
                if (_productName == value) return;
                _productName = value;
                OnPropertyChanged();
            }
        }
        
        private string _productVersion;

        public string ProductVersion
        {
            get { return _productVersion; }
            set
            {
                if (_productVersion == value) return;
                _productVersion = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the setters call this without
        /// arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
