/*
 * Calls a remote tracker server's REST API through a generated OpenAPI client and converts the
 * replies into messaging types. The constructor writes the URL, credentials and access token into
 * the shared static Configuration.Default, so each API object created afterwards uses the settings
 * of the latest instance. Each method creates a new API object and runs its request through
 * ApiCall.Execute.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Components.CodeBeamer.OpenApi.Api;
using Components.CodeBeamer.OpenApi.Client;
using Components.CodeBeamer.OpenApi.Model;
using SELDAZO.Components.CodeBeamer.OpenApi;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc;
using Newtonsoft.Json;

#endregion

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Backend
{
	class CodebeamerDirect
	{
		#region Static Fields and Constants

		internal static string OK;
		static string WRONG_USERNAME_OR_PASSWORD;
		static string WRONG_URL;

		#endregion

		#region Constructors and Destructors

		static CodebeamerDirect()
		{
			OK = "ok";
			WRONG_USERNAME_OR_PASSWORD = "Wrong username or password";
			WRONG_URL = "Wrong url";

			// OR-ing enables TLS 1.2 while keeping the protocols already allowed. It runs once,
			// before the class is first used.
			System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
		}

		public CodebeamerDirect(CodebeamerConnectionInfo connectionInfo)
		{
			Configuration.Default.BasePath = connectionInfo.Url;
			Configuration.Default.Username = connectionInfo.Credentials?.Username;
			Configuration.Default.Password = connectionInfo.Credentials?.Password;
			Configuration.Default.AccessToken = connectionInfo.AccessToken;
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Returns OK only for an existing active user. HTTP 401 maps to the credentials message
		/// and 404 to the URL message. Any other failure returns its exception text. A null or
		/// inactive user yields "-1".
		/// </summary>
		public string ValidateCredentials(string username)
		{
			var api = new UserApi(Configuration.Default);
			try {
				var user = ApiCall.Execute(() => api.GetUserByName(username));
				if (user != null && user.Status == User.StatusEnum.ACTIVE) {
					return OK;
				}
			} catch (ApiException ex) {
				if (ex.ErrorCode == 401) {
					return WRONG_USERNAME_OR_PASSWORD;
				} else if (ex.ErrorCode == 404) {
					return WRONG_URL;
				}
				return ex.Message;
			} catch (Exception ex) {
				return ex.Message;
			}

			return "-1";
		}

		public List<ProjectInfo> GetProjects()
		{
			var projectInfos = new List<ProjectInfo>();
			var api = new ProjectApi(Configuration.Default);
			var projects = ApiCall.Execute(() => api.GetProjects());

			foreach (var project in projects) {
				var projectInfo = new ProjectInfo {
					ID = project.Id,
					Name = project.Name
				};
				projectInfos.Add(projectInfo);
			}
			return projectInfos;
		}

		public List<TrackerInfo> GetTrackers(int projectId)
		{
			var trackerInfos = new List<TrackerInfo>();
			var api = new ProjectApi(Configuration.Default);
			var trackers = ApiCall.Execute(() => api.GetTrackers(projectId));

			foreach (var tracker in trackers) {
				var trackerInfo = new TrackerInfo {
					ID = tracker.Id,
					Name = tracker.Name,
					Type = tracker.Type.ToString()
				};
				trackerInfos.Add(trackerInfo);
			}

			return trackerInfos;
		}

		public string GetFieldDefinition(int trackerId)
		{
			var trackerApi = new TrackerApi(Configuration.Default);
			var schema = ApiCall.Execute(() => trackerApi.GetTrackerSchema(trackerId));
			// The schema object is returned as a JSON string instead of a typed model.
			return JsonConvert.SerializeObject(schema);
		}

		#endregion
	}
}
