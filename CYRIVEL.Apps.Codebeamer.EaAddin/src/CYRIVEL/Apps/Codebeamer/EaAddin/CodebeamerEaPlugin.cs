/*
 * Adds a modelling-tool add-in that builds its own menu tree, reacts to repository lifecycle
 * events and sends menu clicks to a connector that imports, exports, maps and opens model content
 * on a remote server. Setup happens in stages: the constructor builds menus and subscribes to
 * events, OnConnect creates the license manager, user settings, link client and feature service,
 * and OnFileOpen creates a new connector for the opened repository. Most handlers rely on those
 * later objects, so they assume Connect and FileOpen have already run. Feature and license checks
 * decide whether an action runs or a pro-edition notice is shown instead.
 */
using AppLocations;
using EA;
using App.Resources;
using CYRIVEL.Apps.Codebeamer.EaAddin.Features;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views;
using CYRIVEL.Apps.Codebeamer.EaAddin.LinkServiceClient;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.Enumerations;
using CYRIVEL.Apps.Codebeamer.EaAddin.Services;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;
using CYRIVEL.Apps.Codebeamer.EaAddin.Update;
using CYRIVEL.Components.AboutBox;
using CYRIVEL.Infrastructure.EaAppFramework.AddinMenu;
using CYRIVEL.Infrastructure.EaAppFramework.Contracts;
using CYRIVEL.Infrastructure.EaAppFramework.EventWrapper20;
using NLog;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace CYRIVEL.Apps.Codebeamer.EaAddin
{
	/// <summary>
	/// Menu items are created once in the constructor and stay for the add-in's lifetime. Service
	/// objects are replaced on each Connect or FileOpen event.
	/// </summary>
	public class CodebeamerEaPlugin : EaAddinEventBase
	{
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		private readonly EAMenuItem _mainMenu;

		private readonly EAMenuItem _mainAbout;

		private readonly EAMenuItem _mainLicense;

		private readonly EAMenuItem _helpMenu;

		private readonly EAMenuItem _importFromCodebeamer;

		private readonly EAMenuItem _exportToCodebeamer;

		private readonly EAMenuItem _attachDiagramsToCodebeamer;

		private readonly EAMenuItem _openInCodebeamerMenu;

		private readonly EAMenuItem _configureMappingForPackageMenu;

		private readonly EAMenuItem _codebeamerSettings;

		private readonly EAMenuItem _exportLogFiles;

		private readonly EAMenuItem _enableExtendedLogging;

		private readonly EAMenuItem _diagnostics;

		/// <summary>
		/// Not readonly because it is created after construction, in AddUpdateMenu, and only when
		/// an update is reported.
		/// </summary>
		private EAMenuItem _codebeamerUpdate;

		private LicenseManager _licensing;

		private FeatureService _featureService;

		private UserSettings _userSettings;

		private CodebeamerConnector _connector;

		private LinkClient _linkClient;

		/// <summary>
		/// Stays null if the update check in OnConnect fails; OnUpdate reads it without a null
		/// check and is reachable only through the menu added when the check succeeds.
		/// </summary>
		private UpdateResponse _updateInfo;

		static CodebeamerEaPlugin()
		{
			// The OR adds TLS 1.2 to the protocols already allowed instead of replacing them.
			// Because this is a static constructor, it runs before any instance exists, so every
			// later web request from the process can negotiate TLS 1.2.
			ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
		}

		private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// The exception is logged as Fatal with the IsTerminating flag. Flushing matters when
			// the process is about to end, because buffered log entries would otherwise be lost.
			Exception ex = (Exception)e.ExceptionObject;
			CodebeamerEaPlugin._logger.Fatal(ex, string.Format(StringTable.aB(), e.IsTerminating));
			LogManager.Flush();
		}

		public CodebeamerEaPlugin()
		{
			// Subscribed before logging is initialised, so failures later in the constructor still
			// reach the fatal-error handler.
			AppDomain.CurrentDomain.UnhandledException += CodebeamerEaPlugin.OnUnhandledException;
			Logging.InitLogging();
			Logging.LogSystemInfo();
			// The root entry hangs off the event wrapper. Every other item is parented to it, or
			// to the diagnostics item, and their ItemIndex values set the display order.
			this._mainMenu = new EAMenuItem(base.Events, AddinStrings.MenuTitle, MenuLocation.MainMenu);
			this._mainAbout = new EAMenuItem(this._mainMenu, AddinStrings.MenuAbout_Name, MenuLocation.MainMenu);
			this._mainAbout.Click += this.OnAbout;
			this._mainAbout.ItemIndex = StringTable.ab();
			this._mainLicense = new EAMenuItem(this._mainMenu, StringTable.aC(), MenuLocation.MainMenu);
			this._mainLicense.Click += this.OnLicense;
			this._mainLicense.ItemIndex = StringTable.ac();
			// Items with MenuLocation.ProjectBrowser depend on the current tree selection. Each of
			// them shares OnGetMenuState, so license state and the resolver decide whether they
			// are enabled.
			this._exportToCodebeamer = new EAMenuItem(this._mainMenu, AddinStrings.MenuExportToCodebeamer, MenuLocation.ProjectBrowser);
			this._exportToCodebeamer.Click += this.OnExportToCodebeamer;
			this._exportToCodebeamer.GetMenuState += this.OnGetMenuState;
			this._exportToCodebeamer.ItemIndex = StringTable.aD();
			// The same-titled entries created here and at the other group boundaries have no
			// handler and no field. They exist only to occupy a position between the groups, set
			// by their ItemIndex.
			new EAMenuItem(this._mainMenu, StringTable.ad(), MenuLocation.MainMenu).ItemIndex = StringTable.aE();
			this._importFromCodebeamer = new EAMenuItem(this._mainMenu, AddinStrings.MenuImportFromCodebeamer, MenuLocation.ProjectBrowser);
			this._importFromCodebeamer.Click += this.OnImportFromCodebeamer;
			this._importFromCodebeamer.GetMenuState += this.OnGetMenuState;
			this._importFromCodebeamer.ItemIndex = StringTable.ae();
			this._attachDiagramsToCodebeamer = new EAMenuItem(this._mainMenu, AddinStrings.MenuAttachDiagramsToCodebeamer, MenuLocation.ProjectBrowser);
			this._attachDiagramsToCodebeamer.Click += this.OnAttachDiagramsToCodebeamer;
			this._attachDiagramsToCodebeamer.GetMenuState += this.OnGetMenuState;
			this._attachDiagramsToCodebeamer.ItemIndex = StringTable.aF();
			new EAMenuItem(this._mainMenu, StringTable.ad(), MenuLocation.MainMenu).ItemIndex = StringTable.af();
			this._openInCodebeamerMenu = new EAMenuItem(this._mainMenu, AddinStrings.MenuOpenInCodebeamer, MenuLocation.ProjectBrowser);
			this._openInCodebeamerMenu.Click += this.OnOpenInCodebeamer;
			this._openInCodebeamerMenu.GetMenuState += this.OnGetMenuState;
			this._openInCodebeamerMenu.ItemIndex = StringTable.aG();
			this._configureMappingForPackageMenu = new EAMenuItem(this._mainMenu, AddinStrings.MenuConfigureMappingForPackage, MenuLocation.ProjectBrowser);
			this._configureMappingForPackageMenu.Click += this.OnConfigureMappingForPackage;
			this._configureMappingForPackageMenu.GetMenuState += this.OnGetMenuState;
			this._configureMappingForPackageMenu.ItemIndex = StringTable.ag();
			new EAMenuItem(this._mainMenu, StringTable.ad(), MenuLocation.MainMenu).ItemIndex = StringTable.aH();
			this._codebeamerSettings = new EAMenuItem(this._mainMenu, AddinStrings.MenuCodebeamerServerSettings, MenuLocation.MainMenu);
			this._codebeamerSettings.ItemIndex = StringTable.ah();
			this._codebeamerSettings.GetMenuState += this.OnGetMenuState;
			this._codebeamerSettings.Click += this.OnCodebeamerSettings;
			new EAMenuItem(this._mainMenu, StringTable.ad(), MenuLocation.MainMenu).ItemIndex = StringTable.aI();
			this._diagnostics = new EAMenuItem(this._mainMenu, AddinStrings.MenuDiagnostics, MenuLocation.MainMenu);
			this._diagnostics.ItemIndex = StringTable.ai();
			// Both diagnostics entries are parented to _diagnostics rather than to the main menu,
			// so they appear as its submenu.
			this._exportLogFiles = new EAMenuItem(this._diagnostics, AddinStrings.MenuExportLogFiles, MenuLocation.MainMenu);
			this._exportLogFiles.ItemIndex = StringTable.aJ();
			this._exportLogFiles.Click += this.OnExportLogFiles;
			this._enableExtendedLogging = new EAMenuItem(this._diagnostics, AddinStrings.MenuExtendedLogging, MenuLocation.MainMenu);
			this._enableExtendedLogging.ItemIndex = StringTable.aj();
			this._enableExtendedLogging.GetMenuState += this.OnGetMenuState;
			this._enableExtendedLogging.Click += this.OnEnableExtendedLogging;
			new EAMenuItem(this._mainMenu, StringTable.ad(), MenuLocation.MainMenu).ItemIndex = StringTable.aK();
			this._helpMenu = new EAMenuItem(this._mainMenu, AddinStrings.HelpPage_MainPage_Text, MenuLocation.MainMenu);
			this._helpMenu.ItemIndex = StringTable.ak();
			this._helpMenu.Click += this.OnHelp;
			// Lifecycle handlers are attached last, after all menu items exist, so the first
			// Connect event finds a complete menu.
			base.Events.Connect += this.OnConnect;
			base.Events.ContextItemDoubleClicked += this.OnContextItemDoubleClicked;
			base.Events.FileOpen += this.OnFileOpen;
			base.Events.FileClose += this.OnFileClose;
			base.Events.Disconnect += this.OnDisconnect;
			AppPaths.Initialize();
			// Sets the UI culture of the constructing thread only. Other threads keep their own
			// culture.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(StringTable.aL());
		}

		/// <summary>
		/// Adds two entries after the given position and attaches the update dialog to the second
		/// one. Its GetMenuState handler ORs Hidden into whatever state it receives.
		/// </summary>
		private void AddUpdateMenu(int index)
		{
			EAMenuItem eamenuItem = new EAMenuItem(this._mainMenu, StringTable.ad(), MenuLocation.MainMenu);
			eamenuItem.ItemIndex = string.Format(StringTable.al(), index);
			this._codebeamerUpdate = new EAMenuItem(this._mainMenu, StringTable.aM(), MenuLocation.MainMenu);
			this._codebeamerUpdate.Click += this.OnUpdate;
			this._codebeamerUpdate.GetMenuState += delegate(object sender, PluginMenuStateEventArgs e)
			{
				e.State |= MenuStates.Hidden;
			};
			// The chained assignment gives both new items the same index, overwriting the one set
			// on the first item. For index 900, the first item first gets the value formatted from
			// 900, then both get the value formatted from 901.
			this._codebeamerUpdate.ItemIndex = (eamenuItem.ItemIndex = string.Format(StringTable.al(), index + 1));
		}

		private void OnConnect(object sender, ConnectEventArgs e)
		{
			CodebeamerEaPlugin._logger.Debug(StringTable.am());
			Logging.LogEaInfo(e.Repository);
			this._licensing = new LicenseManager();
			// The handler is attached before RefreshLicense, so an update raised during the
			// refresh reaches OnLicenseFeaturesUpdate while _featureService is still null. That
			// method's null check skips this case.
			this._licensing.LicenseFeaturesUpdate += this.OnLicenseFeaturesUpdate;
			this._licensing.RefreshLicense();
			this._userSettings = SettingsService.LoadUserSettings();
			this._userSettings.AreValid(null);
			try
			{
				// If construction throws, _linkClient stays null. OnFileOpen, OnFileClose and
				// OnDisconnect check for null before using it.
				this._linkClient = new LinkClient(e.Repository);
			}
			catch (Exception ex)
			{
				CodebeamerEaPlugin._logger.Error(ex, StringTable.aN());
			}
			// Migration runs on the freshly loaded settings object. That object is then passed to
			// AddinFeatures.Create and to each connector.
			MigrationService.MigrateOldSettingsToUserSetting(this._userSettings);
			try
			{
				this._updateInfo = new UpdateController().Get();
				CodebeamerEaPlugin._logger.Info(StringTable.an() + this._updateInfo.InstalledVersion);
				CodebeamerEaPlugin._logger.Info(string.Format(StringTable.aO(), this._updateInfo.UpdateAvailable));
				CodebeamerEaPlugin._logger.Info(StringTable.ao() + this._updateInfo.AvailableVersion);
				CodebeamerEaPlugin._logger.Info(StringTable.aP() + this._updateInfo.ReleaseNotesUrl);
				CodebeamerEaPlugin._logger.Info(StringTable.ap() + this._updateInfo.Url);
				// The update menu is added only when the check succeeds, an update is available
				// and the user has not suppressed the notice. Any exception from the check or its
				// logging is logged and does not stop the rest of Connect.
				if (!this._userSettings.SuppressUpdateAvailableInfo && this._updateInfo.UpdateAvailable)
				{
					this.AddUpdateMenu(900);
				}
			}
			catch (Exception ex2)
			{
				CodebeamerEaPlugin._logger.Error(ex2, StringTable.aQ());
			}
			// License features are combined with add-in features derived from user settings. The
			// license part is replaced later by OnLicenseFeaturesUpdate, while the settings part
			// stays fixed until the next Connect.
			this._featureService = new FeatureService(this._licensing.Features, AddinFeatures.Create(this._userSettings));
			Logging.LogFeatures(this._featureService);
		}

		private void OnLicenseFeaturesUpdate()
		{
			// Guards the window between RefreshLicense and feature-service creation in OnConnect,
			// and any update that comes before Connect has finished.
			if (this._featureService !=null)
			{
				this._featureService.LicenseFeatures = this._licensing.Features;
				Logging.LogFeatures(this._featureService);
			}
		}

		/// <summary>
		/// Called on file open and after the license dialog, so enabling the navigation feature
		/// through a new license starts the client without reopening the file. It assumes
		/// _featureService and _linkClient are set.
		/// </summary>
		private void StartLinkClientIfEnabled()
		{
			if (this._featureService.IsEnabled(Feature.NavigateFromCodebeamerToEa))
			{
				this._linkClient.Start();
			}
		}

		private void OnFileOpen(object sender, RepositoryEventArgs e)
		{
			CodebeamerEaPlugin._logger.Debug(StringTable.aq());
			// A new connector is built for each opened file from the shared settings and feature
			// service. Menu handlers, OnGetMenuState and the close and disconnect handlers all use
			// this instance.
			this._connector = new CodebeamerConnector(base.Events, this._userSettings, this._featureService);
			LinkClient linkClient = this._linkClient;
			if (linkClient !=null)
			{
				// The repository is handed over before Start, so the client runs against the file
				// that was just opened.
				linkClient.Repository = e.Repository;
				this.StartLinkClientIfEnabled();
			}
		}

		private async void OnImportFromCodebeamer(object sender, EventArgs e)
		{
			// Import continues only when ModelFileChecker returns false for the connection string.
			// The export, mapping, open and settings handlers use the same test to return early.
			if (!ModelFileChecker.IsEaModelFile(base.Events.Repository.ConnectionString))
			{
				Package package = base.Events.Repository.GetTreeSelectedPackage();
				// Looks for a package that carries configuration, starting from the selected one.
				// When a different package is found, the user chooses whether to run the action on
				// it; answering No cancels the action. Otherwise the action runs on the selected
				// package.
				Package package2 = EaHelper.FindPackageWithCbConfiguration(base.Events.Repository, package);
				if (package2 !=null && package.PackageID != package2.PackageID)
				{
					CodebeamerEaPlugin._logger.Debug(string.Format(StringTable.gN(), package2.PackageID, package2.Name));
					if (CustomMessageBox.ShowQuestion(string.Format(StringTable.gn(), package2.Name, package2.PackageID), AddinStrings.MenuTitle, StringTable.B(), StringTable.B()) == CustomMessageWindowResult.No)
					{
						CodebeamerEaPlugin._logger.Debug(StringTable.gi());
						return;
					}
					package = package2;
				}
				await this._connector.ImportFromCodebeamer(package).ConfigureAwait(false);
				// After the import, the project is reloaded so the imported content is visible,
				// and the tree is then moved to the package that was used.
				base.Events.Repository.GetProjectInterface().ReloadProject();
				base.Events.Repository.ShowInProjectView(package);
			}
		}

		private void ShowProEditionMessage(string feature = "")
		{
			// An empty or default argument is replaced with a generic feature text, so the notice
			// always names something.
			if (string.IsNullOrEmpty(feature))
			{
				feature = StringTable.aR();
			}
			CustomMessageBox.ShowInfo(string.Format(AddinStrings.LicenseProEditionMessage, feature), StringTable.ar(), StringTable.aS() + AddinStrings.MelteBexSalesEmail, AddinStrings.MelteBexSalesEmail);
		}

		private async void OnExportToCodebeamer(object sender, EventArgs e)
		{
			if (ModelFileChecker.IsEaModelFile(base.Events.Repository.ConnectionString))
			{
				return;
			}
			// Without the Export feature, only the pro-edition notice is shown and nothing is
			// exported.
			if (!this._featureService.IsEnabled(Feature.Export))
			{
				this.ShowProEditionMessage(StringTable.gl());
			}
			else
			{
				Package package = base.Events.Repository.GetTreeSelectedPackage();
				Package package2 = EaHelper.FindPackageWithCbConfiguration(base.Events.Repository, package);
				if (package2 !=null && package.PackageID != package2.PackageID)
				{
					CodebeamerEaPlugin._logger.Debug(string.Format(StringTable.gM(), package2.PackageID, package2.Name));
					if (CustomMessageBox.ShowQuestion(string.Format(StringTable.gm(), package2.Name, package2.PackageID), AddinStrings.MenuTitle, StringTable.B(), StringTable.B()) == CustomMessageWindowResult.No)
					{
						CodebeamerEaPlugin._logger.Debug(StringTable.gi());
						return;
					}
					package = package2;
				}
				// Differs from the diagram call in OnAttachDiagramsToCodebeamer only in the first
				// two arguments. Here both are false; there they are true and the user's
				// EmbedCompositeDiagrams setting.
				await this._connector.ExportToCodebeamer(false, false, package).ConfigureAwait(false);
			}
		}

		private async void OnAttachDiagramsToCodebeamer(object sender, EventArgs e)
		{
			if (ModelFileChecker.IsEaModelFile(base.Events.Repository.ConnectionString))
			{
				return;
			}
			if (!this._featureService.IsEnabled(Feature.ExportDiagramsOnly))
			{
				this.ShowProEditionMessage(StringTable.gH());
			}
			else
			{
				Package package = base.Events.Repository.GetTreeSelectedPackage();
				Package package2 = EaHelper.FindPackageWithCbConfiguration(base.Events.Repository, package);
				if (package2 !=null && package.PackageID != package2.PackageID)
				{
					CodebeamerEaPlugin._logger.Debug(string.Format(StringTable.gh(), package2.PackageID, package2.Name));
					if (CustomMessageBox.ShowQuestion(string.Format(StringTable.gI(), package2.Name, package2.PackageID), AddinStrings.MenuTitle, StringTable.B(), StringTable.B()) == CustomMessageWindowResult.No)
					{
						CodebeamerEaPlugin._logger.Debug(StringTable.gi());
						return;
					}
					package = package2;
				}
				// Uses the same package resolution as export, but is gated by ExportDiagramsOnly
				// instead of Export.
				await this._connector.ExportToCodebeamer(true, this._userSettings.EmbedCompositeDiagrams, package).ConfigureAwait(false);
			}
		}

		private void OnDisconnect(object sender, EventArgs e)
		{
			// Both steps share one try block, so if StopBackend throws, End is not called. The
			// error is logged instead of propagating into the host's disconnect.
			try
			{
				CodebeamerConnector connector = this._connector;
				if (connector!=null)
				{
					connector.StopBackend();
				}
				this._linkClient?.End();
			}
			catch (Exception ex)
			{
				CodebeamerEaPlugin._logger.Error(ex, StringTable.@as());
			}
		}

		/// <summary>
		/// Stops the connector's backend but leaves the link client running; only its repository
		/// reference is updated to the one passed with the event.
		/// </summary>
		private void OnFileClose(object sender, RepositoryEventArgs e)
		{
			try
			{
				CodebeamerConnector connector = this._connector;
				if (connector!=null)
				{
					connector.StopBackend();
				}
				LinkClient linkClient = this._linkClient;
				if (linkClient!=null)
				{
					linkClient.Repository = e.Repository;
				}
			}
			catch (Exception ex)
			{
				CodebeamerEaPlugin._logger.Error(ex, StringTable.@as());
			}
		}

		private void OnGetMenuState(object sender, PluginMenuStateEventArgs e)
		{
			// Enabled is the default. It stays in effect for every item except the logging toggle
			// when the license is invalid.
			e.State = MenuStates.Enabled;
			EAMenuItem eamenuItem = sender as EAMenuItem;
			// The extended-logging item is recognised by its display name, not by reference.
			// Renaming its text in AddinStrings would change both sides equally.
			if (((eamenuItem != null) ? eamenuItem.Name : null) == AddinStrings.MenuExtendedLogging)
			{
				if (Logging.IsExtendedLoggingEnabled)
				{
					e.State = (MenuStates.Checked | MenuStates.Enabled);
				}
				else
				{
					// Unchecked is assigned without the Enabled flag, unlike the checked case.
					e.State = MenuStates.Unchecked;
				}
			}
			else if (this._licensing.IsLicenseValid)
			{
				// With a valid license, MenuStateResolver decides from the item, the repository
				// and the current connector, which is null until a file has been opened.
				e.State = MenuStateResolver.GetMenuState(sender as EAMenuItem, base.Events.Repository, this._connector);
			}
		}

		private async void OnConfigureMappingForPackage(object sender, EventArgs e)
		{
			if (ModelFileChecker.IsEaModelFile(base.Events.Repository.ConnectionString))
			{
				return;
			}
			if (!this._featureService.IsEnabled(Feature.AdvancedMappingConfiguration))
			{
				this.ShowProEditionMessage(StringTable.gJ());
			}
			else
			{
				Package package = base.Events.Repository.GetTreeSelectedPackage();
				Package package2 = EaHelper.FindPackageWithCbConfiguration(base.Events.Repository, package);
				if (package2 !=null && package.PackageID != package2.PackageID)
				{
					CodebeamerEaPlugin._logger.Debug(string.Format(StringTable.gj(), package2.PackageID, package2.Name));
					if (CustomMessageBox.ShowQuestion(string.Format(StringTable.gK(), package2.Name, package2.PackageID), AddinStrings.MenuTitle, StringTable.B(), StringTable.B()) == CustomMessageWindowResult.No)
					{
						CodebeamerEaPlugin._logger.Debug(StringTable.gi());
						return;
					}
					package = package2;
				}
				// A locked package element stops the mapping dialog and shows a warning naming the
				// package.
				if (package.Element.Locked)
				{
					CustomMessageBox.ShowWarning(StringTable.gk() + package.Name + StringTable.gL(), StringTable.FQ(), StringTable.C(), StringTable.B());
				}
				else
				{
					// The progress window is passed to the connector so it can report progress,
					// and it is closed once the awaited call returns.
					ProgressBarWindow progressBarWin = new ProgressBarWindow();
					await this._connector.ConfigureMappingForPackage(package, Direction.FromEa, progressBarWin, true).ConfigureAwait(false);
					progressBarWin.SafeClose();
				}
			}
		}

		private void OnCodebeamerSettings(object sender, EventArgs e)
		{
			if (!ModelFileChecker.IsEaModelFile(base.Events.Repository.ConnectionString))
			{
				// Passes true to ManageCodebeamerServerSettings; nothing else about the call can
				// be seen here.
				this._connector.ManageCodebeamerServerSettings(true);
			}
		}

		private void OnExportLogFiles(object sender, EventArgs e)
		{
			// Log files are collected from the application data folder set up by
			// AppPaths.Initialize in the constructor.
			new LogFileExporter(AppPaths.ApplicationDataFolder).ExportLogFiles();
		}

		private void OnEnableExtendedLogging(object sender, EventArgs e)
		{
			// Extended logging is switched on only after the user confirms the warning. This
			// method never turns it off; the menu check mark follows
			// Logging.IsExtendedLoggingEnabled.
			if (CustomMessageBox.ShowWarning(AddinStrings.MessageExtendedLogging, AddinStrings.MessageTitleExtendedLogging, AddinStrings.ButtonTextConfirm, AddinStrings.ButtonTextCancel) == CustomMessageWindowResult.Yes)
			{
				Logging.InitExtendedLogging();
			}
		}

		private void OnContextItemDoubleClicked(object sender, ContextItemEventArgs e)
		{
			CodebeamerEaPlugin._logger.Debug(StringTable.aT());
			// With an invalid license the double-click is ignored without any message, whereas a
			// missing feature shows the pro-edition notice.
			if (!this._licensing.IsLicenseValid)
			{
				return;
			}
			if (!this._featureService.IsEnabled(Feature.NavigateFromEaToCodebeamer))
			{
				this.ShowProEditionMessage(StringTable.at());
				return;
			}
			// Only element items open in the browser view; other object types are ignored.
			if (e.ObjType == ObjectType.otElement)
			{
				Element elementByGuid = base.Events.Repository.GetElementByGuid(e.Guid);
				this._connector.OpenElementInCodebeamer(elementByGuid);
			}
		}

		private void OnOpenInCodebeamer(object sender, EventArgs e)
		{
			if (ModelFileChecker.IsEaModelFile(base.Events.Repository.ConnectionString))
			{
				return;
			}
			if (!this._featureService.IsEnabled(Feature.NavigateFromEaToCodebeamer))
			{
				this.ShowProEditionMessage(StringTable.at());
			}
			else
			{
				// A selected element is opened directly. For a package, its underlying Element is
				// opened instead. Any other selection does nothing.
				object treeSelectedObject = base.Events.Repository.GetTreeSelectedObject();
				Element element = treeSelectedObject as Element;
				if (element !=null)
				{
					this._connector.OpenElementInCodebeamer(element);
				}
				else
				{
					Package package = treeSelectedObject as Package;
					if (package !=null)
					{
						this._connector.OpenElementInCodebeamer(package.Element);
					}
				}
			}
		}

		private void OnAbout(object sender, EventArgs e)
		{
			try
			{
				// The assembly details written at Debug level go only to the log. A failure
				// anywhere in building or showing the box is logged and shown as an error message.
				AboutBox aboutBox = new AboutBox(Assembly.GetExecutingAssembly(), AddinStrings.CB_Logo);
				CodebeamerEaPlugin._logger.Debug(Assembly.GetExecutingAssembly().FullName);
				CodebeamerEaPlugin._logger.Debug(Assembly.GetExecutingAssembly().ImageRuntimeVersion);
				CodebeamerEaPlugin._logger.Debug<MethodInfo>(Assembly.GetExecutingAssembly().EntryPoint);
				CodebeamerEaPlugin._logger.Debug(Assembly.GetExecutingAssembly().Location);
				CodebeamerEaPlugin._logger.Debug(new LogMessageGenerator(Assembly.GetExecutingAssembly().ToString));
				aboutBox.ProductData.ShowLogFiles = false;
				aboutBox.TopMost = true;
				aboutBox.ShowInTaskbar = true;
				aboutBox.ProductData.ProductName = StringTable.B();
				aboutBox.ShowDialog();
			}
			catch (Exception ex)
			{
				CodebeamerEaPlugin._logger.Error(ex, StringTable.aU());
				CustomMessageBox.ShowError(ex.Message, StringTable.au(), StringTable.B(), StringTable.B());
			}
		}

		private void OnLicense(object sender, EventArgs e)
		{
			try
			{
				this._licensing.ShowLicenseDialog();
				// Restarting after the dialog applies a license that now grants navigation. An
				// exception from either call is shown to the user but not logged.
				this.StartLinkClientIfEnabled();
			}
			catch (Exception ex)
			{
				CustomMessageBox.ShowError(ex.Message, AddinStrings.MessageTitleError, StringTable.B(), StringTable.B());
			}
		}

		private void OnHelp(object sender, EventArgs e)
		{
			Process.Start(AddinStrings.HelpPage_MainPage_Url);
		}

		private void OnUpdate(object sender, EventArgs e)
		{
			UpdateWindow updateWindow = new UpdateWindow();
			// The stored update result is copied into a new view model each time, so the dialog
			// always shows the values from the last Connect.
			updateWindow.DataContext = new UpdateViewModel
			{
				InstalledVersion = this._updateInfo.InstalledVersion,
				AvailableVersion = this._updateInfo.AvailableVersion,
				ReleaseNotesUrl = this._updateInfo.ReleaseNotesUrl,
				DownloadUrl = this._updateInfo.Url
			};
			updateWindow.ShowDialog();
		}
	}
}
