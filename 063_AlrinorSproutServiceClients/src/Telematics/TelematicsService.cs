/*
 * Wraps a remote telematics REST API behind ITelematicsService. Relative URL templates are filled
 * in with GUIDs and sent through one shared HttpClient, whose default Authorization header carries
 * the user-level Bearer credential. The service also holds the active project and the signed-in
 * user, and raises events when either changes. Design and data list requests add a per-project
 * header built from the IntegrationTokens dictionary, keyed by project id. Logout clears the user,
 * blanks the Bearer header and resets the active project before announcing the user change.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

using Alrinor.Sprout.Service.Contracts.Telematics;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

#endregion

namespace Alrinor.Sprout.Service.Clients.Telematics
{
    /// <summary>
    /// Implements access to the remote API
    /// </summary>
    public partial class TelematicsService : ITelematicsService
    {
        #region Constants (Internal)

        /// <summary>
        /// The {0} slot takes the workspace Guid passed to GetProjectListAsync, and the recursive
        /// query is fixed in the template.
        /// </summary>
        internal const string AllProjectsUrl = "builders/{0}/projects/?recursive=1";

        internal const string AllUnitsUrl = "projects/{0}/units/";

        internal const string DesignUrl = "designs/{0}/";

        internal const string IntegrationConnectionsUrl = "integration/connections/";

        internal const string IntegrationSessionsUrl = "integration/sessions/";

        internal const string LoginUrl = "login/";

        internal const string ProjectDesingsUrl = "projects/{0}/designs/";

        /// <summary>
        /// Templates used for lists end with a slash and carry no query, because the private
        /// GetDataListAsync appends "?state=" directly.
        /// </summary>
        internal const string ProjectDataUrl = "projects/{0}/data/";

        internal const string ProjectUrl = "projects/{0}/";

        internal const string UnitUrl = "units/{0}/";

        internal const string UserInfoUrl = "me/";

        #endregion

        #region Fields

        /// <summary>
        /// One instance serves every request, and its default Authorization header is changed by
        /// the constructor and by Logout, so auth state lives on the client rather than per call.
        /// </summary>
        private readonly HttpClient httpClient;

        private readonly JsonSerializerSettings settings;

        private Project activeProject;

        private UserInfo user;

        /// <summary>
        /// Maps a project id to the binding value sent with that project's list requests.
        /// </summary>
        private readonly Dictionary<Guid, string> tokens;

        #endregion

        #region Constructor

        public TelematicsService(HttpClient client)
        {
            tokens = new Dictionary<Guid, string>();

            if (client is null)
            {
                throw new ArgumentNullException($"{nameof(client)} is null.");
            }

            httpClient = client;

            // Requests made before any sign-in still carry a Bearer header; Logout later replaces
            // it with an empty Bearer value.
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", "placeholder");

            settings = new JsonSerializerSettings { ContractResolver = new TelematicsJsonResolver() };
        }

        #endregion

        #region Events

        /// <summary>
        /// Signals any changes to the current active <see cref="Project"/> value.
        /// </summary>
        public event EventHandler ActiveProjectChanged;

        /// <summary>
        /// Signals the creation of a new <see cref="Design"/>.
        /// </summary>
        public event EventHandler DesignCreated;

        /// <summary>
        /// Signals that a new user has been authenticated
        /// </summary>
        public event EventHandler UserChanged;

        #endregion

        #region Properties (Public)

        /// <summary>
        /// Equality is by Id, not by reference: assigning another object with the same Id keeps the
        /// old instance and raises no event.
        /// </summary>
        public Project ActiveProject
        {
            get => activeProject;
            set
            {
                // Both sides null compare equal, so clearing an already empty project is a no-op;
                // clearing a set project compares its Id with null and raises
                // ActiveProjectChanged.
                if (ActiveProject?.Id == value?.Id)
                {
                    return;
                }

                activeProject = value;

                RaiseActiveProjectChanged();
            }
        }

        public UserInfo CurrentUser
        {
            get => user;
            private set => user = value;
        }

        /// <summary>
        /// Hands out the live dictionary, so entries callers add or remove change the headers
        /// GetIntegrationHeader builds afterwards.
        /// </summary>
        public Dictionary<Guid, string> IntegrationTokens => tokens;

        #endregion

        #region Methods (Public)

        public async Task<String> BindProjectAsync(Guid projectId, CancellationToken cancellationToken)
        {
            return await Task.Run(() => ""); ;
        }

        public async Task<Design> CreateDesignAsync(string filePath, IEnumerable<Guid> permissions, Guid projectId, CancellationToken cancellationToken)
        {
            return await UploadDesignAsync(filePath, permissions, projectId, cancellationToken);
        }

        public async Task DeleteDesignAsync(Guid projectId, Guid designId, CancellationToken cancellationToken)
        {
            await Task.Run(() => { }); ;
        }

        public async Task DownloadDesignAsync(Guid projectId, Design design, string fullPath, CancellationToken cancellationToken)
        {
            // The callback creates, or truncates, the file at the path it receives and lets the
            // design write itself into the stream, which is closed before the callback returns.
            Refresh(value =>
            {
                using (var writerStream = System.IO.File.Create(value))
                {
                    design.Export(writerStream);
                }

            }, fullPath);

            // Everything above runs synchronously; awaiting a completed task only satisfies the
            // async signature.
            await Task.CompletedTask;
        }

        public async Task<IList<Design>> GetDataListAsync(Guid projectId, int designStateFilter, CancellationToken cancellationToken)
        {
            // Both list methods share the private overload and differ only in which URL template
            // they format.
            return await GetDataListAsync(string.Format(ProjectDataUrl, projectId), projectId, designStateFilter, cancellationToken);
        }

        public async Task<IList<Design>> GetDesignListAsync(Guid projectId, int designStateFilter, CancellationToken cancellationToken)
        {
            return await GetDataListAsync(string.Format(ProjectDesingsUrl, projectId), projectId, designStateFilter, cancellationToken);
        }

        public async Task<Project> GetProjectAsync(Guid projectId, CancellationToken cancellationToken)
        {
            return await Task.Run(() => new Project());
        }

        public async Task<IList<Project>> GetProjectListAsync(Guid workspace, CancellationToken cancellationToken)
        {
            // No per-project header is passed here, so only the client's default Authorization
            // applies.
            return await SendAsync<List<Project>>(HttpMethod.Get, string.Format(AllProjectsUrl, workspace), null, null, cancellationToken);
        }

        public async Task<Unit> GetUnitAsync(Guid projectId, Guid unitId, CancellationToken cancellationToken)
        {
            return await Task.Run(() => new Unit());
        }

        public async Task<IList<Unit>> GetUnitListAsync(Guid projectId, CancellationToken cancellationToken)
        {
            return await Task.Run(() => new List<Unit>());
        }

        public async Task LoginAsync(string username, string password, CancellationToken cancellationToken)
        {
            await SignInAsync(username, password, cancellationToken);
        }

        public void Logout()
        {
            CurrentUser = null;
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", "");
            // Going through the property means a set project raises ActiveProjectChanged before
            // UserChanged fires below.
            ActiveProject = null;
            RaiseUserChangedEvent();
        }

        /// <summary>
        /// Notifies any subscriber that a new design has been created.
        /// </summary>
        public void NotifyNewDesignsCreated()
        {
            // Copying the delegate first keeps the null check and the call on the same value if a
            // subscriber detaches concurrently.
            var handler = DesignCreated;

            if (handler is null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        public async Task<bool> TestCredentialsAsync(string username, string password)
        {
            // Passes CancellationToken.None, so this check cannot be cancelled; any non-null token
            // counts as valid credentials.
            return await RequestTokenAsync(username, password, CancellationToken.None) != null;
        }

        public async Task UpdateDesignAsync(Design design, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
        }

        #endregion

        #region Methods (Private)

        private async Task<IList<Design>> GetDataListAsync(string dataUrl, Guid projectId, int designStateFilter, CancellationToken cancellationToken)
        {
            // With state filter 2 and project P, a designs request goes to
            // "projects/P/designs/?state=2", and the extra header is null when P has no binding.
            return await SendAsync<List<Design>>(HttpMethod.Get, dataUrl + "?state=" + designStateFilter, null, GetIntegrationHeader(projectId), cancellationToken);
        }

        private AuthenticationHeaderValue GetIntegrationHeader(Guid projectId)
        {
            // A missing binding yields null, which the caller passes on as "no extra header".
            if (!IntegrationTokens.TryGetValue(projectId, out var projectBinding))
            {
                return null;
            }

            // The stored value is sent as-is under the custom "Alrinor" scheme, not the Bearer
            // scheme used for user requests.
            return new AuthenticationHeaderValue("Alrinor", projectBinding);
        }

        private async Task LoadUserInfoAsync(CancellationToken cancellationToken)
        {
            // The private setter is used directly, so loading the user raises no UserChanged event
            // here.
            CurrentUser = await SendAsync<UserInfo>(HttpMethod.Get, UserInfoUrl, null, null, cancellationToken);
        }

        private void RaiseActiveProjectChanged()
        {
            var handler = ActiveProjectChanged;

            if (handler is null)
            {
                return;
            }

            handler(this, new EventArgs());
        }

        #endregion
    }
}
