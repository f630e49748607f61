using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Service.Clients.Properties;
using Alrinor.Sprout.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using RestSharp;
using RestSharp.Authenticators;
using RestSharp.Serialization.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
  internal sealed partial class BentleyWSGClient : IBentleyWSGClient
  {
    /// <summary>
    /// logger
    /// </summary>
    private static readonly Logger Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());

    /// <summary>
    /// restclient to access wsg api
    /// </summary>
    private readonly IRestClient restClient;

    /// <summary>
    /// Enpoint to query projects
    /// </summary>
    internal static readonly Uri ProjectsEndPoint = new Uri("Project", UriKind.Relative);

    /// <summary>
    /// Enpoint to query documents
    /// </summary>
    internal static readonly Uri DocumentEndPoint = new Uri("Document", UriKind.Relative);

    /// <summary>
    /// Schema prefix for every class path, as in "Repositories/{id}/PW_WSG.Project".
    /// </summary>
    internal const string DefaultSchema = "PW_WSG";

    /// <summary>
    /// Project class name
    /// </summary>
    internal const string ProjectClassName = "Project";

    /// <summary>
    /// Document class name
    /// </summary>
    internal const string DocumentClassName = "Document";

    /// <summary>
    /// Enpoint to query repositories
    /// </summary>
    internal static readonly Uri RepositoriesEndPoint = new Uri("Repositories", UriKind.Relative);

    /// <summary>
    /// The api endpoint.
    /// </summary>
    private string endPoint;

    /// <summary>
    /// Basic authenticator header.
    /// </summary>
    private string basicAuthHeader;

    /// <summary>
    /// SAML authenticator token header.
    /// </summary>
    private string samlAuthTokenHeader;

    /// <summary>
    /// Use federated identity
    /// </summary>
    private bool useFederatedIdentity;

    /// <summary>
    /// Determine whether the user is logged in or not.
    /// </summary>
    private bool isLoggedIn;

    /// <summary>
    /// deserializer to parse json response from service api's
    /// </summary>
    private readonly JsonDeserializer deserializer;

    /// <summary>
    /// Gets a value indicating whether the user is logged in or not.
    /// </summary>
    public bool IsLoggedIn
    {
      get { return this.isLoggedIn; }
      private set { this.isLoggedIn = value; }
    }

    /// <summary>
    /// Callback for the asynchronous downloads
    /// </summary>
    /// <param name="assets">The assets.</param>
    /// <param name="cancellationToken">The cancellationtoken.</param>
    /// <param name="overwriteExistingFile">Action to to determine overwrite of file or not</param>
    public async Task<ServiceResult<bool>> Download(IDictionary<Asset, string> assets, CancellationToken cancellationToken, Func<object, bool> overwriteExistingFile)
    {
        bool allDocumentsDownloaded = true;

        IAuthenticator authenticator;
        // In federated mode the token is requested before any document, and a failed request ends
        // the whole batch with a message.
        if (useFederatedIdentity)
        {
            var result = await this.GetConnectionClientAuthenticator(cancellationToken);
            if (!string.IsNullOrEmpty(result.Message))
            {
                if (result.Exception != null)
                {
                    Logger.Error(result.Exception);
                }

                return new ServiceResult<bool>(false, true, result.Message);
            }

            authenticator = result.Entity;
        }
        else
        {
            authenticator = new HttpBasicAuthenticator(string.Empty, this.basicAuthHeader);
        }

        // Documents are downloaded one by one, and success is judged by whether the target file
        // exists afterwards, so a file already there counts as downloaded.
        foreach (KeyValuePair<Asset, string> assetInfo in assets)
        {
           await this.Download(assetInfo.Key.Repository.Id, assetInfo.Key.Id, assetInfo.Value, overwriteExistingFile, cancellationToken);
            if (!File.Exists(assetInfo.Value))
            {
                allDocumentsDownloaded = false;
            }
        }

        // The method reports success even when some files are missing and only adds a message, so
        // callers must read both the entity and the message.
        if (!allDocumentsDownloaded)
        {
            return new ServiceResult<bool>(allDocumentsDownloaded, true, Resource.BentleyWSG_AssetViewMessageAtleastOneFileNotDownloaded);
        }

        return new ServiceResult<bool>(allDocumentsDownloaded, true, null);
    }

        /// <summary>
        /// Gets the documents from the endpoint.
        /// </summary>
        /// <param name="repositoryId">The repository id in endpoint.</param>
        /// <param name="projectId">The project id whose documents needs to be fetched.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// Sequence of asset objects.
        /// </returns>
        public async Task<ServiceResult<IEnumerable<Asset>>> GetDocuments(string repositoryId, string projectId, CancellationToken cancellationToken)
    {
      // Documents are matched on their Project id, sorted by name, with Content expanded; no $top
      // is set, so the page size is the server default.
      string endPointUrl = $"{RepositoriesEndPoint}/{repositoryId}/{DefaultSchema}.{DocumentClassName}?$filter=Project/$id+-eq+'{projectId}'&$select=Name&$orderby=Name&$expand=Content";
       return new ServiceResult<IEnumerable<Asset>>(await this.GetDocumentsPrivate(repositoryId, endPointUrl, cancellationToken), true, null);
    }

    /// <summary>
    /// Gets the projects from the endpoint.
    /// </summary>
    /// <param name="repositoryId">The repository id in endpoint.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>
    /// Awaitable sequence of assets
    /// </returns>
    public async Task<ServiceResult<IEnumerable<Asset>>> GetProjects(string repositoryId, CancellationToken cancellationToken) 
    {
        // Only projects that are not deleted are listed, and at most 250 are requested.
        string endPointUrl = $"{RepositoriesEndPoint}/{repositoryId}/{DefaultSchema}.{ProjectClassName}?$filter=IsDeleted%20-eq%20False&$top=250";
        return new ServiceResult<IEnumerable<Asset>>(await this.GetProjectsPrivate(repositoryId, endPointUrl, cancellationToken), true, null);
    }

    /// <summary>
    /// Gets the repositories from the endpoint.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>
    /// Awaitable sequence of assets
    /// </returns>
    public Task<ServiceResult<IEnumerable<Asset>>> GetRepositories(CancellationToken cancellationToken)
    {
      // No request is sent before logon; the login prompt comes back as the message with an empty
      // list.
      if (!this.IsLoggedIn)
      {
        return Task.FromResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, Resource.BentleyWSG_AuthenticateLoginMessage));
      }

      try
      {
        var tcs = new TaskCompletionSource<ServiceResult<IEnumerable<Asset>>>();

        var request = new RestRequest(RepositoriesEndPoint, Method.GET);

        ServiceTelemetryTracker tracker = ServiceTelemetryTracker.StartNew(GetType().Namespace, "GetRepositories");

        Action<IRestResponse> queryAction = response =>
        {
          try
          {
            // A body without an "instances" array gives an empty list, not an error.
            var instances = JObject.Parse(response.Content)["instances"] as JArray ?? new JArray();

            var repositories = instances.Select(item =>
                    new Asset
                    {
                      Id = (string)item["instanceId"],
                      Name = (string)item["properties"]?["Label"],
                      Repository = new Repository { Id = (string)item["instanceId"] }
                    }).ToArray();

            tracker.Success();
            tcs.SetResult(new ServiceResult<IEnumerable<Asset>>(repositories, true, null));
          }
          catch (Exception e)
          {
            Logger.Error(e);
            // A parse failure is logged and returned as an empty list with no message, so callers
            // cannot tell it apart from an empty server.
            tcs.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, null));
          }
          finally
          {
            // Runs on both paths, after Success on the success path, so failed parses are recorded
            // without success.
            tracker.Dispose();
          }
        };

        var handle = this.restClient.ExecuteAsync(request, queryAction);

        // Cancelling aborts the HTTP call; whether the callback then runs decides whether the
        // returned task ever completes.
        cancellationToken.Register(handle.Abort);

        return tcs.Task;
      }
      catch (Exception e)
      {
        Logger.Error(e);
        return Task.FromResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, null));
      }
    }

    /// <summary>
    /// Gets the sub projects of a project from the endpoint.
    /// </summary>
    /// <param name="repositoryId">The repository id in endpoint.</param>
    /// <param name="projectId">The project id whose sub projects needs to be fetched.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>
    /// Awaitable sequence of assets
    /// </returns>
    public Task<ServiceResult<IEnumerable<Asset>>> GetSubProjects(string repositoryId, string projectId, CancellationToken cancellationToken)
    {
      if (!this.IsLoggedIn)
      {
        return Task.FromResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), Resource.BentleyWSG_AuthenticateLoginMessage));
      }

      try
      {
        var tcs = new TaskCompletionSource<ServiceResult<IEnumerable<Asset>>>();

        // Only direct children of the given project are matched, by their ParentFolder id.
        var request = new RestRequest($"{RepositoriesEndPoint}/{repositoryId}/{DefaultSchema}.{ProjectsEndPoint}?$filter=ParentFolder/$id+-eq+'{projectId}'", Method.GET);

        ServiceTelemetryTracker tracker = ServiceTelemetryTracker.StartNew(GetType().Namespace, "GetSubProjects");

        Action<IRestResponse> queryAction = response =>
        {
          try
          {
            // Shape errors in the response are caught below and returned as an empty list with no
            // message.
            var result = deserializer.Deserialize<QueryResult<Project>>(response);

            var projects = result.Instances.Select(item =>
                    new Asset
                    {
                      Id = item.Id,
                      Name = item.Properties.FileName,
                      Repository = new Repository { Id = repositoryId },
                      RepositoryFolderTypeValue = item.RepositoryFolderTypeValue,
                      RepositoryFolderType = item.RepositoryFolderType
                    }).ToArray();

            tracker.Success();
            tcs.SetResult(new ServiceResult<IEnumerable<Asset>>(projects, true, null));
          }
          catch (Exception e)
          {
            Logger.Error(e);
            tcs.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, null));
          }
          finally
          {
            tracker.Dispose();
          }
        };

        var handle = this.restClient.ExecuteAsync(request, queryAction);

        cancellationToken.Register(handle.Abort);

        return tcs.Task;
      }
      catch (Exception e)
      {
        Logger.Error(e);
        return Task.FromResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, null));
      }
    }

    /// <summary>
    /// Async method to cancel all pending requests and logging out user.
    /// </summary>
    /// <returns>Awaitable.</returns>
    public Task TryLogoff()
    {
      // Every credential is dropped together, so a later call cannot reuse an old basic password
      // or SAML token after logoff.
      restClient.Authenticator = null;
      this.samlAuthTokenHeader = null;
      this.basicAuthHeader = null;
      this.IsLoggedIn = false;

      return Task.FromResult(true);
    }
    
    /// <summary>
    /// Async method to log into rest api.
    /// </summary>
    /// <param name="url">The url for login.</param>
    /// <param name="userName">The user name to login.</param>
    /// <param name="securePassword">The secure string password.</param>
    /// <param name="useFederatedIdentity">The flag whether the user wants to use federated identity or not.</param>
    /// <param name="cancellationToken">The cancellationtoken.</param>
    /// <returns>The flag indicating success of login.</returns>
    public async Task<ServiceResult<bool>> TryLogon(String url, string userName, SecureString securePassword, bool useFederatedIdentity, CancellationToken cancellationToken)
    {
      this.endPoint = url;

      // Basic mode keeps only the password, taken out of the SecureString; the user name is not
      // stored, and the basic authenticators built later always pass an empty user name.
      if (!useFederatedIdentity)
      {
        this.basicAuthHeader = new NetworkCredential(string.Empty, securePassword).Password;
      }
      else
      {
        var result = await this.GetFederatedAuthenticator(userName, securePassword, cancellationToken);

        // A non-empty message means the token request failed, so the user stays logged out and the
        // later probe call is not made.
        if (!string.IsNullOrEmpty(result.Message))
        {
          this.IsLoggedIn = false;
          return new ServiceResult<bool>(this.IsLoggedIn, result.Message);
        }

        var connectionClientAuthenticator = result.Entity;
      }

      // One probe call decides IsLoggedIn, which the listing and project calls check before they
      // send any request.
      var accessedResult = await this.AccessWebAPI(cancellationToken);
      if (!string.IsNullOrEmpty(accessedResult.Message))
      {
        this.IsLoggedIn = false;
      }
      else
      {
        this.IsLoggedIn = true;
      }

      // The flag is stored only after the logon attempt, so a failed federated token request
      // returns early and leaves the previous mode in place.
      this.useFederatedIdentity = useFederatedIdentity;

      return new ServiceResult<bool>(this.IsLoggedIn, accessedResult.Message);
    }

    /// <summary>
    /// Async method to upload the files to the server
    /// </summary>
    /// <param name="path">The path of the file to be uploaded.</param>
    /// <param name="asset">The asset information.</param>
    /// <param name="cancellationToken">The cancellationtoken.</param>
    /// <returns>Boolean indicating success of upload.</returns>
    public async Task<ServiceResult<bool>> Upload(string path, Asset asset, CancellationToken cancellationToken)
    {
      var requestId = Guid.NewGuid();

      IAuthenticator authenticator;
      // An authenticator is built for each call; in federated mode a failed token request stops
      // the upload before any file is read.
      if (!this.useFederatedIdentity)
      {
        authenticator = new HttpBasicAuthenticator(string.Empty, this.basicAuthHeader);
      }
      else
      {
        var result = await this.GetConnectionClientAuthenticator(cancellationToken);
        if (!string.IsNullOrEmpty(result.Message))
        {
          return new ServiceResult<bool>(false, result.Message);
        }

        authenticator = result.Entity;
      }

      var filesToBeUpload = new List<string>();
      if (!string.IsNullOrEmpty(path))
      {
        // A directory is expanded into its direct files and subfolders; files go into asset.Id and
        // each subfolder is uploaded by UploadFile as a project tree.
        if (File.GetAttributes(path).HasFlag(FileAttributes.Directory))
        {
          filesToBeUpload = Directory.EnumerateFileSystemEntries(path).ToList();
        }
        else
        {
          filesToBeUpload.Add(path);
        }
      }
      else
      {
        // An empty path falls back to the file list carried by the asset.
        filesToBeUpload = asset.FilesCollection;
      }

      bool dataUpload = false;

      // Files are uploaded one by one; the result is true when at least one upload succeeded.
      foreach (var fileName in filesToBeUpload)
      {
        var fileBytes = await this.UploadFile(asset.Repository.Id, asset.Id, fileName, cancellationToken);
        if (fileBytes)
        {
          dataUpload = true;
        }
      }

      return new ServiceResult<bool>(dataUpload, true, null);
    }

    /// <summary>
    /// Upload a document to the services api
    /// </summary>
    /// <param name="repositoryId">The repository Id.</param>
    /// <param name="parentFolderId">The parent folder Id.</param>
    /// <param name="sourceFilePath">The source file path.</param>
    /// <param name="fileName">The file name.</param>
    /// <param name="cancellationToken">The cancellationtoken.</param>
    /// <returns>The file Id or null if file is null.</returns>
    private async Task<Asset> CreateDocument(string repositoryId, string parentFolderId, string sourceFilePath, string fileName, CancellationToken cancellationToken)
    {
      var requestId = Guid.NewGuid();

      try
      {
        var request = new RestRequest($"{RepositoriesEndPoint}/{repositoryId}/{DefaultSchema}.{DocumentClassName}", Method.POST);

        dynamic documentData = new System.Dynamic.ExpandoObject();

        // The document name is the file name without its extension, so "C:\a\plan.dgn" is created
        // with the name "plan".
        documentData.Name = Path.GetFileNameWithoutExtension(sourceFilePath);

        if (fileName != null)
        {
          documentData.FileName = fileName;
        }

        // A null or empty parent id leaves ParentFolder out, and the service decides where the
        // document is placed.
        if (!string.IsNullOrEmpty(parentFolderId))
        {
          documentData.ParentFolder = new System.Dynamic.ExpandoObject();
          documentData.ParentFolder.Id = parentFolderId;
        }

        ////Content
        var content = new
        {
          instanceId = "$file",
          className = "File"
        };

        object bentleyDocument = new
        {
          instance = new
          {
            properties = documentData,
            relationshipInstances = new[] {
                            new
                            {
                                className = "DocumentFile",
                                relatedInstance = content
                            }
                        },
          }
        };

        request.AddJsonBody(bentleyDocument);

        var tcs = new TaskCompletionSource<Asset>();

        Action<IRestResponse> a = response =>
        {
          try
          {
          // A body that mentions neither "Change succeeded" nor "errorMessage" is also taken as
          // success and parsed; if that parse throws, the task is completed with null.
          if (response.Content.Contains("Change succeeded") || !response.Content.Contains("errorMessage"))
          {
            Logger.Info(requestId, sourceFilePath, "CreateDocument", response.Content);
            JObject changesetObject = JObject.Parse(response.Content);
            // The new document id is read from changedInstance.instanceAfterChange.instanceId in
            // the changeset response returned by the service.
            var documentId = changesetObject["changedInstance"]["instanceAfterChange"]["instanceId"].ToString();
            tcs.SetResult(new Asset { Id = documentId });
            return;
          }

          Logger.Error(requestId, sourceFilePath, "CreateDocument", response.Content);
          tcs.SetResult(null);
          }
          catch (Exception e)
          {
            Logger.Error(e);
            tcs.TrySetResult(null);
          }
        };

        var handle = restClient.ExecuteAsync(request, a);

        cancellationToken.Register(handle.Abort);

        return await tcs.Task;
      }
      catch (Exception e)
      {
        Logger.Error(e);
        return null;
      }
    }

    /// <summary>
    /// Create a project to the services api
    /// </summary>
    /// <param name="repositoryId">The repository Id.</param>
    /// <param name="parentFolderId">The parent folder Id.</param>
    /// <param name="name">The project name.</param>
    /// <returns>The project.</returns>
    private Task<Asset> CreateProject(string repositoryId, string parentFolderId, string name, CancellationToken cancellationToken)
    {
      var requestId = Guid.NewGuid();
      // When not logged in, no request is sent and null is returned, which UploadFolder treats as
      // a project that could not be created.
      if (!IsLoggedIn)
      {
        return Task.FromResult((Asset)null);
      }

      try
      {
        var tcs = new TaskCompletionSource<Asset>();

        var request = new RestRequest($"{RepositoriesEndPoint}/{repositoryId}/{DefaultSchema}.{ProjectClassName}", Method.POST);

        dynamic projectData = new System.Dynamic.ExpandoObject();
        projectData.Name = name;

        // The parent is sent as a plain id string here, while CreateDocument nests it as
        // ParentFolder.Id.
        if (!string.IsNullOrEmpty(parentFolderId))
        {
          projectData.ParentFolder = parentFolderId;
        }

        var bentleyProject = new { instance = new { className = ProjectClassName, schemaName = DefaultSchema, properties = projectData } };
        request.AddJsonBody(bentleyProject);

        Action<IRestResponse> a = response =>
        {
          // Only an explicit "Change succeeded" in the body counts as success; any other body
          // completes the task with null.
          if (response.Content.Contains("Change succeeded"))
          {
            Logger.Info(requestId, "ProjectId", name, "CreateProject", response.Content);
            JObject changesetObject = JObject.Parse(response.Content);
            var projectId = changesetObject["changedInstance"]["instanceAfterChange"]["instanceId"].ToString();
            tcs.SetResult(new Asset { Id = projectId });
            return;
          }

          Logger.Error(requestId, name, "CreateProject", response.Content);
          tcs.SetResult(null);
        };

        var handle = restClient.ExecuteAsync(request, a);

        cancellationToken.Register(handle.Abort);

        return tcs.Task;
      }
      catch (Exception e)
      {
        Logger.Error(e);
        return Task.FromResult((Asset)null);
      }
    }

    /// <summary>
    /// Download the file with the specified file id.
    /// </summary>
    /// <param name="repositoryId">The repository id.</param>
    /// <param name="documentId">The document id.</param>
    /// <param name="filePath">The file path.</param>
    /// <param name="overwriteExistingFile">Action to determine overwrite of file or not</param>
    /// <param name="cancelationToken">THe cancellation token to abort requests </param>
    /// <returns>The async operation.</returns>
    private async Task Download(string repositoryId, string documentId, string filePath, Func<string, bool> overwriteExistingFile, CancellationToken cancelationToken)
    {
      var requestId = Guid.NewGuid();

      var bytesTask = await this.DownloadDocument(repositoryId, documentId, cancelationToken);
      // A null message is the only success signal checked here; a failed download is logged and no
      // exception is raised.
      if (bytesTask.Message == null)
      {
        // With no target path, the bytes go to a new temporary file under a fixed folder name, and
        // the caller never receives that path.
        var fileDownloadPath = !string.IsNullOrEmpty(filePath) ? filePath : FileUtility.GetTempPath(Guid.NewGuid().ToString(), "cabb65a7-9eb4-4617-9eeb-a333e9b23991");

        // An empty payload writes no file, so an existing file at that path is left unchanged.
        if (bytesTask.Entity.Length > 0 && (!File.Exists(fileDownloadPath) || overwriteExistingFile == null || overwriteExistingFile(fileDownloadPath)))
        {
          File.WriteAllBytes(fileDownloadPath, bytesTask.Entity);
        }

        Logger.Info(requestId, documentId, filePath, "Download", "Successfully downloaded");
      }
      else
      {
        Logger.Info(requestId, documentId, filePath, "Download", bytesTask.Message);
      }
    }

    /// <summary>
    /// Downloads a document from the endpoint.
    /// </summary>
    /// <param name="repositoryId">The repository id in endpoint.</param>
    /// <param name="documentId">The document id in endpoint.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Sequence of bytes downloaded.</returns>
    private async Task<ServiceResult<byte[]>> DownloadDocument(string repositoryId, string documentId, CancellationToken cancellationToken)
    {
      var request = new RestRequest($"{RepositoriesEndPoint}/{repositoryId}/{DefaultSchema}.{DocumentEndPoint}/{documentId}", Method.GET);
      var tcs = new TaskCompletionSource<ServiceResult<byte[]>>();

      Action<IRestResponse> a = response =>
      {
        // Both branches complete the task, so a transport failure still lets the awaiting caller
        // continue.
        if (response.ResponseStatus == ResponseStatus.Completed)
        {
          tcs.SetResult(new ServiceResult<byte[]>(response.RawBytes));
        }
        else
        {
          tcs.SetResult(new ServiceResult<byte[]>(null, response.ErrorMessage));
        }
      };

      var handle = restClient.ExecuteAsync(request, a);

      cancellationToken.Register(handle.Abort);

      return await tcs.Task;
    }

    /// <summary>
    /// Logs a user into the service and expects user name and password for the service.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A connection client authenticator.</returns>
    private async Task<ServiceResult<IAuthenticator>> GetConnectionClientAuthenticator(CancellationToken cancellationToken)
    {
      var requestId = Guid.NewGuid();

      this.restClient.BaseUrl = new Uri(this.endPoint);

      // The token request goes to the stored logon endpoint, so TryLogon must have run first; a
      // null endpoint makes the Uri constructor above throw before any request is sent.
      var response = await $"{this.endPoint}/sign-us-token".ExecutePostRequest();

      if (response.ResponseStatus == ResponseStatus.Completed)
      {
        Logger.Info(requestId, "GetConnectionClientAuthenticator", response.Content);

        // The bearer header reuses the SAML token that GetFederatedAuthenticator stored at logon,
        // so the federated logon has to succeed before this authenticator carries a token.
        return new ServiceResult<IAuthenticator>(new OAuth2AuthorizationRequestHeaderAuthenticator(this.samlAuthTokenHeader, "Bearer"));
      }
      else
      {
        Logger.Error(requestId, "GetConnectionClientAuthenticator", response.Content);
        return new ServiceResult<IAuthenticator>(null, Resource.BentleyWSG_ErrorMessageConnectionClient);
      }
    }

    /// <summary>
    /// Logs a user into the service and expects authentication token for the service.
    /// </summary>
    /// <param name="userName">The user name.</param>
    /// <param name="securePassword">The secure password.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A connection client authenticator.</returns>
    private async Task<ServiceResult<IAuthenticator>> GetFederatedAuthenticator(string userName, SecureString securePassword,
      CancellationToken cancellationToken)
    {
      var requestId = Guid.NewGuid();

      var tcs = new TaskCompletionSource<ServiceResult<IAuthenticator>>();

      string password = new NetworkCredential(string.Empty, securePassword).Password;
      HttpBasicAuthenticator authenticator = new HttpBasicAuthenticator(userName, password);

      // The basic credentials are attached to the shared client, so every request made later
      // through restClient sends them until TryLogoff clears the authenticator.
      restClient.BaseUrl = new Uri(this.endPoint);
      restClient.Authenticator = authenticator;

      var request = new RestRequest(Method.POST);

      var operationContext = new
      {
        operationName = "GetSamlToken",
        accept = "application/json",
        routingAppliesTo = "https://federatedsignin.Bentley.com/"
      };
      request.AddJsonBody(operationContext);

      // The tracker is disposed when the method returns, and that happens only after the awaited
      // task completes, so Success is recorded inside the tracker's lifetime.
      using (ServiceTelemetryTracker tracker = ServiceTelemetryTracker.StartNew(GetType().Namespace, "Login"))
      {
        Action<IRestResponse> a = response =>
        {
          // The service may return the token as a JSON string literal, so the surrounding quotes
          // are trimmed; an empty body after trimming is treated as a failed logon.
          var result = response.Content.Trim('"');
          Logger.Info(requestId, "GetSamlToken", string.IsNullOrEmpty(result) ? "Empty token" : "Token received");

          if (string.IsNullOrEmpty(result))
          {
            tcs.SetResult(new ServiceResult<IAuthenticator>(null, Resource.BentleyWSG_ErrorMessageGettingSAML));
            return;
          }

          // The token is kept on the instance so later calls to GetConnectionClientAuthenticator
          // can build their bearer header from it without asking for the user's credentials again.
          this.samlAuthTokenHeader = result;
          tcs.SetResult(new ServiceResult<IAuthenticator>(new AuthenticationTokenAuthenticator(this.samlAuthTokenHeader, "token1"), null));

          tracker.Success();
        };

        var handle = this.restClient.ExecuteAsync(request, a);

        cancellationToken.Register(handle.Abort);

        return await tcs.Task;
      }
    }

    /// <summary>
    /// Gets the latest documents from the endpoint having the named pattern.
    /// </summary>
    /// <param name="repositoryId">The repository id in endpoint.</param>
    /// <param name="parentFolderId">The project id whose documents needs to be fetched.</param>
    /// <param name="namePattern">The named pattern for the document in the project.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>
    /// Sequence of asset objects.
    /// </returns>
    private Task<IEnumerable<Asset>> GetLatestDocumentsByNamePattern(string repositoryId, string parentFolderId, object namePattern, CancellationToken cancellationToken)
    {
      // The pattern is URL-escaped with single quotes doubled, so -like wildcards in it still take
      // effect; at most 250 matches are requested.
      string escapedPattern = Uri.EscapeDataString(Convert.ToString(namePattern).Replace("'", "''"));
      string endPointUrl =
        $"{RepositoriesEndPoint}/{repositoryId}/{DefaultSchema}.{DocumentEndPoint}?$filter=(Name+-like+'{escapedPattern}')+and+(Project/$id+-eq+'{parentFolderId}')&$select=Name&$orderby=Name&$top=250&$expand=Content";

      return this.GetDocumentsPrivate(repositoryId, endPointUrl, cancellationToken);
    }

    /// <summary>
    /// Gets the documents from the endpoint for also calling child classes.
    /// </summary>
    /// <param name="repositoryId">The repository id in endpoint.</param>
    /// <param name="requestUrl">The resource endpoint to query documents.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Sequence of asset objects.</returns>
    private Task<IEnumerable<Asset>> GetDocumentsPrivate(string repositoryId, string requestUrl, CancellationToken cancellationToken)
    {
      try
      {
        var tcs = new TaskCompletionSource<IEnumerable<Asset>>();

        var request = new RestRequest(requestUrl, Method.GET);

        Action<IRestResponse> queryAction = response =>
        {
          // Exceptions here occur inside the callback, outside the try above, so a bad response
          // is caught here and gives an empty list.
          try
          {
            var result = deserializer.Deserialize<QueryResult<Document>>(response);

            tcs.SetResult(result.Instances.Select(item => new Asset { Id = item.Id, Name = item.Properties.FileName, Repository = new Repository { Id = repositoryId } }).ToArray());
          }
          catch (Exception e)
          {
            Logger.Error(e);
            tcs.TrySetResult(Enumerable.Empty<Asset>());
          }
        };

        var handle = this.restClient.ExecuteAsync(request, queryAction);

        cancellationToken.Register(handle.Abort);

        return tcs.Task;
      }
      catch (Exception e)
      {
        Logger.Error(e);
        return Task.FromResult(Enumerable.Empty<Asset>());
      }
    }

    /// <summary>
    /// Gets the documents from the endpoint for also calling child classes.
    /// </summary>
    /// <param name="url">The resource endpoint to query projects.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Sequence of asset objects.</returns>
    private Task<IEnumerable<Asset>> GetProjectsPrivate(string repositoryId, string url, CancellationToken cancellationToken)
    {
      var tcs = new TaskCompletionSource<IEnumerable<Asset>>();

      // The tracker is disposed as soon as the request is started, before the response arrives.
      using (ServiceTelemetryTracker tracker = ServiceTelemetryTracker.StartNew(GetType().Namespace, "GetProjectsPrivate"))
      {
        var request = new RestRequest(url, Method.GET);

        Action<IRestResponse> queryAction = response =>
        {
          try
          {
          var result = deserializer.Deserialize<QueryResult<Project>>(response);

          tcs.SetResult(result.Instances.Select(item =>
                  new Asset
                  {
                    Id = item.Id,
                    Name = item.Properties.FileName,
                    Repository = new Repository { Id = repositoryId },
                    RepositoryFolderTypeValue = item.RepositoryFolderTypeValue,
                    RepositoryFolderType = item.RepositoryFolderType
                  }).ToArray());
          }
          catch (Exception e)
          {
            Logger.Error(e);
            tcs.TrySetResult(Enumerable.Empty<Asset>());
          }
        };

        var handle = this.restClient.ExecuteAsync(request, queryAction);

        cancellationToken.Register(handle.Abort);

        return tcs.Task;
      }
    }

    /// <summary>
    /// Upload a file to the repository.
    /// </summary>
    /// <param name="repositoryId">The repository id.</param>
    /// <param name="parentFolderId">The parent folder id.</param>
    ///  <param name="filePath">The file path of the file to update </param>
    /// <param name="cancellationToken">The cancellationtoken.</param>
    /// <returns>the result of the asynchronous operation.</returns>
    private async Task<bool> UploadFile(string repositoryId, string parentFolderId, string filePath, CancellationToken cancellationToken)
    {
        var isContainer = File.GetAttributes(filePath).HasFlag(FileAttributes.Directory);

        // A directory path is uploaded as a project tree and not as a document.
        if (isContainer)
        {
            return await this.UploadFolder(repositoryId, parentFolderId, new DirectoryInfo(filePath), cancellationToken);
        }

      // The search uses the file name with its extension, while CreateDocument sets Name without
      // the extension, so the match depends on how the service evaluates -like on Name.
      var documents = await this.GetLatestDocumentsByNamePattern(repositoryId, parentFolderId, Path.GetFileName(filePath), cancellationToken);

      var requestId = Guid.NewGuid();
      // Stays true only when the name search returns no rows; one row is enough to skip document
      // creation, even a null row.
      bool folderCreationRequired = true;

      // Only the first returned document is used; the return inside the loop ends the method after
      // that upload.
      foreach (var document in documents)
      {
        folderCreationRequired = false;

        if (document != null)
        {
          Logger.Info(requestId, filePath, "UploadFile", "Found");
          Logger.Info(requestId, filePath, "UploadFile", "Starting upload");

          using (ServiceTelemetryTracker tracker = ServiceTelemetryTracker.StartNew(GetType().Namespace, "UploadFile"))
          {
            var request = new RestRequest($"{RepositoriesEndPoint}/{repositoryId}/{DefaultSchema}.{DocumentEndPoint}/{document.Id}/Content/$file", Method.POST);
            request.AddFile("$file", filePath);

            var tcs = new TaskCompletionSource<bool>();

            Action<IRestResponse> a = response =>
            {
              if (response.ResponseStatus == ResponseStatus.Completed)
              {
                Logger.Info(requestId, filePath, "UploadFile", "Success");

                tracker.Success();
                tcs.SetResult(true);
              }
              else
              {
                Logger.Info(requestId, filePath, "UploadFile", response.ErrorMessage);

                tcs.SetResult(false);
              }
            };

            var handle = restClient.ExecuteAsync(request, a);

            cancellationToken.Register(handle.Abort);

            return await tcs.Task;
          }
          }
      }

      if (folderCreationRequired)
      {
        // A null file name lets CreateDocument send only the Name property, taken from filePath.
        var document = await this.CreateDocument(repositoryId, parentFolderId, filePath, null, cancellationToken);
        if (document != null)
        {
          Logger.Info(requestId, filePath, "UploadFile", "Not Found");
          Logger.Info(requestId, filePath, "UploadFile", "Starting Upload");

          using (ServiceTelemetryTracker tracker = ServiceTelemetryTracker.StartNew(GetType().Namespace, "UploadFile"))
          {
            var request = new RestRequest($"{RepositoriesEndPoint}/{repositoryId}/{DefaultSchema}.{DocumentEndPoint}/{document.Id}/Content/$file", Method.POST);
            request.AddFile("$file", filePath);

            var tcs = new TaskCompletionSource<bool>();

            Action<IRestResponse> a = response =>
            {
              if (response.ResponseStatus == ResponseStatus.Completed)
              {
                Logger.Info(requestId, filePath, "UploadFile", "Success");

                tracker.Success();
                tcs.SetResult(true);
              }
              else
              {
                Logger.Info(requestId, "UploadFile", response.ErrorMessage);

                tcs.SetResult(false);
              }
            };

            var handle = this.restClient.ExecuteAsync(request, a);

            cancellationToken.Register(handle.Abort);

            return await tcs.Task;
          }
          }
      }

      // Reached when the search found nothing and the new document could not be created.
      return false;
    }

    /// <summary>
    /// Upload a folder to the repository.
    /// </summary>
    /// <param name="repositoryId">The repository id.</param>
    /// <param name="parentFolderId">The parent folder id.</param>
    /// <param name="directoryInfo">The directory information.</param>
    /// <param name="cancellationToken">The cancellationtoken.</param>
    /// <returns>the result of the asynchronous operation.</returns>
    private async Task<bool> UploadFolder(string repositoryId, string parentFolderId, DirectoryInfo directoryInfo, CancellationToken cancellationToken)
    {
      Guid requestId = Guid.NewGuid();

      // Only the first project whose name matches under the parent is reused, and all files go
      // into it.
      var project = (await this.GetProjectsByNamePattern(repositoryId, parentFolderId, directoryInfo.Name, cancellationToken)).FirstOrDefault();
      // A missing project is created under the same parent, so the local folder tree is rebuilt on
      // the server.
      if (project == null)
      {
        Asset bentleyProject = await this.CreateProject(repositoryId, parentFolderId, directoryInfo.Name, cancellationToken);

        if (bentleyProject != null && bentleyProject.Id != null)
        {
          Logger.Info(requestId, bentleyProject.Id, "UploadFolderSubfolders", "Project with same name is found under the parent project.", directoryInfo.Name);
          project = bentleyProject;
        }
        else
        {
          Logger.Info(requestId, bentleyProject?.Id, "UploadFolderSubfolders", "Project with same name is found under the parent project.", directoryInfo.Name);
        }
      }

      // When no project exists and none could be created, this folder and every folder below it
      // are skipped, and the method returns false.
      if (project != null)
      {
        // Files are uploaded before subfolders and one at a time, so at most one request per
        // folder level is in flight.
        foreach (var file in directoryInfo.EnumerateFiles())
        {
          await this.UploadFile(repositoryId, project.Id, file.FullName, cancellationToken);
        }

        foreach (var subDirectoryInfo in directoryInfo.EnumerateDirectories())
        {
          await this.UploadFolder(repositoryId, project.Id, subDirectoryInfo, cancellationToken);
        }
      }

      return project != null;
    }

    internal Task<IEnumerable<Asset>> GetProjectsByNamePattern(string repositoryId, string parentProjectId, string name, CancellationToken cancellationToken)
    {
      if (!this.IsLoggedIn)
      {
        return Task.FromResult(Enumerable.Empty<Asset>());
      }

      try
      {
        // The name is URL-escaped with single quotes doubled, so it stays inside the quotes of the
        // filter.
        string url = $"{RepositoriesEndPoint}/{repositoryId}/{DefaultSchema}.{ProjectsEndPoint}?$filter=Name+-eq+'{Uri.EscapeDataString(name.Replace("'", "''"))}'";
        // Without a parent id the filter matches projects of that name anywhere in the repository.
        if (!string.IsNullOrEmpty(parentProjectId))
        {
          url += $"+and+(ParentFolder/$id+-eq+'{parentProjectId}')";
        }

        return this.GetProjectsPrivate(repositoryId, url, cancellationToken);
      }
      catch (Exception e)
      {
        Logger.Error(e);
        return Task.FromResult(Enumerable.Empty<Asset>());
      }
    }
  }
}
