/*
 * Uploads a local directory's contents to an asset through the client. Valid input is sent either
 * file by file or as a whole folder, depending on the directory's shape. A telemetry tracker times
 * only the upload branch and posts its combined success.
 */
using System;
using System.Net.Http;
using System.Linq;
using System.Security;

using System.IO;

using System.Threading;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Utility;

using Alrinor.Sprout.Service.Extensions;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Telemetry;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;

namespace Alrinor.Sprout.Service.Clients.BentleyWSG {
  internal sealed partial class BentleyWSGClient : IBentleyWSGClient {
    async Task<ServiceResult<bool>> IBentleyWSGClient.UploadAsset(string path, Asset asset, CancellationToken cancellationToken) {
      ServiceTelemetryTracker tracker = null;
      ServiceResult<bool> retval;

      // Rejects an empty or missing path, a null asset, a folder asset, or an empty Id, without
      // starting telemetry.
      if (string.IsNullOrEmpty(path) || !Directory.Exists(path) || asset == null || asset.AssetKind == AssetKind.Folder || string.IsNullOrEmpty(asset.Id)) {
        retval = new ServiceResult<bool>(false, true, null);
      }
      else {
        var result = true;
        var folder = new DirectoryInfo(path);

        tracker = ServiceTelemetryTracker.StartNew(OperationId.BentleyWSG.UploadAsset, TraceSource.ApiClient);

        // With at most one file and no subdirectories, an empty directory makes no calls and still
        // reports true.
        if (folder.EnumerateFiles().Count() <= 1 && !folder.EnumerateDirectories().Any()) {
          foreach (var file in folder.EnumerateFiles()) {
            result &= await UploadFile(asset.RepositoryId, asset.Id, file.FullName, cancellationToken);
          }
        }
        else {
          // The asset Id is passed only for Model assets; other kinds pass null.
          result &= await UploadFolder(asset.RepositoryId, asset.AssetKind == AssetKind.Model ? asset.Id : null, folder, cancellationToken);
        }

        tracker.StopAndPost(result);

        // The second flag is always the inverse of the upload outcome.
        retval = new ServiceResult<bool>(result, !result, null);
      }

      return retval;
    }
  }
}
