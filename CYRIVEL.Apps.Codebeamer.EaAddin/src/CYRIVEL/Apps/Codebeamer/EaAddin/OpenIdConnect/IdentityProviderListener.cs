/*
 * Runs a short-lived local HTTP listener that waits for one browser redirect, reads two query
 * values into Code and State, and answers with an HTML page. Run starts the listener and blocks
 * until ListenLoop has handled one request. A background timer calls Shutdown after the timeout,
 * and Shutdown sends a request to a special stop path so the pending wait returns without a
 * result.
 */
namespace CYRIVEL.Apps.Codebeamer.EaAddin.OpenIdConnect;

using System;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using App.Resources;
using AppLocations;
using NLog;

public class IdentityProviderListener
{
    private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
    private HttpListener _listener;
    private readonly string _url;
    
    public string Code { get; private set; }
    public string State { get; private set; }

    public bool Listening { get; private set; }

    /// <summary>
    /// Default reply page, replaced only when the constructor finds the custom file.
    /// </summary>
    private readonly string _pageData = AddinStrings.ListenerSuccessResponse;
    
    public IdentityProviderListener(int port, string customResponsePage = "")
    {
        _url = string.Format(StringTable.CachedString350(), port);
        if (!string.IsNullOrWhiteSpace(customResponsePage))
        {
            _logger.Info(StringTable.CachedString351() + customResponsePage);
            // A missing file is logged and the default page kept; _url is already set, so the
            // listener still works.
            if (!System.IO.File.Exists(customResponsePage))
            {
                _logger.Warn(customResponsePage + StringTable.CachedString352());
                return;
            }
            _pageData = System.IO.File.ReadAllText(customResponsePage);
            
        }
    }
    
    
    
    /// <summary>
    /// Handles exactly one request and then clears Listening; a second redirect is not served
    /// unless Run is called again.
    /// </summary>
    private async Task ListenLoop()
    {
        Listening = true;
        HttpListenerResponse response = null;
        var context = await _listener.GetContextAsync();
        var request = context.Request;
        response = context.Response;

        // Matches the request Shutdown sends to the stop path, which only ends the wait and leaves
        // Code and State unchanged.
        if (request.HttpMethod == StringTable.GetCachedString710() && request.Url.AbsolutePath == StringTable.CachedString362())
        {
            _logger.Debug(StringTable.GetCachedString711());
        }
        else
        {
            // get parameter code from url
            NameValueCollection queryString = HttpUtility.ParseQueryString(request.Url.Query);

            // The properties take the raw lookup result, so an absent parameter leaves Code or
            // State null even though GetCode and GetState only assign non-blank values.
            Code = GetCode(queryString);
            State = GetState(queryString);

            byte[] buffer = Encoding.UTF8.GetBytes(_pageData);

            response.ContentType = StringTable.GetCachedString712();
            response.ContentEncoding = System.Text.Encoding.UTF8;
            response.ContentLength64 = buffer.Length;
            
            _logger.Debug(StringTable.GetCachedString713());
            await response.OutputStream.WriteAsync(buffer, 0, buffer.Length);
            response.Close();
        }

        _logger.Debug(StringTable.CachedString361());
        Listening = false;
    }

    private string GetState(NameValueCollection queryString)
    {
        var state = queryString[StringTable.CachedString353()];
        if (!string.IsNullOrWhiteSpace(state))
        {
            State = state;
            _logger.Debug(StringTable.CachedString354() + state + StringTable.CachedString355());
        }
        else
        {
            _logger.Debug(StringTable.CachedString356());
        }
        return state;
    }

    private string GetCode(NameValueCollection queryString)
    {
        // get parameter code from url
        var code = queryString[StringTable.CachedString357()];
        if (!string.IsNullOrWhiteSpace(code))
        {
            Code = code;
            // The value is masked in the log; only the state is logged in clear.
            _logger.Debug(StringTable.CachedString358() + "***" + StringTable.CachedString355());
        }
        else
        {
            _logger.Debug(StringTable.CachedString359());
        }
        return code;
    }

    public void Run(int timeout = 30)
    {
        _logger.Debug(String.Format(StringTable.CachedString360(), timeout));
        _listener = new HttpListener();
        _listener.Prefixes.Add(_url);
        _listener.Start();
        var listenerTask = ListenLoop();
        
        // kill listener if signinWindow timesout
        Task.Run(async () =>
        {
            // The timeout is in seconds, so the default of 30 waits 30000 ms before forcing
            // shutdown.
            await Task.Delay(1000 * timeout);
            _logger.Debug(String.Format(StringTable.GetCachedString811(), timeout));
            Shutdown();
        });
    
        // Blocks the calling thread until a real redirect or the stop request arrives.
        listenerTask.GetAwaiter().GetResult();
        _listener.Close();
    }

    public void Shutdown()
    {
        _logger.Debug(StringTable.CachedString361());
        var stopListenUrl = _url + StringTable.CachedString362();
        var client = new HttpClient();
        // The request is not awaited; its only purpose is to make the listener's pending
        // GetContextAsync return.
        var response = client.GetAsync(stopListenUrl);
    }
        
}
