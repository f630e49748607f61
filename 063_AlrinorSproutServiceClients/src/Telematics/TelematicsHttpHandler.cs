/*
 * Logs each outgoing request and its body at debug level, passes it down the handler chain, then
 * logs the response and its body the same way. Any non-success status is logged as an error and
 * raised as a TelematicsException. Successful responses go back to the caller unchanged.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts.Telematics;
using NLog;

namespace Alrinor.Sprout.Service.Clients.Telematics
{
  internal sealed class TelematicsHttpHandler : DelegatingHandler
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    public TelematicsHttpHandler(HttpMessageHandler innerHandler) : base(innerHandler)
    {
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
      // Bodies are read as strings only when debug logging is enabled, so requests are not read
      // for logging otherwise.
      if (Logger.IsDebugEnabled)
      {
        Logger.Debug(request.ToString());

        if (request.Content != null)
        {
          string content = await request.Content.ReadAsStringAsync();
          Logger.Debug(content);
        }
      }

      var response = await base.SendAsync(request, cancellationToken);
      
      if (Logger.IsDebugEnabled)
      {
        Logger.Debug(response.ToString());

        if (response.Content != null)
        {
          string content = await response.Content.ReadAsStringAsync();
          Logger.Debug(content);
        }
      }

      // This check runs after the debug logging, so a failing response is logged in full before
      // the exception is thrown.
      await ThrowIfWrongResponse(response);

      return response;
    }

    /// <summary>
    /// The parameter is typed as object and cast back, so only an HttpResponseMessage may be
    /// passed.
    /// </summary>
    private static async Task ThrowIfWrongResponse(object response)
    {
      var httpResponseMessage = (HttpResponseMessage) response;
      
      if (httpResponseMessage.IsSuccessStatusCode) return;
      
      if (httpResponseMessage.Content != null)
      {
        string content = await httpResponseMessage.Content.ReadAsStringAsync();

        Logger.Error($"Received response with status code ({httpResponseMessage.StatusCode}).{System.Environment.NewLine}{content}");
      }
      else
      {
        Logger.Error($"Received response with status code ({httpResponseMessage.StatusCode}){System.Environment.NewLine}");
      }

      throw new TelematicsException(httpResponseMessage.StatusCode);
    }
  }
}
