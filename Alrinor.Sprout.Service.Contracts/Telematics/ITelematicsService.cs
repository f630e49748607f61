/*
 * Contract of a telematics web service client that keeps a signed-in user and an active project.
 * It raises events when the user or the active project changes and when a design is created.
 * Project-scoped calls take the project id explicitly rather than using ActiveProject. Units and
 * designs are listed and read per project, and designs can be created from a file with permission
 * ids, updated, downloaded to a path and deleted.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Contracts.Telematics
{
    /// <summary>
    /// Client of the telematics web service: sign-in, projects, units and designs.
    /// </summary>
    public interface ITelematicsService
    {
        event EventHandler ActiveProjectChanged;

        event EventHandler DesignCreated;

        event EventHandler UserChanged;

        Project ActiveProject { get; set; }

        UserInfo CurrentUser { get; }

        Dictionary<Guid, string> IntegrationTokens { get; }

        Task<string> BindProjectAsync(Guid projectId, CancellationToken cancellationToken);

        Task<Design> CreateDesignAsync(string filePath, IEnumerable<Guid> permissions, Guid projectId, CancellationToken cancellationToken);

        Task DeleteDesignAsync(Guid projectId, Guid designId, CancellationToken cancellationToken);

        Task DownloadDesignAsync(Guid projectId, Design design, string fullPath, CancellationToken cancellationToken);

        Task<IList<Design>> GetDataListAsync(Guid projectId, int designStateFilter, CancellationToken cancellationToken);

        Task<IList<Design>> GetDesignListAsync(Guid projectId, int designStateFilter, CancellationToken cancellationToken);

        Task<Project> GetProjectAsync(Guid projectId, CancellationToken cancellationToken);

        Task<IList<Project>> GetProjectListAsync(Guid workspace, CancellationToken cancellationToken);

        Task<Unit> GetUnitAsync(Guid projectId, Guid unitId, CancellationToken cancellationToken);

        Task<IList<Unit>> GetUnitListAsync(Guid projectId, CancellationToken cancellationToken);

        /// <summary>
        /// TestCredentialsAsync takes the same user name and password but only returns a bool and
        /// takes no cancellation token.
        /// </summary>
        Task LoginAsync(string username, string password, CancellationToken cancellationToken);

        void Logout();

        void NotifyNewDesignsCreated();

        Task<bool> TestCredentialsAsync(string username, string password);

        Task UpdateDesignAsync(Design design, CancellationToken cancellationToken);
    }
}
