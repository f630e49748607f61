/*
 * Polls a repository folder's content listing on a background task until an entry matching the
 * given name appears, then returns it as an Asset. The loop and the awaiting caller meet through a
 * TaskCompletionSource, which receives the Asset, or null when polling ends without a match or
 * after a failed request. Exceptions reaching the outer handlers are logged and give null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Utility;
using NLog;
using RestSharp;
using RestSharp.Extensions;
using Timer = System.Timers.Timer;


namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
	internal sealed partial class BentleyWSGClient
	{
		public async Task<Asset>
			FindAssetAsync(string assetName, string parentFolderId, string repositoryId, SslOptions sslOptions, CancellationToken cancellationToken)
		{
			try
			{
				var cts = new TaskCompletionSource<Asset>();
				var cancellationTokenSource = new CancellationTokenSource();

				ScheduledCancellationOrTimeout(cancellationToken, cancellationTokenSource, TimeSpanResultTimeout);

				Task.Factory.StartNew(() =>
				{
					// A null parent id becomes the literal segment "null", not the empty segment
					// interpolation would produce.
					var destFolder = parentFolderId == null ? "null" : parentFolderId;
					var request = restClient.NewRequest($"{RepositoriesEndPoint}/{repositoryId}/{FolderEndPoint}/{destFolder}/{ContentEndPoint}", Method.GET,
						$"$filter=.Name+like+'{assetName}'");
					IRestResponse<BentleyWSGObjectResult> objectResult;

					// Only cancellationTokenSource is checked here; it is handed to
					// ScheduledCancellationOrTimeout with the caller's token and
					// TimeSpanResultTimeout.
					while (!cancellationTokenSource.IsCancellationRequested)
					{
						objectResult = SendRequest<BentleyWSGObjectResult>(request);
						if (!objectResult.IsSuccessful)
						{
							NotifyError(typeof(BentleyWSGClient), destFolder, objectResult);
							// A failed request stops polling and the result is null.
							break;
						}

						var instances = objectResult.Data.Instances;

						// No match yet: wait TimeSpanForRetryResultTimeout and resend the same
						// request.
						if (instances.IsEmpty())
						{
							Thread.Sleep(TimeSpanForRetryResultTimeout);
							continue;
						}

						// The like filter may match several entries; only the first is used.
						var instance = instances[0];
						var asset = new Asset(
							typeof(BentleyWSGClient),
							repositoryId,
							instance.InstanceId,
							instance.SchemaName,
							instance.Properties["name"],
							AssetKind.File,
							instance.Properties
						);

						cts.SetResult(asset);
						break;
					}
					// After SetResult this TrySetResult does nothing, so null is set only on the
					// break-on-error path or when cancellation ends the loop.
					cts.TrySetResult(null);
				});
				return await cts.Task;
			}
			catch (OperationCanceledException ex)
			{
				Logger.Warn(ex.Message);
			}
			catch (ArgumentException ex)
			{
				Logger.Warn($"Invalid parent folder {parentFolderId}", ex);
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
			return null;
		}
	}
}
