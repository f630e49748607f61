/*
 * Downloads a product update into a file in the temporary folder. A first request to the
 * update-detection service carries the entitlement, document, process architecture, version, hash,
 * UI language and product hierarchy. The URI that finally answers it is the download location. Its
 * scheme must be supported, and one of its query parameters names the local file. The file is then
 * fetched from that URI with progress and cancellation, and a partial file is deleted on
 * cancellation.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Update
{
	public sealed class DMSProductUpdateLoader : IProductUpdateLoading
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Contains does an exact, case-sensitive match against the response URI's scheme.
		/// </summary>
		private static readonly string[] SupportedSchemas = new string[] { GetString(10756) };

		public async Task<string> LoadUpdateAsync(IProductUpdateInfo productUpdateInfo)
		{
			// Uses a progress reporter that ignores every value and a token that is never
			// cancelled.
			return await LoadUpdateAsync(productUpdateInfo, new Progress<int>(x => { }), CancellationToken.None);
		}

		public async Task<string> LoadUpdateAsync(IProductUpdateInfo productUpdateInfo, IProgress<int> progress, CancellationToken cancellationToken)
		{
			if (productUpdateInfo == null)
			{
				throw new ArgumentNullException(GetString(11306));
			}
			// Only ResponseUri of this response is read; the response is disposed once the
			// download ends.
			using (WebResponse downloadResponse = await GetDownloadUri(productUpdateInfo.EntitlementId, productUpdateInfo.DocId, productUpdateInfo.LatestVersion))
			{
				if (!SupportedSchemas.Contains(downloadResponse.ResponseUri.Scheme))
				{
					throw new ArgumentException(GetString(10316) + downloadResponse.ResponseUri.Scheme + GetString(10344) + string.Join(GetString(8932), SupportedSchemas));
				}
				WebRequest request = WebRequest.Create(downloadResponse.ResponseUri);
				NameValueCollection query = HttpUtility.ParseQueryString(downloadResponse.ResponseUri.Query);
				// The name comes from the remote query string, so GetTempFilePath checks it before
				// File.Create uses it.
				productUpdateInfo.ReleaseNotesTempFile = GetTempFilePath(query[GetString(176442)]);
				using (WebResponse webResponse = await request.GetResponseAsync())
				using (Stream responseStream = webResponse.GetResponseStream())
				using (FileStream fileStream = File.Create(productUpdateInfo.ReleaseNotesTempFile))
				{
					try
					{
						// The response's content length is passed as the expected total for
						// progress reporting.
						await responseStream.CopyToAsync(fileStream, (int)webResponse.ContentLength, cancellationToken, progress);
					}
					catch (OperationCanceledException)
					{
						// The stream is closed first because an open handle would keep File.Delete
						// from removing the file; rethrowing lets the caller still see the
						// cancellation.
						fileStream.Close();
						File.Delete(productUpdateInfo.ReleaseNotesTempFile);
						throw;
					}
					return productUpdateInfo.ReleaseNotesTempFile;
				}
			}
		}

		private async Task<WebResponse> GetDownloadUri(string entitlementId, string docId, Version latestAvailableVersion)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>
			{
				{ GetString(176044), entitlementId },
				{ GetString(176458), docId },
				{ GetString(176050), Environment.Is64BitProcess ? GetString(176072) : GetString(176056) },
				{ GetString(176094), (latestAvailableVersion.Build < 0 ? new Version(latestAvailableVersion.Major, latestAvailableVersion.Minor, 0) : latestAvailableVersion).ToString(3) },
				{ GetString(176100), DMSProductUpdateDetector.CalcHash(entitlementId) },
				{ GetString(176106), CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant() },
				{ GetString(176112), Product.ProductHierarchy }
			};
			Uri uri = Product.DMSProductUpdateDetectionUri.Extend(GetString(176464), parameters);
			WebRequest request = WebRequest.Create(uri);
			WebResponse response = await request.GetResponseAsync();
			Logger.Info(string.Format(GetString(176134), request.RequestUri.GetLeftPart(UriPartial.Path)));
			if (response == null)
			{
				throw new NullReferenceException(GetString(176204));
			}
			return response;
		}

		private static string GetTempFilePath(string fileName)
		{
			string tempPath = Path.GetFullPath(Path.GetTempPath());
			string fullPath = Path.GetFullPath(Path.Combine(tempPath, fileName));
			// GetFullPath resolves ".." first, so "..\x.txt" lands outside temp and is rejected.
			// An absolute name survives Combine and passes only if it lies under temp. An empty
			// name yields temp itself and fails the length check.
			if (fullPath.Length <= tempPath.Length || !fullPath.StartsWith(tempPath, StringComparison.OrdinalIgnoreCase))
			{
				throw new ArgumentException("The release notes file name must refer to a file in the temporary folder.");
			}
			return fullPath;
		}

		private static string GetString(int id)
		{
			return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
		}
	}
}
