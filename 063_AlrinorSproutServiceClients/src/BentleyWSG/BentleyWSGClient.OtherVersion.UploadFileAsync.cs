/*
 * Uploads a local file as a new Document instance in a repository with one multipart POST, then
 * builds an Asset from the instance the server reports as changed. The first part is JSON with
 * class, schema, file name and parent folder; the second is the file's raw bytes. Authorization is
 * a bearer SAML token or a basic header depending on useFederatedIdentity. A non-success status or
 * any exception is logged and yields null. SendRequest wraps restClient.PerformRequest for the
 * polling requests in FindAssetAsync.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Utility;
using Newtonsoft.Json;
using NLog;
using RestSharp;

namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
	internal sealed partial class BentleyWSGClient : IBentleyWSGClient
	{
		public async Task<Asset> UploadFileAsync(string fileName, string parentFolderId, string sourceFilePath, string repositoryId,
			CancellationToken cancellationToken)
		{
			try
			{
				dynamic propertiesDynamic = new ExpandoObject();
				// GetFileName drops directories, so "dir/a.txt" is stored as "a.txt", while the
				// byte part's header below uses fileName unchanged.
				propertiesDynamic.name = Path.GetFileName(fileName);
				propertiesDynamic.parentFolderId = parentFolderId;

				var propertiesObject = new
				{
					instance = new
					{
						className = "Document",
						schemaName = DataSourceMediaType,
						properties = (object)propertiesDynamic
					}
				};

				using (var httpClient = new HttpClient())
				{
					// The boundary is 27 dashes followed by 32 hex digits from the "N" format, so
					// each request gets a distinct one.
					var boundary = "---------------------------" + Guid.NewGuid().ToString("N");
					var multipartContent = new MultipartContent("form-data", boundary);

					httpClient.DefaultRequestHeaders.Authorization =
						this.useFederatedIdentity ?
							new AuthenticationHeaderValue("Bearer", this.samlAuthTokenHeader) :
							new AuthenticationHeaderValue("Basic", this.basicAuthHeader);

					var properties = new StringContent(JsonConvert.SerializeObject(propertiesObject), null, "application/json");

					multipartContent.Add(properties);
					properties.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json; charset=utf-8");

					// The whole file is read into memory; a missing or unreadable file throws and
					// ends in the catch below with null.
					var byteArrayContent = new ByteArrayContent(File.ReadAllBytes(sourceFilePath));
					byteArrayContent.Headers.Add("Content-Type", $"application/octet-stream; charset=utf-8; name=\"{fileName}\"");

					multipartContent.Add(byteArrayContent);

					var response = await httpClient.PostAsync($"{restClient.BaseUrl}{RepositoriesEndPoint}/{repositoryId}/{DataSourceMediaType}/{DocumentEndPoint}",
						multipartContent, cancellationToken);

					if (!response.IsSuccessStatusCode)
					{
						Logger.Warn($"Unable to send asset {sourceFilePath}. StatusCode {response.StatusCode}");
						return null;
					}

					var responseContent = await response.Content.ReadAsStringAsync();
					// The response nests the created instance under
					// ChangedInstance.InstanceAfterChange; a body without that shape throws and
					// also yields null.
					var changedInstance = JsonConvert.DeserializeObject<BentleyWSGObjectChangeResult>(responseContent);
					var instance = changedInstance.ChangedInstance.InstanceAfterChange;

					return new Asset(
						typeof(BentleyWSGClient),
						repositoryId,
						instance.InstanceId,
						instance.Properties["name"].ToString(),
						AssetKind.File,
						instance.Properties
					);
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
				return null;
			}
		}

		#region Privates / Inner classes

		/// <summary>
		/// T needs a parameterless constructor so the response body can be deserialized into it.
		/// </summary>
		private IRestResponse<T> SendRequest<T>(RestRequest request) where T : new()
			=> restClient.PerformRequest<T>(request);

		#endregion

	}
}
