/*
 * Runs an OpenID Connect authorization-code login through a browser, refreshes tokens, and
 * discovers identity-server endpoints and the client id. GetAccessTokenResponse first fills in
 * missing endpoints from the well-known document through EnsureEndpointUrls. It then starts a
 * local IdentityProviderListener on the listener's port and opens the authorization URL with a
 * random state and nonce. After the callback it checks the state and exchanges the code for
 * tokens. RefreshTokenResponse resolves endpoints the same way and sends the stored refresh token.
 * GetClientId follows redirects by hand through GetProtectedClientIdUrl and RedirectUrlObject, and
 * both token methods log any exception and return null.
 */
using IdentityModel.Client;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.OpenIdConnect
{
	public class OpenIdConnectService
	{
		private static readonly Logger _logger;

		/// <summary>
		/// The default callback listener for GetAccessTokenResponse, used when the caller passes
		/// none, so it must be set before such a call.
		/// </summary>
		public static Listener LocalListener { get; set; }

		/// <summary>
		/// Adds TLS 1.2 to the enabled protocols without removing existing ones, before this class
		/// sends any request.
		/// </summary>
		static OpenIdConnectService()
		{
			_logger = LogManager.GetCurrentClassLogger();
			ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
		}

		/// <summary>
		/// Changes the passed settings only when an endpoint is missing and a well-known URL is
		/// configured. It throws ApplicationException when discovery returns null. When there is no
		/// well-known URL, it returns and leaves the endpoints blank.
		/// </summary>
		public static void EnsureEndpointUrls(Settings.OpenIdConnect settings)
		{
			if (string.IsNullOrEmpty(settings.AuthorizationEndpointUrl) || string.IsNullOrEmpty(settings.TokenEndpointUrl))
			{
				if (!string.IsNullOrEmpty(settings.WellKnownEndpointUrl))
				{
					_logger.Info("Resolving endpoints of the configured identity server.");
					var response = ResolveEndpointsFromWellKnowConfiguration(settings.WellKnownEndpointUrl);
					if (response == null)
					{
						throw new ApplicationException("Endpoints could not be resolved.");
					}

					settings.AuthorizationEndpointUrl = response.AuthorizationEndpointUrl;
					settings.TokenEndpointUrl = response.TokenEndpointUrl;
				}
			}
		}

		/// <summary>
		/// Returns null when the client id is missing, no code arrives, the state does not match,
		/// or anything throws, including the exception from EnsureEndpointUrls.
		/// </summary>
		public static TokenResponse GetAccessTokenResponse(Settings.OpenIdConnect settings, Listener listener = null)
		{
			try
			{
				if (listener == null)
				{
					listener = LocalListener;
				}

				EnsureEndpointUrls(settings);

				if (string.IsNullOrWhiteSpace(settings.ClientId))
				{
					_logger.Warn("Client id is missing. Please retrieve the client id by using 'GetClientId'.");
					return null;
				}


				// create IDP listening service
				var idpListener = new IdentityProviderListener(listener.Port, string.Empty);

				// The token request below sends this same string as RedirectUri, matching the
				// redirect_uri sent to the authorization endpoint.
				var callbackUrl = $"http://localhost:{listener.Port}/signin-oidc";

				var redirectUri = "&redirect_uri=" + HttpUtility.UrlEncode(callbackUrl);
				// The state is compared with the returned state after the callback, so a redirect
				// that does not belong to this request is rejected. Format "N" gives 32 hex digits
				// with no hyphens.
				string state = Guid.NewGuid().ToString("N");
				string nonce = Guid.NewGuid().ToString("N");
				// Only the redirect URI is URL-encoded, and the client id is inserted as stored.
				var url = $"{settings.AuthorizationEndpointUrl}?response_type=code&scope=openid{redirectUri}&client_id={settings.ClientId}&state={state}&nonce={nonce}";

				// start the waiting loop for receiving a token in background
				var listingTask = Task.Run(() => { idpListener.Run(listener.Timeout); });

				// ensure that the listener is running
				while (!idpListener.Listening && !listingTask.IsCompleted) Thread.Sleep(10);

				// open system browser for login
				Process.Start(url);

				// wait for listing task to finish
				listingTask.Wait();

				// check that a code has been received
				if (string.IsNullOrEmpty(idpListener.Code))
				{
					_logger.Warn("Authentication failed.");
					return null;
				}

				if (idpListener.State != state)
				{
					_logger.Warn("The current request does not match requests previously made. State '" + idpListener.State + "' is not valid for '" + state + "'.");
					_logger.Warn("Authentication failed.");
					return null;
				}

				_logger.Debug("Perform authentication with token response (Authorization Code).");

				// request token response
				var client = new HttpClient();

				// write debug information
				_logger.Debug("Send request to TokenEndpointUrl: " + settings.TokenEndpointUrl + ", ClientId: " + settings.ClientId +
					", Code: " + idpListener.Code + ", RedirectUri: " + callbackUrl);

				// request call
				var tokenResponse = client.RequestAuthorizationCodeTokenAsync(new AuthorizationCodeTokenRequest
				{
					Address = settings.TokenEndpointUrl,
					ClientId = settings.ClientId,
					ClientSecret = settings.ClientSecret,
					Code = idpListener.Code,
					RedirectUri = callbackUrl,
				}).Result;

				// log response details
				_logger.Debug($"HttpStatusCode: {tokenResponse.HttpStatusCode}, HttpResponse: {tokenResponse.HttpResponse}, Error: {tokenResponse.Error}, HttpErrorReason: {tokenResponse.HttpErrorReason}, ErrorDescription: {tokenResponse.ErrorDescription}");

				// Returned as it is, also when it reports an HTTP or protocol error, so callers
				// must inspect it; only an exception yields null.
				return tokenResponse;
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
				return null;
			}
		}

		/// <summary>
		/// Uses the same endpoint resolution and error handling as the login, but sends a refresh
		/// grant using settings.Token.RefreshToken.
		/// </summary>
		public static TokenResponse RefreshTokenResponse(Settings.OpenIdConnect settings)
		{
			try
			{
				EnsureEndpointUrls(settings);

				// request token response
				var client = new HttpClient();

				// write debug information
				_logger.Debug("Send request to TokenEndpointUrl: " + settings.TokenEndpointUrl + ", ClientId: " + settings.ClientId);

				// request call
				var tokenResponse = client.RequestRefreshTokenAsync(new RefreshTokenRequest()
				{
					Address = settings.TokenEndpointUrl,
					ClientId = settings.ClientId,
					ClientSecret = settings.ClientSecret,
					RefreshToken = settings.Token.RefreshToken
				}).Result;

				// log response details
				_logger.Debug($"HttpStatusCode: {tokenResponse.HttpStatusCode}, HttpResponse: {tokenResponse.HttpResponse}, Error: {tokenResponse.Error}, HttpErrorReason: {tokenResponse.HttpErrorReason}, ErrorDescription: {tokenResponse.ErrorDescription}");

				return tokenResponse;
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
				return null;
			}
		}

		/// <summary>
		/// Checks only that a refresh token is present; its expiry is not considered.
		/// </summary>
		public static bool IsRefreshTokenValid(AuthenticationToken token)
		{
			if (string.IsNullOrWhiteSpace(token?.RefreshToken))
			{
				return false;
			}

			return true;
		}

		public static bool IsAccessTokenValid(AuthenticationToken authenticationToken)
		{
			// True only for a non-blank access token that IsAccessTokenExpired does not report as
			// expired.
			return string.IsNullOrWhiteSpace(authenticationToken?.AccessToken.Token) == false && !IsAccessTokenExpired(authenticationToken);
		}

		public static bool IsAccessTokenExpired(AuthenticationToken authenticationToken)
		{
			// The null-conditional makes this a nullable comparison: a null token gives null
			// rather than true, so the method reports it as not expired.
			var isAccessTokenExpired = authenticationToken?.AccessToken.ValidUntil < DateTime.UtcNow;

			return isAccessTokenExpired == true ? true : false;
		}

		/// <summary>
		/// Reads token_endpoint and authorization_endpoint from the discovery JSON and returns a
		/// settings object holding only those two. A missing key leaves the indexer null, and
		/// ToString then throws into the catch, so null is returned.
		/// </summary>
		public static Settings.OpenIdConnect ResolveEndpointsFromWellKnowConfiguration(string wellKnownEndpointUrl)
		{
			_logger.Info("Resolve endpoints from well known endpoint url: '" + wellKnownEndpointUrl + "'.");
			var c = new WebClient();
			try
			{
				var result = c.DownloadString(wellKnownEndpointUrl);
				var resultObject = JObject.Parse(result);

				var tokenEndpoint = resultObject["token_endpoint"].ToString();
				var authzEndpoint = resultObject["authorization_endpoint"].ToString();

				_logger.Debug("Token Endpoint: " + tokenEndpoint);
				_logger.Debug("Authorization Endpoint: " + authzEndpoint);

				return new Settings.OpenIdConnect()
				{
					TokenEndpointUrl = tokenEndpoint,
					AuthorizationEndpointUrl = authzEndpoint
				};
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Error while resolving endpoints from well known configuration endpoint Url '" + wellKnownEndpointUrl + "'.");
				return null;
			}
		}

		/// <summary>
		/// Makes at most two unredirected requests. If the first redirect's Location carries
		/// client_id, that value is used. Otherwise the redirect is rebuilt on the request's scheme
		/// and host and requested once more. Returns an empty string when neither step yields an
		/// id.
		/// </summary>
		public static string GetClientId(string codebeamerUrl)
		{
			_logger.Debug("Retrieving Client Id from Codebeamer");
			var clientId = string.Empty;
			try
			{
				var redirectUrlObject = GetProtectedClientIdUrl(codebeamerUrl);
				if (redirectUrlObject.ContainsClientId)
				{
					_logger.Debug("Retrieved Client Id " + redirectUrlObject.ClientId + " from Codebeamer.");
					return redirectUrlObject.ClientId;
				}

				var baseUri = new Uri(redirectUrlObject.RequestUriString);
				// Replaces the path and query of the requested URI with the Location value. A
				// request to /login?x=1 redirected to /sso becomes the same scheme and host
				// followed by /sso. With no redirect the request URI string is empty, new Uri
				// throws, and the catch leads to the empty result.
				var staticSsoLogin = baseUri.OriginalString.Replace(baseUri.PathAndQuery, redirectUrlObject.HeaderLocationString);
				_logger.Debug("Logging in into SSO " + staticSsoLogin + " from Codebeamer.");

				redirectUrlObject = GetProtectedClientIdUrl(staticSsoLogin);
				if (redirectUrlObject.ContainsClientId)
				{
					_logger.Debug("Retrieved Client Id " + redirectUrlObject.ClientId + " from Codebeamer.");
					return redirectUrlObject.ClientId;
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Client Id could not be retrieved from Codebeamer.");
			}


			_logger.Debug("Client Id could not be retrieved from Codebeamer.");
			return clientId;
		}

		/// <summary>
		/// Requests the url without following redirects and reads the redirect location.
		/// </summary>
		/// <param name="ssoUrl">Url to request</param>
		private static RedirectUrlObject GetProtectedClientIdUrl(string ssoUrl)
		{
			// Auto-redirect is off so that the redirect response itself, with its Location header,
			// is what comes back.
			var handler = new HttpClientHandler { AllowAutoRedirect = false };
			using (var client = new HttpClient(handler))
			using (var getResult = client.GetAsync(ssoUrl))
			{
				var requestUriString = getResult.Result.RequestMessage.RequestUri.ToString();

				if (getResult.Result.Headers.Location != null)
				{
					return RedirectUrlObject.Create(getResult.Result.Headers.Location?.ToString(), requestUriString);
				}
				// Without a Location header both strings are empty, so ContainsClientId is false.
				return RedirectUrlObject.Create(string.Empty, string.Empty);
			}
		}
	}
}
