/*
 * Declares what every API client exposes: a settable configuration, its base path, and a
 * replaceable exception factory.
 */
using System;

namespace Components.CodeBeamer.OpenApi.Client
{
    /// <summary>
    /// Builds an exception from the calling method's name and the REST response it received.
    /// </summary>
    public delegate Exception ExceptionFactory(string methodName, RestSharp.IRestResponse response);

    public interface IApiAccessor
    {
        Configuration Configuration { get; set; }

        String GetBasePath();

        ExceptionFactory ExceptionFactory { get; set; }
    }
}
