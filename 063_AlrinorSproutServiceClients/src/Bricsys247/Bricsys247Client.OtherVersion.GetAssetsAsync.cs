/*
 * Fetches assets with one GET request built from the caller's query parameters, then keeps folder
 * items only when their folder type is Project or Shared and keeps every non-folder item. Returns
 * null instead of a list when the status is not OK or any outer step throws.
 */
namespace Alrinor.Sprout.Service.Clients.Bricsys247
{
  using Alrinor.Sprout.Service.Contracts.Bricsys247;
  using RestSharp;
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Net;
  using System.Threading;
  using System.Threading.Tasks;

#pragma warning disable SA1623

  /// <summary>
  ///   The 247 API
  /// </summary>
  internal sealed partial class Bricsys247Client : IBricsys247Client
  {
    /// <summary>
    /// Returns the assets found for the given query parameters
    /// </summary>
    /// <param name="parameters">The query parameters added to the request.</param>
    /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
    private async Task<List<Asset>> GetAssetsAsync(IEnumerable<Parameter> parameters,
                                                   CancellationToken cancellationToken)
    {
      try
      {
        var request = new RestRequest(new Uri("<resource>", UriKind.Relative), Method.GET);
        foreach (var parameter in parameters)
        {
          request.AddParameter(parameter);
        }

        var response = await this.restClient.ExecuteGetTaskAsync(request, cancellationToken);
        // A non-OK status gives null, not an empty list, so callers can tell a failed request from
        // one with no items.
        if (response.StatusCode != HttpStatusCode.OK)
        {
          return null;
        }

        var assets = new List<Asset>();
        dynamic result = this.deserializer.Deserialize<dynamic>(response);
        foreach (dynamic item in result["<items>"])
        {
          // If parsing or building one item throws, only that item is logged and skipped; the loop
          // goes on with the rest.
          try
          {
            ItemType itemType = this.ParseItemType(item["<type>"].ToString(CultureInfo.InvariantCulture));
            if (itemType == ItemType.Folder)
            {
              var folderType = this.ParseFolderType(item["<folder-type>"].ToString(CultureInfo.InvariantCulture));
              if (folderType == FolderType.Project || folderType == FolderType.Shared)
              {
                assets.Add(this.CreateAsset(item, itemType));
              }
            }
            else
            {
              assets.Add(this.CreateAsset(item, itemType));
            }
          }
          catch (Exception ex)
          {
            Logger.Debug(ex);
            Logger.Warn("<item-skipped>", item);
          }
        }

        return assets;
      }
      catch (Exception ex)
      {
        // An exception from the request, deserialization or item enumeration is logged at debug
        // level, and the method then returns null.
        Logger.Debug(ex);
      }

      return null;
    }
  }
}
