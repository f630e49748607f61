/*
 * Imports files from the server's file system into a document's perspective, using importers
 * discovered from the service provider. Data sources are grouped by file extension, and each group
 * is matched to an importer and checked against the caller's access. Then, under a lock on the
 * perspective, each group is imported with options chosen by the importer's name. Batch importers
 * get all files of a group at once, and others get one file per call. The collected data sources
 * are returned through EvaluateExpression.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Service.WebApi.Services;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Microsoft.ApplicationInsights;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using AggregateException = System.AggregateException;
using Task = System.Threading.Tasks.Task;

namespace Alrinor.Sprout.Service.WebApi.Controllers
{
    [ApiController]
    [Route("api/v{version:ApiVersion}/Documents/{documentId}/Data/Import")]
    public sealed class ImportController : WebApiController
    {
        /// <summary>
        /// Built once on first use and shared by all requests. It holds every exported importer
        /// except the one named "Ascii", ordered by OrderIndex so that lower indexes win when
        /// several importers accept an extension.
        /// </summary>
        private static readonly Lazy<List<IDataImport>> DataImporters = new Lazy<List<IDataImport>>(() =>
            ServiceProvider.Current.GetExports<IDataImport>().Select(e => e.Value)
                .Where(e => !string.Equals(e.Name, "Ascii")).OrderBy(e => e.OrderIndex).ToList());

        /// <summary>
        /// Maps an importer's Name to its options type, and two names share OdaImportOptions. An
        /// importer whose name is missing here always gets null options.
        /// </summary>
        private static readonly Lazy<Dictionary<string, Type>> DataOptionsType = new Lazy<Dictionary<string, Type>>(
            () =>
                new Dictionary<string, Type>
                {
                    {"Aibot", typeof(AibotImportOptions)},
                    {"Ascii", typeof(AsciiImportOptions)},
                    {"SmartWorx", typeof(DbxImportOptions)},
                    {"GSI", typeof(GsiImportOptions)},
                    {"IFC Data", typeof(IfcImportOptions)},
                    {"ImagesDataImport", typeof(ImageImportOptions)},
                    {"LGO", typeof(LgoImportOptions)},
                    {"MDB", typeof(MdbImportOptions)},
                    {"AutoCad Data", typeof(OdaImportOptions)},
                    {"Bentley DGN", typeof(OdaImportOptions)},
                    {"RINEX", typeof(RinexImportOptions)},
                    {"TDS", typeof(TdsImportOptions)},
                });

        private readonly IResourceManager<IAccessControlContext> accessControlManager;
        private readonly ILogger logger;
        private readonly IResourceManager<IPerspective> resourceManager;

        public ImportController(ILogger<EntitiesController> logger, IResourceManager<IPerspective> resourceManager,
            IResourceManager<IAccessControlContext> accessControlManager)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this.resourceManager = resourceManager ?? throw new ArgumentNullException(nameof(resourceManager));
            this.accessControlManager =
                accessControlManager ?? throw new ArgumentNullException(nameof(accessControlManager));
        }

        [HttpPost("fs")]
        [ProducesResponseType(200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public ActionResult<List<DataSource>> Import(string documentId, [FromBody] ImportRequest importRequest)
        {
            if (importRequest?.DataSources == null || importRequest.DataSources.Length == 0)
                return BadRequest("Invalid request body, data sources required");
            if (!TryGetAccessControlContext(this.accessControlManager, out var accessControlContext))
            {
                return Unauthorized("No valid license found. Please authenticate again.");
            }

            // One missing file rejects the whole request before anything is imported.
            foreach (var item in importRequest.DataSources)
                if (!System.IO.File.Exists(item.OriginalFilename))
                    return BadRequest($"File {item.OriginalFilename} does not exist");

            var result = new List<DataSource>();

            if (!resourceManager.TryGetResource(documentId, out var perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            // Every group is checked before the lock, so a failing request imports nothing.
            // Path.GetExtension keeps the leading dot and gives an empty string for a name without
            // an extension.
            foreach (var group in importRequest.DataSources.GroupBy(ds => Path.GetExtension(ds.OriginalFilename)))
            {
                var dataImporter = FindDataImporter(group.Key);

                if (dataImporter == null) return BadRequest($"Imported for type {group.Key} not found");

                if (!accessControlContext.CanAccess(Request, dataImporter.Name))
                    return Unauthorized($"Cannot perform {Request.Method} on {dataImporter.Name}.");
            }

            lock (perspective)
            {
                foreach (var group in importRequest.DataSources.GroupBy(ds => Path.GetExtension(ds.OriginalFilename)))
                {
                    var dataImporter = FindDataImporter(group.Key);

                    if (dataImporter == null) return BadRequest($"Imported for type {group.Key} not found");

                    if (!accessControlContext.CanAccess(Request, dataImporter.Name))
                        return Unauthorized($"Cannot perform {Request.Method} on {dataImporter.Name}.");

                    Type optionType;
                    // Example: for an importer named "GSI" given [LgoImportOptions,
                    // GsiImportOptions], the second is chosen; with no match or no Options array,
                    // null is passed.
                    var options = importRequest.Options != null && DataOptionsType.Value.TryGetValue(dataImporter.Name, out optionType)
                        ? importRequest.Options.OfType<IDataOptions>().FirstOrDefault(e => optionType.IsInstanceOfType(e))
                        : null;

                    // The Import helpers are lazy iterators, so the import itself runs while
                    // AddRange enumerates them, still under the lock.
                    if (dataImporter is IBatchDataImport batchDataImporter)
                    {
                        result.AddRange(Import(perspective, batchDataImporter,
                            group.Select(ds => ds.OriginalFilename), options).OfType<DataSource>());
                    }
                    else
                    {
                        foreach (var ds in group)
                            result.AddRange(Import(perspective, dataImporter, ds.OriginalFilename, options)
                                .OfType<DataSource>());
                    }
                }


                // Both steps run while the lock is held, so other requests on this perspective
                // wait until the scheduler queue has drained.
                perspective.QueryCache.Clear();
                Operation.Scheduler.WaitForEmptyQueue();
            }

            return EvaluateExpression(result);
        }

        /// <summary>
        /// Makes two passes over the ordered importers: first ContainsExtension, then IsMatch.
        /// Returns null when neither pass finds an importer.
        /// </summary>
        private static IDataImport FindDataImporter(string extension)
        {
            return DataImporters.Value.FirstOrDefault(e =>
                       e.SupportedFileTypes.Any(sft => sft.ContainsExtension(extension))) ??
                   DataImporters.Value.FirstOrDefault(e =>
                       e.SupportedFileTypes.Any(sft => sft.IsMatch(extension)));
        }

        /// <summary>
        /// Only project and global perspectives are supported, and any other type throws while the
        /// import is enumerated, which ends the request.
        /// </summary>
        private static DataContext CreateDataContext(IPerspective perspective)
        {
            switch (perspective)
            {
                case ProjectPerspective projectPerspective:
                    return new DataContext(SessionManager.Instance.ActiveSession, projectPerspective,
                        ApplicationInformation);
                case GlobalPerspective globalPerspective:
                    return new DataContext(SessionManager.Instance.ActiveSession, globalPerspective,
                        ApplicationInformation);
                default:
                    throw new NotSupportedException("Not supported perspective");
            }
        }

        /// <summary>
        /// Each call gets a fresh data context with the chosen options and yields at most one data
        /// source, only when data was imported.
        /// </summary>
        private static IEnumerable<IDataSource> Import(IPerspective perspective, IDataImport dataImporter,
            string fileName, IDataOptions options)
        {
            var dataContext = CreateDataContext(perspective);
            dataContext.Options = options;
            var result = dataImporter.Import(fileName, dataContext);
            // The importer's reported exception is rethrown wrapped in AggregateException; groups
            // imported earlier are not undone here.
            if (result.Exception != null) throw new AggregateException(result.Exception);
            if (result.HasDataImported) yield return result.DataSource;
        }

        /// <summary>
        /// Uses one data context and one importer call for all files of a group. Data sources from
        /// before the first failing result are yielded before the throw.
        /// </summary>
        private static IEnumerable<IDataSource> Import(IPerspective perspective, IBatchDataImport dataImporter,
            IEnumerable<string> fileNames, IDataOptions options)
        {
            var dataContext = CreateDataContext(perspective);
            dataContext.Options = options;
            var results = dataImporter.Import(fileNames, dataContext);
            foreach (var result in results)
            {
                if (result.Exception != null) throw new AggregateException(result.Exception);
                if (result.HasDataImported) yield return result.DataSource;
            }
        }

        #region DataModel

        public sealed class ImportRequest
        {
            public DataSource[] DataSources { get; set; }

            /// <summary>
            /// Untyped option objects; entries that are not IDataOptions are ignored when options
            /// are chosen.
            /// </summary>
            public object[] Options { get; set; }
        }

        #endregion
    }
}
