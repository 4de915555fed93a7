/*
 * Holds one redirect step: its Location header, the URI that was requested, and whether Location
 * carries a client_id query parameter, together with that parameter's value.
 */
using System;
using System.Web;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.OpenIdConnect
{
	public class RedirectUrlObject
	{
		public bool ContainsClientId { get; }

		public string RequestUriString { get; }

		public string HeaderLocationString { get; }

		public string ClientId { get; }

		private RedirectUrlObject(bool containsClientId, string clientId, string requestUriString, string headerLocationString)
		{
			ClientId = clientId;
			ContainsClientId = containsClientId;
			RequestUriString = requestUriString;
			HeaderLocationString = headerLocationString;
		}

		public static RedirectUrlObject Create(string headerLocationString, string requestUriString)
		{
			// This is a plain substring test, and Location must then be an absolute URI for new
			// Uri to parse it. For example, a Location query of "client_id=abc&x=1" yields "abc".
			var containsClientId = headerLocationString.Contains("client_id");
			var clientId = string.Empty;
			if (containsClientId)
			{
				clientId = HttpUtility.ParseQueryString(new Uri(headerLocationString).Query).Get("client_id");
			}

			return new RedirectUrlObject(containsClientId, clientId, requestUriString, headerLocationString);
		}
	}
}
