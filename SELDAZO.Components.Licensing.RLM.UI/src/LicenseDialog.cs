/*
 * Shows license status in a WPF window and turns the user's button presses into events for the
 * host, which does all license handling itself. LicenseDialog makes a LicenseViewModel its
 * DataContext, and the XAML binds to the two objects that model holds: LicenseViewInfo for the
 * license state and LicenseInfoLabels for the caption texts. The host can fill LicenseViewInfo
 * through UpdateLicenseInfo and SetProductLogo, swap in new label texts, and subscribe to the
 * dialog's events. Each view-model setter returns early on an unchanged value and otherwise raises
 * PropertyChanged with its property name, so bindings refresh only on real changes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SELDAZO.Components.Licensing.RLM;
using Microsoft.Win32;

namespace SELDAZO.Components.Licensing.RLM.UI
{
    /// <summary>
    /// Carries the single string the dialog sends with an apply or test event: a file path, the
    /// pasted license text or the server address, depending on which handler raised it.
    /// </summary>
    public class LicenseAppliedEventArgs : EventArgs
    {
        /// <summary>
        /// Handlers can only read the value; it is fixed by the constructor.
        /// </summary>
        public string LicenseData { get; private set; }

        public LicenseAppliedEventArgs(string data)
        {
            LicenseData = data;
        }
    }

    /// <summary>
    /// Interaktionslogik für LicenseDialog.xaml
    /// </summary>
    public partial class LicenseDialog : Window
    {
        public LicenseDialog()
        {
            // The view model is set before the XAML is loaded, so bindings see it from the start.
            // LicenseInfo and LicenseLabels below rely on DataContext still being a
            // LicenseViewModel.
            DataContext = new LicenseViewModel();

            InitializeComponent();
        }

        /// <summary>
        /// Passes through to the view model's LicenseView. If DataContext has been replaced by
        /// something other than a LicenseViewModel, get returns null and set does nothing without
        /// any error.
        /// </summary>
        public LicenseViewInfo LicenseInfo
        {
            get
            {
                LicenseViewModel model = DataContext as LicenseViewModel;

                if (model != null)
                    return model.LicenseView;

                return null;
            }

            set
            {
                LicenseViewModel model = DataContext as LicenseViewModel;

                if (model != null)
                    model.LicenseView = value;
            }
        }

        /// <summary>
        /// Same pass-through for the caption texts. Setting a different labels object raises
        /// LicenseLabels on the view model, so every bound caption switches to the new texts at
        /// once.
        /// </summary>
        public LicenseInfoLabels LicenseLabels
        {
            get
            {
                LicenseViewModel model = DataContext as LicenseViewModel;

                if (model != null)
                    return model.LicenseLabels;

                return null;
            }

            set
            {
                LicenseViewModel model = DataContext as LicenseViewModel;

                if (model != null)
                    model.LicenseLabels = value;
            }
        }



        /// <summary>
        /// Each event starts with an empty handler, so the Invoke calls below need no null check
        /// even when the host has subscribed nothing.
        /// </summary>
        public event EventHandler<LicenseAppliedEventArgs> FileLicenseApplied = (e, r) => { };
        public event EventHandler<LicenseAppliedEventArgs> TestFloatingConnection = (e, r) => { };
        public event EventHandler<LicenseAppliedEventArgs> FloatingLicenseApplied = (e, r) => { };
        public event EventHandler<LicenseAppliedEventArgs> PlainTextLicenseApplied = (e, r) => { };
        public event EventHandler<EventArgs> DemoLicenseApplied = (e, r) => { };
        public event EventHandler<EventArgs> ToggleRoaming = (e, r) => { };


        /// <summary>
        /// Closes the window without raising any of the events above.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// DragMove throws InvalidOperationException unless the left button is down, so the check
        /// keeps right or middle clicks from failing.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        /// PreviewKeyDown tunnels down from the window first, so Escape closes the dialog even
        /// while a text box inside it has focus.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// The wait cursor is shown only while the synchronous handlers run. The finally block
        /// restores it even if a handler throws, and the exception still reaches the caller.
        /// </summary>
        private void Button_Click_Roaming(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                ToggleRoaming.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Only fills the file name box; nothing is applied until Apply is pressed. ShowDialog
        /// returns a nullable bool, and Value is true only when the user confirmed a file.
        /// </summary>
        private void Button_Click_FileSelection(object sender, RoutedEventArgs e)
        {
            var fileDialog = new OpenFileDialog();

            // Pairs of display text and pattern separated by '|': .lic files are offered first,
            // with all files as a second choice.
            fileDialog.Filter = "License file (*.lic)|*.lic|All files (*.*)|*.*";

            if (fileDialog.ShowDialog().Value)
            {
                LicenseFileName.Text = fileDialog.FileName;
            }
        }

        /// <summary>
        /// Sends the input of the selected source tab: the file path, the pasted text or the server
        /// URL. If none of these three tabs is selected, no event is raised. Empty input is passed
        /// through as is, so checking it is up to the handlers.
        /// </summary>
        private void Button_Click_Apply(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                if (LicenseSourceTabControl.SelectedItem == FileTab)
                {
                    FileLicenseApplied.Invoke(this, new LicenseAppliedEventArgs(LicenseFileName.Text));
                }
                else if (LicenseSourceTabControl.SelectedItem == PlainTextTab)
                {
                    PlainTextLicenseApplied.Invoke(this, new LicenseAppliedEventArgs(LicensePlainText.Text));
                }
                else if (LicenseSourceTabControl.SelectedItem == FloatingTab)
                {
                    FloatingLicenseApplied.Invoke(this, new LicenseAppliedEventArgs(ServerUrl.Text));
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Starts the trial through the host's DemoLicenseApplied handler, with the wait cursor
        /// shown and then restored as above.
        /// </summary>
        private void Button_Click_Trial(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                DemoLicenseApplied.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }


        /// <summary>
        /// Passes the current server address to the host for a connection test. Nothing is applied
        /// and the text box keeps its content.
        /// </summary>
        private void Button_Click_TestConnection(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                TestFloatingConnection.Invoke(this, new LicenseAppliedEventArgs(ServerUrl.Text));
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Clearing all three inputs on every selection change means Apply only sends what was
        /// typed on the tab that is currently shown, never text left over from another tab.
        /// </summary>
        private void LicenseInfoTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LicenseFileName.Text = "";
            LicensePlainText.Text = "";
            ServerUrl.Text = "";
        }
    }

    /// <summary>
    /// Caption texts for the dialog, with English defaults. A host can localize the dialog by
    /// setting single strings or by handing a whole new object to LicenseDialog.LicenseLabels.
    /// </summary>
    public class LicenseInfoLabels : INotifyPropertyChanged
    {
        /// <summary>
        /// Every caption gets a default here, so bindings never show an empty label unless the host
        /// sets one to empty or null.
        /// </summary>
        public LicenseInfoLabels()
        {
            FileTab = "File";
            PlainTextTab = "Plaintext";
            ApplyBtn = "Apply";
            ActiveTab = "Active";
            ApplyLicenseTab = "Apply license";
            FloatingTab = "Floating Server";
            TestBtn = "Test";
            LicenseSource = "License source";
            IsValid = "Is the license valid";
            Type = "License type";
            EndOfMaintenance = "End of maintenance";
            ValidUntil = "Valid until";
            HostId = "Host ID";
            Customer = "Customer";
            Issuer = "Issuer";
            Issued = "Issued date";
            FloatingServer = "Floating Server";
            StartDemoButton = "Start Trial";
            StartDemo = "Trial Available! You may start your free trial now.";
            RoamingCheckOut = "Request offline license";
            RoamingCheckIn = "Return offline license";
            Options = "Options";
            ClientHostId = "Host Id";
        }


        private string _clientHostId;
        /// <summary>
        /// Every property in this class follows the same pattern: an equal string, compared by
        /// value, returns early and raises no notification; any other value is stored and then
        /// announced by name.
        /// </summary>
        public string ClientHostId
        {
            get { return _clientHostId; }
            set
            {
                if (_clientHostId == value) return;
                _clientHostId = value;
                OnPropertyChanged("ClientHostId");
            }
        }

        private string _roamingCheckout;
        public string RoamingCheckOut
        {
            get { return _roamingCheckout; }
            set
            {
                if (_roamingCheckout == value) return;
                _roamingCheckout = value;
                OnPropertyChanged("RoamingCheckOut");
            }
        }

        private string _roamingCheckIn;
        public string RoamingCheckIn
        {
            get { return _roamingCheckIn; }
            set
            {
                if (_roamingCheckIn == value) return;
                _roamingCheckIn = value;
                OnPropertyChanged("RoamingCheckIn");
            }
        }

        private string _plainTextTab;
        public string PlainTextTab
        {
            get { return _plainTextTab; }
            set
            {
                if (_plainTextTab == value) return;
                _plainTextTab = value;
                OnPropertyChanged("PlainTextTab");
            }
        }

        private string _fileTab;
        public string FileTab
        {
            get { return _fileTab; }
            set
            {
                if (_fileTab == value) return;
                _fileTab = value;
                OnPropertyChanged("FileTab");
            }
        }

        private string _applyBtn;
        public string ApplyBtn
        {
            get { return _applyBtn; }
            set
            {
                if (_applyBtn == value) return;
                _applyBtn = value;
                OnPropertyChanged("ApplyBtn");
            }
        }

        private string _licenseSource;
        public string LicenseSource
        {
            get { return _licenseSource; }
            set
            {
                if (_licenseSource == value) return;
                _licenseSource = value;
                OnPropertyChanged("LicenseSource");
            }
        }

        private string _floatingTab;
        public string FloatingTab
        {
            get { return _floatingTab; }
            set
            {
                if (_floatingTab == value) return;
                _floatingTab = value;
                OnPropertyChanged("FloatingTab");
            }
        }

        private string _testBtn;
        public string TestBtn
        {
            get { return _testBtn; }
            set
            {
                if (_testBtn == value) return;
                _testBtn = value;
                OnPropertyChanged("TestBtn");
            }
        }

        private string _applyLicenseTab;
        public string ApplyLicenseTab
        {
            get { return _applyLicenseTab; }
            set
            {
                if (_applyLicenseTab == value) return;
                _applyLicenseTab = value;
                OnPropertyChanged("ApplyLicenseTab");
            }
        }

        private string _activeTab;
        public string ActiveTab
        {
            get { return _activeTab; }
            set
            {
                if (_activeTab == value) return;
                _activeTab = value;
                OnPropertyChanged("ActiveTab");
            }
        }

        private string _isValid;
        public string IsValid
        {
            get { return _isValid; }
            set
            {
                if (_isValid == value) return;
                _isValid = value;
                OnPropertyChanged("IsValid");
            }
        }

        private string _type;
        public string Type
        {
            get { return _type; }
            set
            {
                if (_type == value) return;
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        private string _endOfMaintenance;
        public string EndOfMaintenance
        {
            get { return _endOfMaintenance; }
            set
            {
                if (_endOfMaintenance == value) return;
                _endOfMaintenance = value;
                OnPropertyChanged("EndOfMaintenance");
            }
        }

        private string _validUntil;
        public string ValidUntil
        {
            get { return _validUntil; }
            set
            {
                if (_validUntil == value) return;
                _validUntil = value;
                OnPropertyChanged("ValidUntil");
            }
        }

        private string _hostid;
        public string HostId
        {
            get { return _hostid; }
            set
            {
                if (_hostid == value) return;
                _hostid = value;
                OnPropertyChanged("HostId");
            }
        }

        private string _customer;
        public string Customer
        {
            get { return _customer; }
            set
            {
                if (_customer == value) return;
                _customer = value;
                OnPropertyChanged("Customer");
            }
        }

        private string _issuer;
        public string Issuer
        {
            get { return _issuer; }
            set
            {
                if (_issuer == value) return;
                _issuer = value;
                OnPropertyChanged("Issuer");
            }
        }

        private string _issued;
        public string Issued
        {
            get { return _issued; }
            set
            {
                if (_issued == value) return;
                _issued = value;
                OnPropertyChanged("Issued");
            }
        }

        private string _server;
        public string FloatingServer
        {
            get { return _server; }
            set
            {
                if (_server == value) return;
                _server = value;
                OnPropertyChanged("FloatingServer");
            }
        }

        private string _startDemo;
        public string StartDemo
        {
            get { return _startDemo; }
            set
            {
                if (_startDemo == value) return;
                _startDemo = value;
                OnPropertyChanged("StartDemo");
            }
        }

        private string _startDemoButton;
        public string StartDemoButton
        {
            get { return _startDemoButton; }
            set
            {
                if (_startDemoButton == value) return;
                _startDemoButton = value;
                OnPropertyChanged("StartDemoButton");
            }
        }

        private string _options;
        public string Options
        {
            get { return _options; }
            set
            {
                if (_options == value) return;
                _options = value;
                OnPropertyChanged("Options");
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters pass their names explicitly, so the CallerMemberName default only applies
        /// when this is called without an argument from inside a property.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// State of the displayed license, plus flags that decide which license source tabs are offered
    /// and which of them may be selected.
    /// </summary>
    public class LicenseViewInfo : INotifyPropertyChanged
    {
        private string _clientHostId;
        public string ClientHostId
        {
            get { return _clientHostId; }
            set
            {
                if (_clientHostId == value) return;
                _clientHostId = value;
                OnPropertyChanged("ClientHostId");
            }
        }

        /// <summary>
        /// Filled by the SetProductLogo overloads below; it stays null until one of them succeeds.
        /// </summary>
        private ImageSource _productLogo;
        public ImageSource ProductLogo
        {
            get { return _productLogo; }
            set
            {
                if (_productLogo == value) return;
                _productLogo = value;
                OnPropertyChanged("ProductLogo");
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
                OnPropertyChanged("ProductName");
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
                OnPropertyChanged("Version");
            }
        }

        /// <summary>
        /// A real bool, unlike the caption of the same name in LicenseInfoLabels, which is only the
        /// label text.
        /// </summary>
        private bool _isValid;
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                if (_isValid == value) return;
                _isValid = value;
                OnPropertyChanged("IsValid");
            }
        }

        private string _type;
        public string Type
        {
            get { return _type; }
            set
            {
                if (_type == value) return;
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        private string _endOfMaintenance;
        public string EndOfMaintenance
        {
            get { return _endOfMaintenance; }
            set
            {
                if (_endOfMaintenance == value) return;
                _endOfMaintenance = value;
                OnPropertyChanged("EndOfMaintenance");
            }
        }

        private string _validUntil;
        public string ValidUntil
        {
            get { return _validUntil; }
            set
            {
                if (_validUntil == value) return;
                _validUntil = value;
                OnPropertyChanged("ValidUntil");
            }
        }

        private string _hostId;
        public string HostId
        {
            get { return _hostId; }
            set
            {
                if (_hostId == value) return;
                _hostId = value;
                OnPropertyChanged("HostId");
            }
        }

        private string _customer;
        public string Customer
        {
            get { return _customer; }
            set
            {
                if (_customer == value) return;
                _customer = value;
                OnPropertyChanged("Customer");
            }
        }

        private string _issuer;
        public string Issuer
        {
            get { return _issuer; }
            set
            {
                if (_issuer == value) return;
                _issuer = value;
                OnPropertyChanged("Issuer");
            }
        }

        private string _issued;
        public string Issued
        {
            get { return _issued; }
            set
            {
                if (_issued == value) return;
                _issued = value;
                OnPropertyChanged("Issued");
            }
        }


        private bool _isFloating;
        public bool IsFloating
        {
            get { return _isFloating; }
            set
            {
                if (_isFloating == value) return;
                _isFloating = value;
                OnPropertyChanged("IsFloating");
            }
        }

        private string _floatingServer;
        public string FloatingServer
        {
            get { return _floatingServer; }
            set
            {
                if (_floatingServer == value) return;
                _floatingServer = value;
                OnPropertyChanged("FloatingServer");
            }
        }

        /// <summary>
        /// Trial is off until the host or UpdateLicenseInfo turns it on. The source tabs below are
        /// on by default.
        /// </summary>
        private bool _allowDemo;
        public bool AllowDemo
        {
            get { return _allowDemo; }
            set
            {
                if (_allowDemo == value) return;
                _allowDemo = value;
                OnPropertyChanged("AllowDemo");
            }
        }

        /// <summary>
        /// Read by IsTabVisible, so turning this off stops the file tab from being selected through
        /// SelectedLicenseTab.
        /// </summary>
        private bool _allowLicenseFile = true;
        public bool AllowLicenseFile
        {
            get { return _allowLicenseFile; }
            set
            {
                if (_allowLicenseFile == value) return;
                _allowLicenseFile = value;
                OnPropertyChanged("AllowLicenseFile");
            }
        }

        private bool _allowPlaintext = true;
        public bool AllowPlaintext
        {
            get { return _allowPlaintext; }
            set
            {
                if (_allowPlaintext == value) return;
                _allowPlaintext = value;
                OnPropertyChanged("AllowPlaintext");
            }
        }

        private bool _allowFloating = true;
        public bool AllowFloating
        {
            get { return _allowFloating; }
            set
            {
                if (_allowFloating == value) return;
                _allowFloating = value;
                OnPropertyChanged("AllowFloating");
            }
        }


        private bool _allowRoaming = true;
        public bool AllowRoaming
        {
            get { return _allowRoaming; }
            set
            {
                if (_allowRoaming == value) return;
                _allowRoaming = value;
                OnPropertyChanged("AllowRoaming");
            }
        }
        /// <summary>
        /// Starts true and has a private setter, so outside code can change it only by calling
        /// UpdateLicenseInfo.
        /// </summary>
        private bool _isRoaming = true;
        public bool IsRoaming
        {
            get
            {
                return _isRoaming;
            }
            private set
            {
                if (_isRoaming == value) return;
                _isRoaming = value;
                OnPropertyChanged("IsRoaming");
            }
        }
        /// <summary>
        /// Starts as an empty string rather than null, so bindings show nothing until a response
        /// supplies options.
        /// </summary>
        private string _options = "";
        public string Options
        {
            get { return _options; }
            set
            {
                if (_options == value) return;
                _options = value;
                OnPropertyChanged("Options");
            }
        }

        private bool _requestOfflineAvailable;
        public bool RequestOfflineAvailable
        {
            get { return _requestOfflineAvailable; }
            set
            {
                if (_requestOfflineAvailable == value) return;
                _requestOfflineAvailable = value;
                OnPropertyChanged("RequestOfflineAvailable");
            }
        }

        private bool _returnOfflineAvailable;
        public bool ReturnOfflineAvailable
        {
            get { return _returnOfflineAvailable; }
            set
            {
                if (_returnOfflineAvailable == value) return;
                _returnOfflineAvailable = value;
                OnPropertyChanged("ReturnOfflineAvailable");
            }
        }

        /// <summary>
        /// A tab index as used by LicenseTab. Changing the Allow flags later does not move the
        /// current selection; for example, the initial 0 stays even after AllowLicenseFile is set
        /// to false.
        /// </summary>
        private int _selectedLicenseTab;
        public int SelectedLicenseTab
        {
            get { return _selectedLicenseTab; }
            set
            {
                if (_selectedLicenseTab == value) return;

                // A tab whose Allow flag is off is refused without any error. For example, with
                // AllowPlaintext false, setting 1 keeps the old value and raises nothing. The
                // equality check runs first, so setting the current value never reaches this
                // check.
                if (!IsTabVisible(value)) return;
                _selectedLicenseTab = value;
                OnPropertyChanged("SelectedLicenseTab");
            }
        }

        /// <summary>
        /// Maps a tab index to its Allow flag. Any index other than 0, 1 or 2 throws, which makes
        /// such a SelectedLicenseTab assignment fail.
        /// </summary>
        private bool IsTabVisible(int selectedLicenseTab)
        {
            switch (selectedLicenseTab)
            {
                // The case labels have to be constants, which is why LicenseTab uses const fields
                // while MainTab uses properties.
                case LicenseTab.File:
                    return AllowLicenseFile;
                case LicenseTab.Text:
                    return AllowPlaintext;
                case LicenseTab.Floating:
                    return AllowFloating;
                default:
                    throw new ArgumentOutOfRangeException("selectedLicenseTab", selectedLicenseTab, "Invalid index for license tab.");
            }
        }

        /// <summary>
        /// Unlike SelectedLicenseTab, there is no check here; MainTab names the two indexes 0 and
        /// 1.
        /// </summary>
        private int _selectedMainTab;
        public int SelectedMainTab
        {
            get { return _selectedMainTab; }
            set
            {
                if (_selectedMainTab == value) return;
                _selectedMainTab = value;
                OnPropertyChanged("SelectedMainTab");
            }
        }

        /// <summary>
        /// Copies one response into the bound properties; each changed value raises its own
        /// notification. ClientHostId, ProductLogo, Version and the file, plaintext and floating
        /// Allow flags are left untouched. A null response throws before anything is set.
        /// </summary>
        public void UpdateLicenseInfo(LicenseResponse response)
        {
            ProductName = response.ProductName;

            AllowRoaming = response.IsRoamingAvailable;

            AllowDemo = response.IsDemoAvailable;

            IsValid = response.IsLicenseValid;


            Type = response.LicenseType;

            EndOfMaintenance = response.EndOfMaintenance;
            // ValidUntil is set only when days remain. With DaysLeft 30 it becomes today plus 30
            // days, as a long date in the current culture. With 0 or less, the value from an
            // earlier call stays.
            if (response.DaysLeft > 0)
            {
                var expirationDate = DateTime.Now;
                expirationDate = expirationDate.AddDays(response.DaysLeft);
                ValidUntil = expirationDate.ToLongDateString();
            }

            HostId = response.HostId;
            Customer = response.Customer;
            Issuer = response.Issuer;
            Issued = response.IssueDate;

            RequestOfflineAvailable = response.IsRequestOfflineAvailable;
            ReturnOfflineAvailable = response.IsReturnOfflineAvailable;

            IsFloating = response.IsFloating;
            IsRoaming = response.IsRoaming;
            FloatingServer = response.FloatingUrl;

            Options = response.Options;
        }

        /// <summary>
        /// Properties rather than constants, so these indexes cannot be used as case labels.
        /// </summary>
        public static class MainTab
        {
            public static int LicenseInfo { get { return 0; } }
            public static int ApplyLicense { get { return 1; } }


        }
        /// <summary>
        /// Indexes of the license source tabs, as accepted by SelectedLicenseTab and checked by
        /// IsTabVisible.
        /// </summary>
        public static class LicenseTab
        {
            public const int File = 0;
            public const int Text = 1;
            public const int Floating = 2;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }



        /// <summary>
        /// Looks for the named embedded image first in the given assembly, then in this library's
        /// own assembly. If neither has a match, the logo stays as it was.
        /// </summary>
        public void SetProductLogo(Assembly assembly, string embeddedResourceName)
        {
            var image = GetEmbeddedResource(assembly, embeddedResourceName) ??
                        GetEmbeddedResource(Assembly.GetExecutingAssembly(), embeddedResourceName);
            if (image != null)
            {
                SetProductLogo(image);
            }
        }
        /// <summary>
        /// The Bitmap constructor makes a new bitmap from img, and ToWpfBitmap turns it into a
        /// frozen WPF image through a PNG stream.
        /// </summary>
        public void SetProductLogo(System.Drawing.Image img)
        {
            this.ProductLogo = ToWpfBitmap(new System.Drawing.Bitmap(img));
        }
        /// <summary>
        /// Tries several sources in turn: an embedded resource in the calling assembly, then in
        /// this library; then resourceUri as an absolute URI; then as a pack URI relative to the
        /// application; then as a file next to this library's assembly. Only exceptions thrown
        /// while building each image move on to the next step, and if every step fails the logo is
        /// kept.
        /// </summary>
        public void SetProductLogo(string resourceUri)
        {
            var image =
                        GetEmbeddedResource(Assembly.GetCallingAssembly(), resourceUri) ??
                        GetEmbeddedResource(Assembly.GetExecutingAssembly(), resourceUri);

            if (image != null)
            {
                SetProductLogo(image);
                return;
            }

            try
            {
                this.ProductLogo = new System.Windows.Media.Imaging.BitmapImage(new Uri(resourceUri));
            }
            catch
            {
                try
                {
                    this.ProductLogo = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/" + resourceUri));
                }
                catch
                {
                    try
                    {
                        // Path.Combine returns resourceUri itself when it is rooted, so an
                        // absolute file path is also accepted at this step.
                        string filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), resourceUri);
                        this.ProductLogo = new System.Windows.Media.Imaging.BitmapImage(new Uri(new Uri(filePath).LocalPath));
                    }
                    catch
                    {
                        //keep the standard logo
                    }
                }
            }
        }

        /// <summary>
        /// Picks the first manifest resource whose name ends with resourceName, ignoring case. For
        /// example, "logo.png" matches "Product.Images.Logo.png". A null assembly or no match
        /// returns null, which lets callers fall back with ??.
        /// </summary>
        private System.Drawing.Image GetEmbeddedResource(Assembly assembly, string resourceName)
        {
            if (assembly != null)
            {
                var resource = assembly.GetManifestResourceNames().FirstOrDefault(item => item.ToLower().EndsWith(resourceName.ToLower()) || item.Equals(resourceName, StringComparison.CurrentCultureIgnoreCase));
                if (!string.IsNullOrEmpty(resource))
                {
                    // The stream is not disposed here, because System.Drawing requires the stream
                    // behind an Image to stay open for that image's lifetime.
                    return System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(resource));
                }
            }
            return null;
        }

        /// <summary>
        /// Bridges a System.Drawing bitmap to WPF by encoding it as PNG in memory and decoding it
        /// into a BitmapImage.
        /// </summary>
        private static System.Windows.Media.Imaging.BitmapSource ToWpfBitmap(System.Drawing.Bitmap bitmap)
        {
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);

                // Save leaves the position at the end of the stream; without this rewind the
                // decoder would read nothing.
                stream.Position = 0;
                System.Windows.Media.Imaging.BitmapImage result = new System.Windows.Media.Imaging.BitmapImage();
                result.BeginInit();
                // According to MSDN, "The default OnDemand cache option retains access to the stream until the image is needed."
                // Force the bitmap to load right now so we can dispose the stream.
                result.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                result.StreamSource = stream;
                result.EndInit();
                // Freezing makes the image read-only, so it can be used from other threads and
                // needs no change tracking.
                result.Freeze();
                return result;
            }
        }
    }

    /// <summary>
    /// The dialog's DataContext. It holds the license state and the captions, and raises a
    /// notification when either object is replaced so that bindings move to the new instance.
    /// </summary>
    public class LicenseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Both objects are created up front, so the dialog can show defaults before the host sets
        /// anything.
        /// </summary>
        private LicenseViewInfo _licenseView = new LicenseViewInfo();
        public LicenseViewInfo LicenseView
        {
            get
            {
                return _licenseView;
            }
            set
            {
                if (_licenseView == value) return;
                _licenseView = value;
                OnPropertyChanged("LicenseView");
            }
        }

        private LicenseInfoLabels _licenseLabels = new LicenseInfoLabels();
        public LicenseInfoLabels LicenseLabels
        {
            get
            {
                return _licenseLabels;
            }
            set
            {
                if (_licenseLabels == value) return;
                _licenseLabels = value;
                OnPropertyChanged("LicenseLabels");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
