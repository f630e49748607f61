/*
 * Wraps a localization web API as a repository of data bundles and data items, with blocking
 * methods that run their async versions on the thread pool and wait for the result. Every request
 * first gets a bearer token from Authenticate, which caches it in authenticationToken until a
 * failed fetch clears it. Each call then rewrites the shared HttpClient's default Accept and
 * Authorization headers, so those headers belong to whichever call set them last. Uploads compress
 * a file or folder to a .7z archive next to it, post the item's metadata, then post the archive as
 * multipart form data, and delete the item again if that last post fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Localization.Contracts;
using Alrinor.Sprout.Service.Localization.Contracts.Models;
using Alrinor.Sprout.Utility;
using Newtonsoft.Json;
using NLog;
using System.IO;
using SevenZip;
using System.Web;

namespace Alrinor.Sprout.Service.Clients.Localization
{
	public partial class LocalizationRepository : ILocalizationDataRepository
	{
		public enum Role
		{
			Admin,
			User
		}

		/// <summary>
		/// Built-in login per role. It holds only a User entry, so an Admin repository must be
		/// given its own credentials, or Authenticate's lookup throws KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<Role, NetworkCredential> Credentials = new Dictionary<Role, NetworkCredential>
			{
				{Role.User, new NetworkCredential(@"sprout", @"<PASSWORD_PLACEHOLDER>")}
			};

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Optional per-instance login; when set, it takes precedence over the static table for
		/// every role.
		/// </summary>
		private readonly NetworkCredential credentials;
		private readonly HttpClient httpClient;
		private readonly Role role;
		/// <summary>
		/// Cached bearer token. Null or empty means the next Authenticate call posts the
		/// credentials again.
		/// </summary>
		private string authenticationToken;

		/// <summary>
		/// Sets BaseAddress on the supplied client, so the same client cannot also serve a
		/// different base address, and every route below resolves relative to this URI.
		/// </summary>
		public LocalizationRepository(Uri apiBaseUri, HttpClient httpClient, Role role = Role.User)
		{
			if (apiBaseUri == null)
			{
				throw new ArgumentNullException(nameof(apiBaseUri));
			}

			this.httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
			this.role = role;
			this.httpClient.BaseAddress = apiBaseUri;
		}

		/// <summary>
		/// A null credentials argument behaves like the shorter constructor and falls back to the
		/// static table.
		/// </summary>
		public LocalizationRepository(Uri apiBaseUri, HttpClient httpClient, Role role, NetworkCredential credentials)
			: this(apiBaseUri, httpClient, role)
		{
			this.credentials = credentials;
		}

		public bool IsVersionSupported(string version)
		{
			if (version == null)
			{
				throw new ArgumentNullException(nameof(version));
			}

			// Blocks the caller until the async call ends. Faults surface wrapped in an
			// AggregateException from Result.
			return Task.Run(() => IsVersionSupportedAsync(version, CancellationToken.None)).Result;
		}

		public async Task<bool> IsVersionSupportedAsync(string version, CancellationToken cancellationToken)
		{
			if (version == null)
			{
				throw new ArgumentNullException(nameof(version));
			}

			var accessToken = await this.Authenticate(cancellationToken);
			this.httpClient.DefaultRequestHeaders.Accept.Clear();
			this.httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(Constants.JsonContentType));
			this.httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(Constants.AuthenticationScheme, accessToken);

			// The version is URL-encoded before being formatted into the route, so characters such
			// as '/' or '+' cannot alter the path.
			var requestUri = new Uri(
				string.Format(
					LocalizationApiUri.VersionSupportedRoute,
					HttpUtility.UrlEncode(version)),
				UriKind.Relative);
			// Posts with no body; the answer is carried only by the status code, and any non-2xx
			// status, including an authorization failure, reads as unsupported.
			var response = await this.httpClient.PostAsync(requestUri, null, cancellationToken);
			var success = response.IsSuccessStatusCode;

			return success;
		}


		public DataBundle AddBundle(int? parentId, DataBundle bundle)
		{
			var task = Task.Run(() => this.AddBundleAsync(parentId, bundle, CancellationToken.None));

			var result = task.Result;

			return result;
		}

		public async Task<DataBundle> AddBundleAsync(int? parentId, DataBundle bundle, CancellationToken cancellationToken)
		{
			if (bundle == null)
			{
				throw new ArgumentNullException(nameof(bundle));
			}

			var accessToken = await this.Authenticate(cancellationToken);
			this.httpClient.DefaultRequestHeaders.Accept.Clear();
			this.httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(Constants.JsonContentType));
			this.httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(Constants.AuthenticationScheme, accessToken);

			// With a parent id the bundle is posted under that parent's child route; without one
			// it is created at the root.
			var requestUri = parentId.HasValue
				? new Uri(string.Format(LocalizationApiUri.ChildBundlesRoute, parentId), UriKind.Relative)
				: new Uri(LocalizationApiUri.RootBundlesRoute, UriKind.Relative);
			var content = new StringContent(JsonConvert.SerializeObject(bundle), System.Text.Encoding.UTF8, Constants.JsonContentType);
			var instance = ServiceTelemetryTracker.StartNew(
				"Alrinor.Sprout.Service.Localization.Repository",
				"AddBundle");
			var response = await httpClient.PostAsync(requestUri, content, cancellationToken);
			instance.StopAndPost(response.IsSuccessStatusCode);

			if (response.IsSuccessStatusCode)
			{
				var result = JsonConvert.DeserializeObject<DataBundle>(
					await response.Content.ReadAsStringAsync());

				return result;
			}
			// Any unsuccessful status yields null rather than an exception, so callers must check
			// the result.
			return null;
		}

		public bool DeleteBundle(int bundleId)
		{
			var task = Task.Run(() => DeleteBundleAsync(bundleId, CancellationToken.None));

			var result = task.Result;

			return result;
		}
		/// <summary>
		/// Success is judged purely by the status code; the response body is not read.
		/// </summary>
		public async Task<bool> DeleteBundleAsync(int bundleId, CancellationToken cancellationToken)
		{
			var accessToken = await this.Authenticate(cancellationToken);
			this.httpClient.DefaultRequestHeaders.Accept.Clear();
			this.httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(Constants.JsonContentType));
			this.httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(Constants.AuthenticationScheme, accessToken);

			var requestUri = new Uri(string.Format(LocalizationApiUri.BundleRoute, bundleId), UriKind.Relative);
			var instance = ServiceTelemetryTracker.StartNew(
				"Alrinor.Sprout.Service.Localization.Repository",
				"DeleteBundle");
			var response = await httpClient.DeleteAsync(requestUri, cancellationToken);
			instance.StopAndPost(response.IsSuccessStatusCode);

			return response.IsSuccessStatusCode;
		}
		public bool DeleteData(int itemId)
		{
			var task = Task.Run(() => DeleteDataAsync(itemId, CancellationToken.None));

			var result = task.Result;
            
			return result;
		}
		public async Task<bool> DeleteDataAsync(int itemId, CancellationToken cancellationToken)
		{
			var accessToken = await this.Authenticate(cancellationToken);
			this.httpClient.DefaultRequestHeaders.Accept.Clear();
			this.httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(Constants.JsonContentType));
			this.httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(Constants.AuthenticationScheme, accessToken);

			var requestUri = new Uri(string.Format(LocalizationApiUri.ItemRoute, itemId), UriKind.Relative);
			var instance = ServiceTelemetryTracker.StartNew(
				"Alrinor.Sprout.Service.Localization.Repository",
				"DeleteData");
			var response = await httpClient.DeleteAsync(requestUri, cancellationToken);
			instance.StopAndPost(response.IsSuccessStatusCode);

			return response.IsSuccessStatusCode;
		}
		public IEnumerable<DataBundle> GetBundles(int? parentId = null, bool flatten = false)
		{
			var task = Task.Run(() => GetBundlesAsync(parentId, flatten, CancellationToken.None));

			var result = task.Result;

			return result;
		}

		/// <summary>
		/// Returns an empty list, never null, when authentication or the request fails, so an empty
		/// result can also mean an error.
		/// </summary>
		public async Task<IEnumerable<DataBundle>> GetBundlesAsync(int? parentId, bool flatten, CancellationToken cancellationToken)
		{
			var accessToken = await this.Authenticate(cancellationToken);

			if (string.IsNullOrEmpty(accessToken))
			{
				return new List<DataBundle>();
			}

			this.httpClient.DefaultRequestHeaders.Accept.Clear();
			this.httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(Constants.JsonContentType));
			this.httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(Constants.AuthenticationScheme, accessToken);

			// The bool is formatted with its .NET spelling, so parentId 5 and flatten true give
			// the child route for 5 followed by "?flatten=True".
			var requestUri = parentId.HasValue
				? new Uri(string.Format("{0}?flatten={1}", string.Format(LocalizationApiUri.ChildBundlesRoute, parentId), flatten), UriKind.Relative)
				: new Uri(string.Format("{0}?flatten={1}", LocalizationApiUri.RootBundlesRoute, flatten), UriKind.Relative);

			var instance = ServiceTelemetryTracker.StartNew(
				"Alrinor.Sprout.Service.Localization.Repository",
				"GetBundles");
			var response = await httpClient.GetAsync(requestUri, cancellationToken);
			instance.StopAndPost(response.IsSuccessStatusCode);

			if (response.IsSuccessStatusCode)
			{
				var result = JsonConvert.DeserializeObject<IEnumerable<DataBundle>>(
					await response.Content.ReadAsStringAsync());

				return result;
			}

			// Drops the cached token after any failed fetch, forcing a fresh login on the next
			// call in case the token had expired.
			this.authenticationToken = null;
			return new List<DataBundle>();
		}
		/// <summary>
		/// Looks an item up by name and type within a bundle. It returns null on a failed login, a
		/// failed request or an empty body.
		/// </summary>
		public async Task<DataItem> GetDataItemAsync(int bundleId, string itemName,string dataType, CancellationToken cancellationToken)
		{
			var accessToken = await this.Authenticate(cancellationToken);

			if (string.IsNullOrEmpty(accessToken))
			{
				return null;
			}

			this.httpClient.DefaultRequestHeaders.Accept.Clear();
			this.httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(Constants.JsonContentType));
			this.httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(Constants.AuthenticationScheme, accessToken);

			// Name and type are URL-encoded into the query string; a null name or type encodes as
			// an empty value.
			var requestUri = new Uri(string.Format(LocalizationApiUri.ItemRoute, bundleId) + "?itemName=" + HttpUtility.UrlEncode(itemName) + "&dataType=" + HttpUtility.UrlEncode(dataType), UriKind.Relative);
			var instance = ServiceTelemetryTracker.StartNew(
				"Alrinor.Sprout.Service.Localization.Repository",
				"GetDataItem");
			var response = await httpClient.GetAsync(requestUri, cancellationToken);
			instance.StopAndPost(response.IsSuccessStatusCode);

			if (response.IsSuccessStatusCode)
			{
				var content = await response.Content.ReadAsStringAsync();

				// A successful response with an empty body means no matching item and is returned
				// as null rather than deserialized.
				if (!string.IsNullOrEmpty(content))
				{
					var result = JsonConvert.DeserializeObject<DataItem>(content);
                    
					return result;
				}
				return null;
			}

			this.authenticationToken = null;
			return null;
		}

		/// <summary>
		/// Writes a 7z archive of a file or directory to outFile, overwriting any existing file.
		/// Both arguments are converted with ToString, so plain path strings are expected.
		/// </summary>
		private static void CompressFile(object inFile,object outFile)
		{
			var compressor = new SevenZipCompressor() { ArchiveFormat = OutArchiveFormat.SevenZip, CompressionMode = CompressionMode.Create };

			FileStream fsOut = new FileStream(outFile.ToString(), FileMode.Create, FileAccess.ReadWrite);
			// A directory is archived recursively with its root folder kept as the top entry;
			// anything else is archived as a single file.
			if (File.GetAttributes(inFile.ToString()).HasFlag(FileAttributes.Directory))
			{
				compressor.PreserveDirectoryRoot = true;
				compressor.DirectoryStructure = true;
				compressor.CompressDirectory(inFile.ToString(), fsOut, true);
			}
			else compressor.CompressFiles(fsOut, new string[] { inFile.ToString() });
			fsOut.Flush();
			fsOut.Close();
		}

		public bool UpdateBundle(DataBundle bundle)
		{
			var task = Task.Run(() => UpdateBundleAsync(bundle, CancellationToken.None));

			var result = task.Result;

			return result;
		}

		/// <summary>
		/// A null bundle returns false instead of throwing, unlike AddBundleAsync.
		/// </summary>
		public async Task<bool> UpdateBundleAsync(DataBundle bundle, CancellationToken cancellationToken)
		{
			if (bundle == null)
			{
				return false;
			}

			var accessToken = await this.Authenticate(cancellationToken);
			this.httpClient.DefaultRequestHeaders.Accept.Clear();
			this.httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(Constants.JsonContentType));
			this.httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(Constants.AuthenticationScheme, accessToken);

			// The target is taken from the bundle's own Id, and the whole bundle is sent as the
			// PUT body.
			var requestUri = new Uri(string.Format(LocalizationApiUri.BundleRoute,bundle.Id), UriKind.Relative);
			var content = new StringContent(JsonConvert.SerializeObject(bundle), System.Text.Encoding.UTF8, Constants.JsonContentType);
			var instance = ServiceTelemetryTracker.StartNew(
				"Alrinor.Sprout.Service.Localization.Repository",
				"UpdateBundle");
			var response = await httpClient.PutAsync(requestUri, content, cancellationToken);
			instance.StopAndPost(response.IsSuccessStatusCode);

			return response.IsSuccessStatusCode;
		}


		/// <summary>
		/// Uploads the data.
		/// </summary>
		/// <returns>The data.</returns>
		/// <param name="parentId">Parent identifier.</param>
		/// <param name="dataType">Data type.</param>
		/// <param name="name">Name.</param>
		/// <param name="filePath">File path.</param>
		/// <param name="relateditemIds">Relateditem identifiers.</param>
		/// <param name="content">Content.</param>
		public DataItem UploadData(int parentId,string dataType,string name,string filePath,List<int> relateditemIds , IEnumerable<DataItemContent> content)
		{
			var task = Task.Run(()=>UploadDataAsync(parentId,dataType,name,filePath,relateditemIds, content, CancellationToken.None));

			var result = task.Result;

			return result;
		}

		/// <summary>
		/// Throws ArgumentException for an empty path; null relateditemIds or content throw when
		/// they are enumerated below.
		/// </summary>
		public async Task<DataItem> UploadDataAsync(int parentId, string dataType, string name, string filePath, List<int> relateditemIds,IEnumerable<DataItemContent> content, CancellationToken cancellationToken)
		{
			// Turns off the 100-continue handshake for the whole process, not just this client, so
			// the body is sent without waiting for the server's interim reply.
			ServicePointManager.Expect100Continue = false;
			if (string.IsNullOrEmpty(filePath))
				throw new ArgumentException("file empty");

			// The archive sits beside the source with its extension swapped, so
			// "C:\data\strings.json" becomes "C:\data\strings.7z"; sources that differ only by
			// extension share the same archive path.
			var compressed = Path.Combine(Path.GetDirectoryName(filePath),
						   Path.GetFileNameWithoutExtension(filePath) + ".7z");
			// Compression must finish before the metadata is built, because FileSize reads the
			// archive's length.
			await Task.Run(() => CompressFile(filePath, compressed), cancellationToken);
			var accessToken = await this.Authenticate(cancellationToken);

			// FileName keeps the original name while FileSize is the compressed size, so the two
			// describe different files.
			var items = new DataItem
			{
				DataType = dataType,
				Name = name,
				Content = content.ToList(),
				FileName = Path.GetFileName(filePath),
				FileSize = new FileInfo(compressed).Length
			};

			// Related items are sent as stubs carrying only their Id.
			if (relateditemIds.Any())
			{
				items.RelatedItems.AddRange(relateditemIds.Select(id => new DataItem { Id = id }));
			}

			this.httpClient.DefaultRequestHeaders.Accept.Clear();
			this.httpClient.DefaultRequestHeaders.ExpectContinue = false;
			this.httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(Constants.JsonContentType));
			this.httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(Constants.AuthenticationScheme, accessToken);

			var requestUri = new Uri(string.Format(LocalizationApiUri.AddItemRoute, parentId), UriKind.Relative);

			var content2 = new StringContent(JsonConvert.SerializeObject(items), System.Text.Encoding.UTF8, Constants.JsonContentType);
			var instance = ServiceTelemetryTracker.StartNew(
				"Alrinor.Sprout.Service.Localization.Repository",
				"AddItem");
			var response = await httpClient.PostAsync(requestUri, content2, cancellationToken);
			instance.StopAndPost(response.IsSuccessStatusCode);

			var strData = await response.Content.ReadAsStringAsync();

			// The response body is read before the status check so the error log can include the
			// server's message.
			if (!response.IsSuccessStatusCode)
			{
				Logger.Error(string.Format("HttpStatusCode:{0} ReasonPhrase:{1}", response.StatusCode, strData));
				return null;
			}

			var result = JsonConvert.DeserializeObject<DataItem>(strData);

			// A success response that deserializes to null ends the upload before any file is
			// sent.
			if (result == null)
			{
				return null;
			}

			// Disposing the form disposes its StreamContent and so closes the archive stream
			// opened below.
			using (var form = new MultipartFormDataContent())
			{
				// The archive is posted under the form field "file" with the .7z file name.
				form.Add(new StreamContent(new FileStream(compressed, FileMode.Open)), "file", Path.GetFileName(compressed));

				response = await httpClient.PostAsync(
					new Uri(string.Format(LocalizationApiUri.UploadItemFileRoute, result.Id),
					UriKind.Relative),
					form,
					cancellationToken);

				var uploadData = await response.Content.ReadAsStringAsync();

				if (response.IsSuccessStatusCode)
				{
					return JsonConvert.DeserializeObject<DataItem>(uploadData);
				}

				Logger.Error(string.Format("Upload failed HttpStatusCode:{0}", response.StatusCode));
				Logger.Error(uploadData);
				// Rolls back the metadata record created above so a failed upload leaves no item
				// without a file. The delete's own result is ignored.
				await this.DeleteDataAsync(result.Id, cancellationToken);

				return null;
			}
		}

		/// <summary>
		/// Returns the cached token if present. Otherwise it posts the form-encoded credentials to
		/// the token URI and caches the returned access token. On failure it returns an empty
		/// string.
		/// </summary>
		private async Task<string> Authenticate(CancellationToken cancellationToken)
		{
			if (!string.IsNullOrEmpty(this.authenticationToken))
			{
				return this.authenticationToken;
			}

			// The instance credentials win; otherwise the role picks from the static table.
			var credentials = this.credentials ?? Credentials[this.role];
			var content = new FormUrlEncodedContent(new Dictionary<string, string>
				{
					{ Constants.GrantTypeHeaderName, credentials.UserName },
					{ Constants.ClientIdHeaderName, credentials.Password },
					{ Constants.ResourceOwnerHeaderName, Constants.ClientIdHeaderName }
				});

			// Only Accept is reset here; any Authorization header left by an earlier call remains
			// on the token request.
			this.httpClient.DefaultRequestHeaders.Accept.Clear();
			this.httpClient.DefaultRequestHeaders.Accept.Add(
				new MediaTypeWithQualityHeaderValue(Constants.JsonContentType));

			var response = await this.httpClient.PostAsync(
				LocalizationApiUri.AccessTokenUri,
				content,cancellationToken);

			if (response.IsSuccessStatusCode)
			{
				var json = await response.Content.ReadAsStringAsync();
				var authorization = JsonConvert.DeserializeObject<ServiceAuthorization>(json);
				// Only a successful response refreshes the cache; the token is reused by every
				// later call until a fetch clears it.
				this.authenticationToken = authorization.AccessToken;

				return this.authenticationToken;
			}

			// On a failed login the cache is cleared and an empty token is returned.
			// GetBundlesAsync and GetDataItemAsync stop on it, while the other callers still send
			// their request with an empty bearer value.
			this.authenticationToken = null;
			Logger.Error(string.Format(@"BaseAdress:{0} HttpStatus:{1}", this.httpClient.BaseAddress, response.StatusCode));

			return string.Empty;
		}
	}
}
