using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using AppLocations;
using IdentityModel.Client;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
using CYRIVEL.Apps.Codebeamer.EaAddin.OpenIdConnect;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;
using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;

/// <summary>
///     Base class for view models that manage a dialog. Allows reacting to the <see cref="CloseUi" /> event and provides
///     initial values for <see cref="ViewModelBase" />, as well as <see cref="EditMode" /> and <see cref="ButtonText" />
/// </summary>
/// <typeparam name="TModel">Type of the specific view model</typeparam>
public abstract class DialogViewModelBase<TModel> : ViewModelBase
{
    private TModel model;

    /// <summary>
    ///     GuiContext (holds reference to viewmodels)
    /// </summary>
    public GuiContext GuiContext { get; }

    /// <summary>
    ///     Gets or sets the title of the dialog
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    ///     The Model to interact with
    /// </summary>
    public TModel Model
    {
        get => model;
        set
        {
            model = value;
            OnPropertyChanged(nameof(Model));
            // Replacing the model can change whether saving is allowed, so bound Save buttons are
            // told to re-query CanExecute.
            SaveCommand?.RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    ///     Gets or sets a value indicating whether an existing Model is edited
    /// </summary>
    public bool EditMode { get; set; }

    /// <summary>
    ///     Gets or sets a value indicating whether a new Model is edited
    /// </summary>
    public bool NewMode { get; set; }

    /// <summary>
    ///     Text of a button that saves the changes
    /// </summary>
    public string ButtonText { get; set; }

    /// <summary>
    ///     Save Button Action. Save the configured plugin settings.
    /// </summary>
    public DelegateCommand<TModel> SaveCommand { get; set; }

    /// <summary>
    ///     Cancel Button Action. Clean up and close dialog.
    /// </summary>
    public DelegateCommand CancelCommand { get; }

    /// <summary>
    ///     Event used to invoke closing of the dialog
    /// </summary>
    public event EventHandler<bool> CloseUi;

    /// <summary>
    ///     Constructor, used by derived classes
    /// </summary>
    /// <param name="guiContext">The <see cref="GuiContext" /> to use for this dialog</param>
    /// <param name="model">The <see cref="TModel" /> to use for this dialog</param>
    protected DialogViewModelBase(GuiContext guiContext, TModel model)
    {
        GuiContext = guiContext;
        Model = model;
        // A null model means a new item is being created, so the dialog starts in new mode with
        // the Create button text; any non-null model means editing.
        EditMode = model != null;
        NewMode = !EditMode;
        ButtonText = NewMode ? AddinStrings.Create : AddinStrings.Save;
        // SaveCommand must exist before the Model setter can refresh its CanExecute state; during
        // construction the setter above runs while SaveCommand is still null, which the
        // null-conditional call tolerates.
        SaveCommand = new DelegateCommand<TModel>(OnSave, CanSaveInternal);
        CancelCommand = new DelegateCommand(OnCancel);
    }

    /// <summary>
    ///     Called when the save action is triggered.
    /// </summary>
    /// <param name="model">The model to save</param>
    private void OnSave(TModel model)
    {
        // The dialog closes only after Save returns; if Save throws, CloseUi is never raised and
        // the dialog stays open.
        Save(model);
        OnCloseUi(true);
    }

    /// <summary>
    ///     Saves the given model
    /// </summary>
    protected abstract void Save(TModel model);

    /// <summary>
    ///     Checks whether the given <paramref name="model" /> is complete and thus can be saved
    /// </summary>
    /// <param name="model">The model to save</param>
    protected virtual bool CanSaveInternal(TModel model)
    {
        // WPF may pass a null command parameter when no CommandParameter is bound, so the current
        // Model is used in its place.
        model ??= Model;
        return CanSave(model);
    }

    /// <summary>
    ///     Checks whether the given <paramref name="model" /> is complete and thus can be saved
    /// </summary>
    /// <param name="model">The model to save</param>
    protected abstract bool CanSave(TModel model);

    /// <summary>
    ///     Cancels the interaction with the model
    /// </summary>
    private void OnCancel(object obj)
    {
        // Cancel runs before the close event so that derived classes can undo changes while the
        // dialog is still open.
        Cancel();
        OnCloseUi(false);
    }

    /// <summary>
    ///     Called when the cancel action is triggered
    /// </summary>
    protected abstract void Cancel();

    /// <summary>
    ///     Triggers the closing of the dialog
    /// </summary>
    /// <param name="e">True if the changes to <see cref="Model" /> shall be saved, false otherwise</param>
    protected virtual void OnCloseUi(bool e)
    {
        // Listeners receive true for a save and false for a cancel.
        CloseUi?.Invoke(this, e);
    }
}

/// <summary>
///     View model for mappings between codebeamer and EA
/// </summary>
public class MappingEntry : ViewModelBase
{
    private string umlType;
    private string codebeamerType;
    private string stereotype;
    private ObservableCollection<PropertyEntry> properties;

    /// <summary>
    ///     UML stereotype that an EA element must have to result in the <see cref="Properties" /> being added to it
    /// </summary>
    public string UmlType
    {
        get => umlType;
        set
        {
            umlType = value;
            OnPropertyChanged(nameof(UmlType));
        }
    }

    /// <summary>
    ///     Codebeamer tracker type that items must have to result in the <see cref="Properties" /> being added to an EA element
    /// </summary>
    public string CodebeamerType
    {
        get => codebeamerType;
        set
        {
            codebeamerType = value;
            OnPropertyChanged(nameof(CodebeamerType));
        }
    }

    /// <summary>
    ///     Stereotype that is applied to the EA element if a codebeamer tracker item is linked to that element
    /// </summary>
    public string Stereotype
    {
        get => stereotype;
        set
        {
            stereotype = value;
            OnPropertyChanged(nameof(Stereotype));
        }
    }

    /// <summary>
    ///     Collection of <see cref="PropertyEntry" /> that are added to the EA element if a codebeamer tracker item is linked
    ///     to that element
    /// </summary>
    public ObservableCollection<PropertyEntry> Properties
    {
        get => properties;
        set
        {
            properties = value;
            OnPropertyChanged(nameof(Properties));
        }
    }

    /// <summary>
    ///     Determines whether both instances are equal
    /// </summary>
    /// <param name="obj">An <see cref="object" /> to compare to this instance</param>
    public override bool Equals(object obj)
    {
        // Only another MappingEntry can be equal; any other type, or null, gives false.
        return obj is MappingEntry entry && Equals(entry);
    }

    /// <summary>
    ///     Determines whether both instances are equal
    /// </summary>
    /// <param name="other">A <see cref="MappingEntry" /> to compare to this instance</param>
    public bool Equals(MappingEntry other)
    {
        if (other == null) return false;

        // When either collection is null, the entries count as equal only when both are null;
        // otherwise the properties must match element by element in the same order.
        var result = properties == null || other.Properties == null
            ? properties == other.Properties
            : properties.SequenceEqual(other.Properties);
        // The three strings are compared with ordinal, case-sensitive equality, so "Class" and
        // "class" differ.
        return umlType == other.umlType
               && codebeamerType == other.codebeamerType
               && stereotype == other.stereotype
               && result;
    }

    /// <summary>
    ///     Checks for equality between two <see cref="MappingEntry" />
    /// </summary>
    /// <param name="left">The <see cref="MappingEntry" /> to compare to</param>
    /// <param name="right">The other <see cref="MappingEntry" /> to compare with</param>
    public static bool operator ==(MappingEntry left, MappingEntry right)
    {
        // The left operand is checked with "is null" so this operator does not call itself; two
        // nulls are equal, and null never equals an instance.
        if (left is null) return right is null;

        return left.Equals(right);
    }

    /// <summary>
    ///     Checks for inequality between two <see cref="MappingEntry" />
    /// </summary>
    /// <param name="left">The <see cref="MappingEntry" /> to compare to</param>
    /// <param name="right">The other <see cref="MappingEntry" /> to compare with</param>
    public static bool operator !=(MappingEntry left, MappingEntry right)
    {
        return !(left == right);
    }

    public override string ToString()
    {
        return "CodebeamerType: " + CodebeamerType + ", " + "UmlType: " + UmlType + ", " + "Stereotype: " + Stereotype + ", ";
    }
}

/// <summary>
///     View model for a pair of a codebeamer property and an EA property
/// </summary>
public class PropertyEntry : ViewModelBase
{
    private string codebeamer;
    private string ea;

    /// <summary>
    ///     String describing a codebeamer property
    /// </summary>
    public string Codebeamer
    {
        get => codebeamer;
        set
        {
            codebeamer = value;
            OnPropertyChanged(nameof(Codebeamer));
        }
    }

    /// <summary>
    ///     String describing an ea property
    /// </summary>
    public string EA
    {
        get => ea;
        set
        {
            ea = value;
            OnPropertyChanged(nameof(EA));
        }
    }

    public override string ToString()
    {
        return "Codebeamer: " + Codebeamer + ", EA: " + EA;
    }

    public override bool Equals(object obj)
    {
        return obj is PropertyEntry entry && Equals(entry);
    }

    public bool Equals(PropertyEntry other)
    {
        if (other == null) return false;
        // Both strings are compared ordinally and case-sensitively, so entries differing only in
        // case are unequal.
        return codebeamer == other.Codebeamer && ea == other.EA;
    }

    public static bool operator ==(PropertyEntry left, PropertyEntry right)
    {
        // The left operand is checked with "is null" to avoid recursing into this operator.
        if (left is null) return right is null;

        return left.Equals(right);
    }

    public static bool operator !=(PropertyEntry left, PropertyEntry right)
    {
        return !(left == right);
    }
}

/// <summary>
///     View model for servers accessed via the OpenID Connect approach
/// </summary>
public class OpenIdConnectViewModel : ViewModelBase
{
    private string _serverUrl;
    private string _wellKnownEndpointUrl;
    private bool _clientIdAutoResolve;
    private string _clientId;
    private string _clientSecret;
    private string _tokenEndpointUrl;
    private string _authorizationEndpointUrl;
    private int _tokenRefreshTimeBufferInMinutes;

    /// <summary>
    ///     Command that enables the user to test the authentication given the currently configured OpenID Connect information
    /// </summary>
    public DelegateCommand TestAuthenticationCommand { get; }

    /// <summary>
    ///     Command that enables the user to get the <see cref="TokenEndpointUrl" /> and
    ///     <see cref="AuthorizationEndpointUrl" /> from the codebeamer server
    /// </summary>
    public DelegateCommand GetConfigurationCommand { get; }

    /// <summary>
    ///     Command that enables the user to get the <see cref="ClientId" /> from the codebeamer server
    /// </summary>
    public DelegateCommand GetClientIdCommand { get; }

    /// <summary>
    ///     Event used to inform the <see cref="Window" /> that the operation finished
    /// </summary>
    public event Action<OperationResult> StatusUpdate;

    private void OnUpdateStatusLabel(OperationResult result)
    {
        StatusUpdate?.Invoke(result);
    }

    /// <summary>
    ///     Instance Constructor
    /// </summary>
    private OpenIdConnectViewModel()
    {
        TestAuthenticationCommand = new DelegateCommand(TestAuthentication, CanTestAuthentication);
        GetConfigurationCommand = new DelegateCommand(GetConfiguration, CanGetConfiguration);
        GetClientIdCommand = new DelegateCommand(RetrieveClientId, CanRetrieveClientId);
    }

    private void ActivateCommands()
    {
        TestAuthenticationCommand?.RaiseCanExecuteChanged();
        GetConfigurationCommand?.RaiseCanExecuteChanged();
        GetClientIdCommand?.RaiseCanExecuteChanged();
    }

    /// <summary>
    ///     Determines whether the command <see cref="TestAuthenticationCommand" /> can be executed
    /// </summary>
    /// <param name="obj">Unused</param>
    private bool CanTestAuthentication(object obj)
    {
        // Testing is possible when a client id can be obtained, either resolved from the server or
        // typed in with auto-resolve off, and when the endpoints can be obtained, either through
        // the well-known URL or with both endpoint URLs filled in.
        return (CanRetrieveClientId(obj) || !ClientIdAutoResolve && !string.IsNullOrWhiteSpace(ClientId))
               && (CanGetConfiguration(obj) || !string.IsNullOrWhiteSpace(TokenEndpointUrl) &&
                   !string.IsNullOrWhiteSpace(AuthorizationEndpointUrl));
    }

    ///<summary>
    ///     Tries to fetch the configuration from codebeamer and show a message box according to the success
    /// </summary>
    /// <param name="obj">Unused</param>
    private void TestAuthentication(object obj)
    {
        // The wait cursor is global; every path below must reset it to null, or it stays set. An
        // exception thrown by the service calls would skip the reset.
        Mouse.OverrideCursor = Cursors.Wait;
        var openIdConnect = new Settings.OpenIdConnect
        {
            WellKnownEndpointUrl = WellKnownEndpointUrl,
            TokenEndpointUrl = TokenEndpointUrl,
            AuthorizationEndpointUrl = AuthorizationEndpointUrl,
            ClientId = ClientId,
            ClientIdAutoResolve = ClientIdAutoResolve,
            ClientSecret = ClientSecret,
            TokenRefreshTimeBufferInMinutes = TokenRefreshTimeBufferInMinutes
        };
        var result = new OperationResult(true, string.Empty);

        // With auto-resolve on, this queries the server, so the test needs a reachable server even
        // when a client id is already entered.
        if (TryGetClientId(openIdConnect, ServerUrl, out var clientId))
        {
            // The resolved id goes only into the temporary settings and is not written back to
            // ClientId, unlike in RetrieveClientId.
            openIdConnect.ClientId = clientId;
            // A missing access token, or no response at all, counts as failure; on failure the
            // response JSON is logged at debug level for diagnosis.
            var response = OpenIdConnectService.GetAccessTokenResponse(openIdConnect, null);

            if (!string.IsNullOrEmpty(response?.AccessToken))
            {
                result.Message = AddinStrings.OperationFinished;
                result.Success = true;
                _logger.Debug(AddinStrings.RetrievedAccessToken);
            }
            else
            {
                result.Message = AddinStrings.AuthenticationTestUnsuccessful;
                result.Success = false;
                _logger.Warn(AddinStrings.AuthenticationTestUnsuccessful);
                _logger.Debug(string.Format(AddinStrings.JsonResponse, response?.Json));
            }
        }
        else
        {
            result.Message = AddinStrings.AuthenticationTestUnsuccessful;
            result.Success = false;
            _logger.Warn(AddinStrings.AuthenticationTestUnsuccessful);
        }

        OnUpdateStatusLabel(result);
        Mouse.OverrideCursor = null;
    }

    /// <summary>
    ///     Determines whether the command <see cref="GetClientIdCommand" /> can be executed
    /// </summary>
    /// <param name="obj">Unused</param>
    private bool CanRetrieveClientId(object obj)
    {
        // Retrieval is only offered with auto-resolve on, since TryGetClientId only queries the
        // server in that mode.
        return ClientIdAutoResolve && !string.IsNullOrEmpty(ServerUrl);
    }

    /// <summary>
    ///     Resolves the client Id, either from codebeamer using the <see cref="OpenIdConnectService" /> or from the given settings.
    /// </summary>
    /// <param name="openIdConnect">OpenID Connect settings to use for retrieving the client id</param>
    /// <param name="serverUrl">URL of the codebeamer server that the client id will be retrieved from</param>
    /// <param name="clientId">Client Id</param>
    private static bool TryGetClientId(Settings.OpenIdConnect openIdConnect, string serverUrl, out string clientId)
    {
        // With auto-resolve on, any client id typed in is ignored and replaced by the server's
        // answer; a blank or whitespace result counts as failure.
        clientId = openIdConnect.ClientIdAutoResolve
            ? OpenIdConnectService.GetClientId(serverUrl)
            : openIdConnect.ClientId;
        return !string.IsNullOrWhiteSpace(clientId);
    }

    /// <summary>
    ///     Retrieves the client Id from codebeamer using the <see cref="OpenIdConnectService" />.
    /// </summary>
    /// <param name="obj">Unused</param>
    private void RetrieveClientId(object obj)
    {
        Mouse.OverrideCursor = Cursors.Wait;
        var openIdConnect = new Settings.OpenIdConnect();
        openIdConnect.WellKnownEndpointUrl = WellKnownEndpointUrl;
        openIdConnect.TokenEndpointUrl = TokenEndpointUrl;
        openIdConnect.AuthorizationEndpointUrl = AuthorizationEndpointUrl;
        openIdConnect.ClientId = ClientId;
        openIdConnect.ClientIdAutoResolve = ClientIdAutoResolve;
        openIdConnect.ClientSecret = ClientSecret;
        openIdConnect.TokenRefreshTimeBufferInMinutes = TokenRefreshTimeBufferInMinutes;

        var result = new OperationResult(true, string.Empty);
        var success = TryGetClientId(openIdConnect, ServerUrl, out var clientId);

        result.Success = success;

        if (success)
        {
            // Setting ClientId also re-evaluates every command through ActivateCommands.
            ClientId = clientId;
            result.Message = AddinStrings.OperationFinished;
        }
        else
        {
            result.Message = AddinStrings.ClientIdRetrievalUnsuccessful;
        }

        OnUpdateStatusLabel(result);
        Mouse.OverrideCursor = null;
    }

    /// <summary>
    ///     Determines whether the command <see cref="GetConfigurationCommand" /> can be executed
    /// </summary>
    /// <param name="obj">Unused</param>
    private bool CanGetConfiguration(object obj)
    {
        // The endpoint commands only need a non-blank well-known URL; the URL itself is not
        // checked for form.
        return !string.IsNullOrWhiteSpace(WellKnownEndpointUrl);
    }

    /// <summary>
    ///     Retrieves the configuration from codebeamer using the <see cref="OpenIdConnectService" />.
    /// </summary>
    /// <param name="obj">Unused</param>
    private void GetConfiguration(object obj)
    {
        Mouse.OverrideCursor = Cursors.Wait;
        var openIdResult = OpenIdConnectService.ResolveEndpointsFromWellKnowConfiguration(WellKnownEndpointUrl);

        // A null result leaves the existing token and authorization URLs unchanged.
        if (openIdResult != null)
        {
            TokenEndpointUrl = openIdResult.TokenEndpointUrl;
            AuthorizationEndpointUrl = openIdResult.AuthorizationEndpointUrl;
            OnUpdateStatusLabel(new OperationResult(true, AddinStrings.OperationFinished));
        }
        else
        {
            OnUpdateStatusLabel(new OperationResult(false, AddinStrings.EndpointRetrievalUnsuccessful));
        }

        Mouse.OverrideCursor = null;
    }

    /// <summary>
    ///     URL of the codebeamer server
    /// </summary>
    public string ServerUrl
    {
        get => _serverUrl;
        set
        {
            // Every URL or id setter re-evaluates all three commands, because each command's
            // CanExecute depends on several of these fields.
            SetProperty(ref _serverUrl, value);
            ActivateCommands();
        }
    }

    /// <summary>
    ///     URL of the WellKnown endpoint
    /// </summary>
    public string WellKnownEndpointUrl
    {
        get => _wellKnownEndpointUrl;
        set
        {
            SetProperty(ref _wellKnownEndpointUrl, value);
            ActivateCommands();
        }
    }

    /// <summary>
    ///     Determines whether <see cref="ClientId" /> will be automatically resolved from codebeamer.
    /// </summary>
    public bool ClientIdAutoResolve
    {
        get => _clientIdAutoResolve;
        set
        {
            SetProperty(ref _clientIdAutoResolve, value);
            ActivateCommands();
        }
    }

    /// <summary>
    ///     Client Id for the used <see cref="IOpenIdConnect" /> token provider
    /// </summary>
    public string ClientId
    {
        get => _clientId;
        set
        {
            SetProperty(ref _clientId, value);
            ActivateCommands();
        }
    }

    /// <summary>
    ///     Client secret for the used <see cref="IOpenIdConnect" /> token provider
    /// </summary>
    public string ClientSecret
    {
        get => _clientSecret;
        // The secret plays no part in any CanExecute check, so this setter does not refresh the
        // commands.
        set => SetProperty(ref _clientSecret, value);
    }

    /// <summary>
    ///     URL of the token endpoint
    /// </summary>
    public string TokenEndpointUrl
    {
        get => _tokenEndpointUrl;
        set
        {
            SetProperty(ref _tokenEndpointUrl, value);
            ActivateCommands();
        }
    }

    /// <summary>
    ///     URL of the authorization endpoint
    /// </summary>
    public string AuthorizationEndpointUrl
    {
        get => _authorizationEndpointUrl;
        set
        {
            SetProperty(ref _authorizationEndpointUrl, value);
            ActivateCommands();
        }
    }

    /// <summary>
    ///     Time buffer in minutes that invalidates the access token before its actual expiring time
    /// </summary>
    public int TokenRefreshTimeBufferInMinutes
    {
        get => _tokenRefreshTimeBufferInMinutes;
        set
        {
            SetProperty(ref _tokenRefreshTimeBufferInMinutes, value);
            ActivateCommands();
        }
    }

    /// <summary>
    ///     Creates a new view model from the given server. If <paramref name="server" /> is null, an empty view model is
    ///     returned.
    /// </summary>
    /// <param name="server">The server from which to create the view model from</param>
    public static OpenIdConnectViewModel Create(Settings.Server server = null)
    {
        var viewModel = new OpenIdConnectViewModel();

        // Without a server, every field keeps its default value: false, null or 0.
        if (server == null) return viewModel;

        if (server.OpenIdConnect != null)
        {
            // Auto-resolve is set first so that later setters see the correct mode when the
            // commands are re-evaluated.
            viewModel.ClientIdAutoResolve = server.OpenIdConnect.ClientIdAutoResolve;
        }

        viewModel.ServerUrl = server.ServerUrl;
        viewModel.ClientId = server.OpenIdConnect?.ClientId;
        viewModel.ClientSecret = server.OpenIdConnect?.ClientSecret;
        viewModel.WellKnownEndpointUrl = server.OpenIdConnect?.WellKnownEndpointUrl;
        viewModel.TokenEndpointUrl = server.OpenIdConnect?.TokenEndpointUrl;
        viewModel.AuthorizationEndpointUrl = server.OpenIdConnect?.AuthorizationEndpointUrl;
        // A missing OpenID Connect block gives a buffer of 0 minutes and null strings for the
        // other fields.
        viewModel.TokenRefreshTimeBufferInMinutes = server.OpenIdConnect?.TokenRefreshTimeBufferInMinutes ?? 0;

        return viewModel;
    }


    private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();
}

/// <summary>
///     Class to display a message in a dialog
/// </summary>
public class MessageViewModel : ViewModelBase
{
    /// <summary>
    ///     OK Button Action. Will close the dialog.
    /// </summary>
    public DelegateCommand OkButtonCommand { get; }

    /// <summary>
    ///     Cancel Button Action. Will close the dialog.
    /// </summary>
    public DelegateCommand CancelButtonCommand { get; }

    /// <summary>
    ///     Message title
    /// </summary>
    public string Title { get; }

    /// <summary>
    ///     Message to be displayed
    /// </summary>
    public string Message { get; }

    /// <summary>
    ///     Hyperlink
    /// </summary>
    public string Hyperlink { get; }

    /// <summary>
    ///     Hyperlink text
    /// </summary>
    public string HyperlinkText { get; }

    /// <summary>
    ///     Sets the hyperlink visibility
    /// </summary>
    public bool ShowHyperlink { get; }

    /// <summary>
    ///     Icon visibility
    /// </summary>
    public bool ShowIcon { get; }

    /// <summary>
    ///     Text for the OK button
    /// </summary>
    public string OkButtonText { get; }

    /// <summary>
    ///     Text for the Cancel button
    /// </summary>
    public string CancelButtonText { get; }

    /// <summary>
    ///     <see cref="System.Drawing.Icon" /> to be displayed
    /// </summary>
    public System.Drawing.Icon Icon { get; }

    /// <summary>
    ///     Shows the visibility status of the Cancel button. By default, the Cancel button is hidden.
    /// </summary>
    public bool ShowCancelButton { get; }

    /// <summary>
    ///     Constructor for <see cref="MessageViewModel" />
    /// </summary>
    public MessageViewModel()
    {
    }

    /// <summary>
    ///     Constructor for <see cref="MessageViewModel" />
    /// </summary>
    /// <param name="message">Message to be displayed</param>
    /// <param name="title">Title of the message</param>
    /// <param name="hyperlink">Hyperlink used by the message</param>
    /// <param name="hyperlinkText">Hyperlink text</param>
    /// <param name="okButtonText">Text for the OK button</param>
    /// <param name="cancelButtonText">Text for the Cancel button</param>
    /// <param name="icon"><see cref="MessageIcon" /> for the message</param>
    public MessageViewModel(string message, string title = "codebeamer", string hyperlink = "",
        string hyperlinkText = "", string okButtonText = "Ok", string cancelButtonText = "",
        MessageIcon icon = MessageIcon.None)
    {
        OkButtonCommand = new DelegateCommand(ExecuteOkButton);
        CancelButtonCommand = new DelegateCommand(ExecuteCancelButton);
        Message = message;
        OkButtonText = okButtonText;
        Title = title;
        Hyperlink = hyperlink;

        // When no link text is given, the link itself is shown as its text.
        if (string.IsNullOrEmpty(hyperlinkText))
        {
            hyperlinkText = hyperlink;
        }

        // The link shows for any non-empty value. A null hyperlink would also count as shown,
        // because only the empty string is excluded.
        ShowHyperlink = Hyperlink != string.Empty;
        HyperlinkText = hyperlinkText;
        CancelButtonText = cancelButtonText;
        // The Cancel button is hidden by default because cancelButtonText defaults to the empty
        // string.
        ShowCancelButton = cancelButtonText != string.Empty;
        ShowIcon = icon != MessageIcon.None;

        switch (icon)
        {
            case MessageIcon.Information:
                Icon = System.Drawing.SystemIcons.Information;
                break;
            case MessageIcon.Question:
                Icon = System.Drawing.SystemIcons.Question;
                break;
            case MessageIcon.Warning:
                Icon = System.Drawing.SystemIcons.Warning;
                break;
            case MessageIcon.Error:
                Icon = System.Drawing.SystemIcons.Error;
                break;
            case MessageIcon.None:
                break;
            default:
                // An undefined enum value cast to MessageIcon is rejected here.
                throw new ArgumentOutOfRangeException(nameof(icon), icon, null);
        }
    }

    /// <summary>
    ///     Event to close the connected UI
    /// </summary>
    public event EventHandler<bool> CloseUi;

    private void ExecuteOkButton(object obj)
    {
        OnCloseUi(true);
    }

    private void ExecuteCancelButton(object obj)
    {
        OnCloseUi(false);
    }

    private void OnCloseUi(bool b)
    {
        CloseUi?.Invoke(this, b);
    }
}

/// <summary>
///     View model for a progress bar displayed in a dialog
/// </summary>
public class ProgressBarViewModel : ViewModelBase
{
    private string _title;
    private string _statusText;

    /// <summary>
    ///     Constructor method, initializing the <see cref="ProgressBarViewModel" />
    /// </summary>
    public ProgressBarViewModel()
    {
        Title = AddinStrings.PleaseWait;
    }

    /// <summary>
    ///     Title of the progress bar
    /// </summary>
    public string Title
    {
        get => _title;
        set
        {
            _title = value;
            OnPropertyChanged(nameof(Title));
        }
    }

    /// <summary>
    ///     Status text of the progress bar
    /// </summary>
    public string StatusText
    {
        get => _statusText;
        set
        {
            _statusText = value;
            OnPropertyChanged(nameof(StatusText));
        }
    }
}

/// <summary>
///     View model for Delegate Command
/// </summary>
public class DelegateCommand : ICommand
{
    private readonly Predicate<object> _canExecute;
    private readonly Action<object> _execute;

    /// <summary>
    ///     Constructor for <see cref="DelegateCommand" />
    /// </summary>
    /// <param name="execute">Action</param>
    public DelegateCommand(Action<object> execute) : this(execute, null) { }

    /// <summary>
    ///     Constructor for <see cref="DelegateCommand" />
    /// </summary>
    /// <param name="execute">Action</param>
    /// <param name="canExecute">Checks whether the Delegate Command can execute the action</param>
    public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
    {
        _execute = execute;
        _canExecute = canExecute;
    }

    /// <inheritdoc />
    public bool CanExecute(object parameter)
    {
        // A command built without a predicate can always execute.
        return _canExecute == null || _canExecute(parameter);
    }

    /// <inheritdoc />
    public event EventHandler CanExecuteChanged;

    /// <inheritdoc />
    public void Execute(object parameter)
    {
        _execute(parameter);
    }

    /// <summary>
    ///     Raises the <see cref="CanExecuteChanged" /> event
    /// </summary>
    public void RaiseCanExecuteChanged() { CanExecuteChanged?.Invoke(this, EventArgs.Empty); }
}

/// <summary>
///     Delegate command for generic type
/// </summary>
/// <typeparam name="TType">Type of the command parameter</typeparam>
public sealed class DelegateCommand<TType> : ICommand
{
    private readonly Predicate<TType> _canExecute;
    private readonly Action<TType> _execute;

    /// <summary>
    ///     Constructor for <see cref="DelegateCommand{T}" />
    /// </summary>
    /// <param name="execute">Action</param>
    public DelegateCommand(Action<TType> execute) : this(execute, null) { }

    /// <summary>
    ///     Constructor for <see cref="DelegateCommand{T}" />
    /// </summary>
    /// <param name="execute">Action</param>
    /// <param name="canExecute">Checks whether the Delegate Command can execute the action</param>
    public DelegateCommand(Action<TType> execute, Predicate<TType> canExecute)
    {
        _execute = execute;
        _canExecute = canExecute;
    }

    /// <inheritdoc />
    public bool CanExecute(object parameter)
    {
        // The parameter is cast directly. For a value-type TType a null parameter throws here,
        // while for reference types null passes through to the predicate.
        return _canExecute == null || _canExecute((TType)parameter);
    }

    /// <inheritdoc />
    public void Execute(object parameter)
    {
        _execute((TType)parameter);
    }

    /// <inheritdoc />
    public event EventHandler CanExecuteChanged;

    /// <summary>
    ///     Raises the <see cref="CanExecuteChanged" /> event
    /// </summary>
    public void RaiseCanExecuteChanged() { CanExecuteChanged?.Invoke(this, EventArgs.Empty); }
}
