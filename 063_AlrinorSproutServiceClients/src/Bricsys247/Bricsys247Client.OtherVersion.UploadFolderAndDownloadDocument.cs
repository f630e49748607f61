/*
 * Uploads a local folder to a remote folder asset, downloads the latest content of a document to a
 * local file, and searches folder contents by name. The upload and download methods return quietly
 * on invalid input instead of throwing. The public download gets its bytes from a private
 * overload, which captures the raw response before deserialization, and then writes them to disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Localization;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Telemetry.Contracts;
using RestSharp;
using Alrinor.Sprout.Clients.Extensions;

namespace Alrinor.Sprout.Service.Clients.Bricsys247
{
	internal sealed partial class Bricsys247Client : IBricsys247Client
	{
		public async Task UploadFolderAsync(string path, Asset asset, CancellationToken cancellationToken)
		{
			if (string.IsNullOrEmpty(path))
				return;

			if (!Directory.Exists(path))
				return;

			if (null == asset || asset.ItemType != ItemType.Folder)
				return;

			if (string.IsNullOrEmpty(asset.Id))
				return;

			var sw = ServiceTelemetryTracker.StartNew(Eng.BricsysUploadFolderAction,
				Eng.BricsysUploadFolderDescription);

			var httpClient = this;
			var di = new DirectoryInfo(path);

			// A folder with at most one file and no subdirectories is uploaded file by file into
			// the asset. With two files, UploadFolder is called instead. An empty folder uploads
			// nothing, but telemetry is still posted.
			if (di.EnumerateFiles().Count() > 1 || di.EnumerateDirectories().Any())
				await httpClient.UploadFolder(di, asset.Id, cancellationToken);
			else
			{
				foreach (var fileInfo in di.EnumerateFiles())
					await httpClient.UploadItem(fileInfo.FullName, asset.Id, true, cancellationToken);
			}

			// This is reached only if the upload calls did not throw.
			sw.StopAndPost(true);
		}

		public async Task DownloadDocument(string documentId, string fileName, Func<string, bool> overwriteExistingFile)
		{
			if (string.IsNullOrEmpty(documentId))
				return;

			if (string.IsNullOrEmpty(fileName))
				return;

			// Exceptions from creating the directory, running the request or writing the file are
			// swallowed, and the method just returns.
			try
			{
				var directoryName = Path.GetDirectoryName(fileName);

				if (string.IsNullOrEmpty(directoryName))
					return;

				if (!Directory.Exists(directoryName))
					Directory.CreateDirectory(directoryName);

				// An existing file is kept only when a callback is supplied and returns false.
				// With a null callback, the file is overwritten.
				if (File.Exists(fileName) && overwriteExistingFile != null && !overwriteExistingFile(fileName))
					return;

				var contentResult = await DownloadDocument(documentId);

				if (contentResult == null || contentResult.HasErrors)
					return;

				File.WriteAllBytes(Path.Combine(new[] { fileName }), contentResult.Result);
			}
			catch (Exception)
			{
			}
		}

		private async Task<ServiceResult<byte[]>> DownloadDocument(string documentId)
		{
			var cts = new TaskCompletionSource<ServiceResult<byte[]>>();
			var request = CreateRequest($"documents/{documentId}/contents?version=@latest&download=true");
			request.AddHeader("Content-Type", "application/octet-stream");

			// The result is decided here from the raw response: a non-OK status gives an error
			// result, and OK gives the raw bytes. The method returns this completion source's task
			// rather than the value of ExecuteAsync.
			request.OnBeforeDeserialization = r =>
			{
				if (r.StatusCode != HttpStatusCode.OK)
					cts.SetResult(new ServiceResult<byte[]>(null, true, Eng.BricsysDownloadFileError));
				else
					cts.SetResult(new ServiceResult<byte[]>(r.RawBytes));
			};

			var task = await ExecuteAsync(request);

			return await cts.Task;
		}

		public async Task<List<Asset>> GetPersonalDocumentsAsync(string folderId, string documentName,
			CancellationToken cancellationToken)
		{
			IRestRequest request;

			// A blank folderId searches the personal folder. The name is wrapped in wildcards, so
			// "plan" becomes "*plan*" before it is escaped.
			if (string.IsNullOrWhiteSpace(folderId))
				request = CreateRequest($"folders/@personal/contents?filter[name]={Uri.EscapeDataString($"*{documentName}*")}");
			else
				request = CreateRequest(
					$"folders/{folderId}/contents/?filter[name]={Uri.EscapeDataString($"*{documentName}*")}");

			var executeAsync = await ExecuteAsync(request, cancellationToken);

			// A failed request returns null, not an empty list.
			if (executeAsync.StatusCode != HttpStatusCode.OK)
				return null;

			var assetsResult = ProcessResult<List<Asset>>(executeAsync, executeAsync.Content, "data");

			foreach (var resultResult in assetsResult.Result)
			{
				// For example, LocalPath "C:\Docs" and Name "a.dwg" become "C:\Docs\a.dwg".
				if (!string.IsNullOrWhiteSpace(resultResult.LocalPath))
					resultResult.LocalPath = Path.Combine(resultResult.LocalPath, resultResult.Name);
			}

			return assetsResult.Result;
		}
	}
}
