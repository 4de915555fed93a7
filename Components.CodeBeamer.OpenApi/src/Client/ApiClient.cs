using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using RestSharp;

namespace Components.CodeBeamer.OpenApi.Client
{
    /// <summary>
    /// API client is mainly responsible for making the HTTP call to the API backend.
    /// </summary>
    public partial class ApiClient
    {
        private readonly JsonSerializerSettings serializerSettings = new JsonSerializerSettings
        {
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiClient" /> class for the given configuration,
        /// whose BasePath and credentials are read anew on every call.
        /// </summary>
        public ApiClient(Configuration config)
        {
            Configuration = config ?? Configuration.Default;
        }

        /// <summary>
        /// Gets or sets the Configuration.
        /// </summary>
        public Configuration Configuration { get; set; }

        /// <summary>
        /// Makes the HTTP request (Sync). The path is relative to Configuration.BasePath.
        /// </summary>
        /// <returns>Object</returns>
        public object CallApi(
            string path, Method method, List<KeyValuePair<string, string>> queryParams, object postBody,
            Dictionary<string, string> headerParams, Dictionary<string, string> formParams,
            Dictionary<string, FileParameter> fileParams, Dictionary<string, string> pathParams,
            string contentType)
        {
            var client = new RestClient(Configuration.BasePath);
            client.Timeout = Configuration.Timeout;
            client.UserAgent = Configuration.UserAgent;

            var request = new RestRequest(path, method);

            foreach (var param in pathParams)
                request.AddUrlSegment(param.Key, param.Value);

            foreach (var param in Configuration.DefaultHeader)
                request.AddHeader(param.Key, param.Value);
            foreach (var param in headerParams)
                request.AddHeader(param.Key, param.Value);

            // http basic authentication; a bearer token, when set, takes its place
            string authorization = null;
            if (!String.IsNullOrEmpty(Configuration.Username) || !String.IsNullOrEmpty(Configuration.Password))
                authorization = "Basic " + Base64Encode(Configuration.Username + ":" + Configuration.Password);
            if (!String.IsNullOrEmpty(Configuration.AccessToken))
                authorization = "Bearer " + Configuration.AccessToken;
            if (authorization != null)
                request.AddHeader("Authorization", authorization);

            foreach (var param in queryParams)
                request.AddQueryParameter(param.Key, param.Value);

            foreach (var param in formParams)
                request.AddParameter(param.Key, param.Value);

            foreach (var param in fileParams)
                request.AddFile(param.Value.Name, param.Value.Content, param.Value.FileName, param.Value.ContentType);

            if (postBody != null)
                request.AddParameter(contentType, Serialize(postBody), ParameterType.RequestBody);

            return client.Execute(request);
        }

        /// <summary>
        /// Calls the named API method and deserializes its JSON answer. A failed call is thrown as the given
        /// exception factory makes it (Configuration.DefaultExceptionFactory: ApiException with the HTTP status).
        /// </summary>
        public T Execute<T>(string methodName, ExceptionFactory exceptionFactory, string path, Method method,
            Dictionary<string, string> pathParams, List<KeyValuePair<string, string>> queryParams,
            object postBody = null, Dictionary<string, FileParameter> fileParams = null)
        {
            var headerParams = new Dictionary<string, string> { { "Accept", "application/json" } };
            var response = (IRestResponse)CallApi(path, method, queryParams, postBody, headerParams,
                new Dictionary<string, string>(), fileParams ?? new Dictionary<string, FileParameter>(), pathParams,
                "application/json");

            var exception = exceptionFactory?.Invoke(methodName, response);
            if (exception != null)
                throw exception;

            return (T)Deserialize(response, typeof(T));
        }

        /// <summary>
        /// The query parameters whose value is set, as strings.
        /// </summary>
        public List<KeyValuePair<string, string>> QueryParams(params (string Name, object Value)[] parameters)
        {
            var result = new List<KeyValuePair<string, string>>();
            foreach (var parameter in parameters)
            {
                if (parameter.Value != null)
                    result.Add(new KeyValuePair<string, string>(parameter.Name, ParameterToString(parameter.Value)));
            }
            return result;
        }

        /// <summary>
        /// If parameter is DateTime, output in ISO8601 format; a list is joined by commas; the rest in invariant culture.
        /// </summary>
        public string ParameterToString(object obj)
        {
            if (obj is DateTime dateTime)
                return dateTime.ToString("o", CultureInfo.InvariantCulture);
            if (obj is bool boolean)
                return boolean ? "true" : "false";
            if (obj is System.Collections.ICollection collection)
            {
                var entries = new List<string>();
                foreach (var entry in collection)
                    entries.Add(ParameterToString(entry));
                return string.Join(",", entries);
            }
            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the stream from its current position into a file parameter; a FileStream gives its file name.
        /// </summary>
        public FileParameter ParameterToFile(string name, Stream stream)
        {
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return new FileParameter
                {
                    Name = name,
                    FileName = stream is FileStream fileStream ? Path.GetFileName(fileStream.Name) : "no_file_name_provided",
                    ContentType = "application/octet-stream",
                    Content = buffer.ToArray()
                };
            }
        }

        /// <summary>
        /// Deserialize the JSON string into a proper object.
        /// </summary>
        public object Deserialize(IRestResponse response, Type type)
        {
            if (type == typeof(string))
                return response.Content;
            try
            {
                return JsonConvert.DeserializeObject(response.Content, type, serializerSettings);
            }
            catch (Exception e)
            {
                throw new ApiException(500, e.Message);
            }
        }

        /// <summary>
        /// Serialize an input (model) into JSON string
        /// </summary>
        public string Serialize(object obj)
        {
            try
            {
                return obj != null ? JsonConvert.SerializeObject(obj) : null;
            }
            catch (Exception e)
            {
                throw new ApiException(500, e.Message);
            }
        }

        /// <summary>
        /// Encode string in base64 format.
        /// </summary>
        public static string Base64Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
