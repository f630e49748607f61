/*
 * Manages project documents in the active workspace session over HTTP: creating, opening, listing,
 * closing and deleting them. Every created or opened project perspective is stored in the injected
 * resource manager under a freshly generated id, and clients pass that id to later calls. Close
 * only releases the perspective, Delete also removes the project through the session's project
 * manager, and DeleteByFilename deletes a project on disk only when no stored perspective uses the
 * same database. Every action except Close needs an active session and throws
 * ActiveSessionRequiredException rather than returning an error response when there is none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Service.WebApi.Services;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace Alrinor.Sprout.Service.WebApi.Controllers
{
    [ApiController]
    [Route("api/v{version:ApiVersion}/[controller]")]
    public sealed class DocumentsController : WebApiController
    {
        private readonly ILogger logger;
        private readonly IResourceManager<IPerspective> resourceManager;

        /// <summary>
        /// Both dependencies are required; a null argument throws ArgumentNullException at
        /// construction.
        /// </summary>
        public DocumentsController(ILogger<DocumentsController> logger, IResourceManager<IPerspective> resourceManager)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this.resourceManager = resourceManager ?? throw new ArgumentNullException(nameof(resourceManager));
        }

        /// <summary>
        /// Closes a document.
        /// </summary>
        /// <param name="documentId">Document id.</param>
        /// <returns>A successful operation response or an appropriate error response.</returns>
        [HttpPost("{documentId}/close")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public IActionResult Close(string documentId)
        {
            // Only null or empty ids are rejected here; a whitespace id passes and ends as 404
            // because no entry matches it.
            if (string.IsNullOrEmpty(documentId))
            {
                return BadRequest("Empty or invalid document id.");
            }
            // The perspective is taken out of the manager before Dispose, so the id no longer
            // resolves while it is being disposed; unlike the other actions, this path never looks
            // at the active session.
            if (resourceManager.TryRemove(documentId, out var perspective))
            {
                perspective.Dispose();
                return NoContent();
            }
            return NotFound($"Document {documentId} does not exists.");
        }

        /// <summary>
        /// Creates a new document.
        /// </summary>
        /// <param name="fileName">File path to the new document. If null, empty or whitespace, a temporary file is created.</param>
        /// <returns>A successful operation response with the document id or an appropriate error response.</returns>
        [HttpPost]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        public ActionResult<string> Create([FromBody] string fileName)
        {
            // Trimming first means a whitespace-only name is treated like null and gets a
            // temporary file.
            fileName = fileName?.Trim();
            if (string.IsNullOrEmpty(fileName))
            {
                // Path.GetTempFileName creates an empty file on disk, which is why the
                // existing-file check below is skipped for this branch.
                fileName = Path.GetTempFileName();
            }
            else if (System.IO.File.Exists(fileName))
            {
                // The existence check runs before the session check, so an existing path gives 400
                // even when no session is active.
                return BadRequest($"Document {fileName} already exists");
            }

            var session = SessionManager.Instance.ActiveSession;
            if (session is null)
            {
                throw new ActiveSessionRequiredException();
            }
            // Created and LastModified share one timestamp so a new project starts with both
            // equal. Its Name is a separate generated id, not the document id returned below.
            var time = DateTime.Now;
            var projectMetadata = new ProjectMetadata()
            {
                Created       = time,
                LastModified  = time,
                Name          = CreateId()
            };
            var storage = StorageReference.CreateFromFilename(fileName);
            var projectReference = session.ProjectManager.Create(projectMetadata, storage);

            var projectPerspective = session.OpenProject(projectReference);
            // TryAdd fails only when the id is already taken, so the loop draws new ids until one
            // is free; with 32-character GUID ids a retry is practically never needed.
            string documentId = CreateId();
            while (resourceManager.TryAdd(documentId, projectPerspective) == false)
            {
                documentId = CreateId();
            }
            return documentId;
        }

        /// <summary>
        /// Creates a new temporary document.
        /// </summary>
        /// <returns>A successful operation response with the document id or an appropriate error response.</returns>
        [HttpPost("createtemp")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        public ActionResult<string> CreateTemporary()
        {
            // Passing null takes the temporary-file branch of Create, so this always yields a
            // document backed by a new temporary file.
            return Create(null);
        }

        /// <summary>
        /// Deletes the document.
        /// </summary>
        /// <param name="documentId">The document id.</param>
        /// <returns>A successful operation response or an appropriate error response.</returns>
        [HttpDelete("{documentId}")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public IActionResult Delete(string documentId)
        {
            if (string.IsNullOrEmpty(documentId))
            {
                return BadRequest("Empty or invalid document id.");
            }
            var session = SessionManager.Instance.ActiveSession;
            if (session is null)
            {
                throw new ActiveSessionRequiredException();
            }
            // The entry is removed first, and the project is deleted only when it is a
            // ProjectPerspective; any other perspective type ends in 404.
            if (resourceManager.TryRemove(documentId, out var perspective))
            {
                if (perspective is ProjectPerspective projectPerspective)
                {
                    // The project reference is read from the catalog before Dispose, because the
                    // perspective is no longer used afterwards; the project is deleted only after
                    // it has been disposed.
                    var projectReference = projectPerspective.Catalog.ProjectReference;

                    projectPerspective.Dispose();
                    session.ProjectManager.Delete(projectReference);
                    return NoContent();
                }
            }
            return NotFound($"Document {documentId} does not exists.");
        }

        /// <summary>
        /// Deletes a document using its filename.
        /// </summary>
        /// <param name="fileName">File path to delete.</param>
        /// <returns>A successful operation response or an appropriate error response.</returns>
        [HttpDelete]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public IActionResult DeleteByFilename([FromBody] string fileName)
        {
            // Trimming means a whitespace-only name is rejected with 400 like an empty one.
            fileName = fileName?.Trim();
            if (string.IsNullOrEmpty(fileName))
            {
                return BadRequest("Empty or invalid document file name.");
            }
            var session = SessionManager.Instance.ActiveSession;
            if (session is null)
            {
                throw new ActiveSessionRequiredException();
            }
            ProjectReference projectReference;
            try
            {
                // Both failure cases of the helper raise FileNotFoundException, so a missing file
                // and a file without a project reference both become 404 with the helper's
                // message.
                projectReference = GetProjectReferenceFromLocalFile(fileName);
            }
            catch (FileNotFoundException ex)
            {
                return NotFound(ex.Message);
            }

            // Check if document is in use
            if (resourceManager.GetAll().Any(p => string.Equals(p.Catalog.Storage.LocalDatabasePath(), projectReference.Storage.LocalDatabasePath(), StringComparison.OrdinalIgnoreCase)))
            {
                return BadRequest($"Document {fileName} is in use.");
            }
            session.ProjectManager.Delete(projectReference);
            return NoContent();
        }

        /// <summary>
        /// Gets a list of the currently opened project references.
        /// </summary>
        /// <returns>A list of the currently opened project references.</returns>
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        public ActionResult<List<ProjectReference>> GetProjectReferences()
        {
            if (SessionManager.Instance.ActiveSession is null)
            {
                throw new ActiveSessionRequiredException();
            }
            // Only ProjectPerspective entries are listed. Routing the sequence through
            // EvaluateExpression lets a client narrow or reshape the list with the optional expr
            // query parameter.
            return EvaluateExpression(resourceManager.GetAll()
                                                     .Select(perspective => perspective)
                                                     .OfType<ProjectPerspective>()
                                                     .Select(perspective => perspective.Catalog.ProjectReference)
                                                     .Cast<ProjectReference>());
        }

        /// <summary>
        /// Opens a document.
        /// </summary>
        /// <param name="fileName">The document file name.</param>
        /// <returns>A successful operation response with the document id or an appropriate error response.</returns>
        [HttpPost("open")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public ActionResult<string> Open([FromBody] string fileName)
        {
            fileName = fileName?.Trim();
            if (string.IsNullOrEmpty(fileName))
            {
                return BadRequest("Empty or invalid document file name.");
            }

            var session = SessionManager.Instance.ActiveSession;
            if (session is null)
            {
                throw new ActiveSessionRequiredException();
            }
            IPerspective perspective;
            try
            {
                // Each call opens a new perspective and registers it under a new id, even if the
                // same file is already open under another id. Exceptions other than
                // FileNotFoundException are not caught here.
                perspective = session.OpenProject(GetProjectReferenceFromLocalFile(fileName));
            }
            catch (FileNotFoundException ex)
            {
                return NotFound(ex.Message);
            }

            string documentId = CreateId();
            while (resourceManager.TryAdd(documentId, perspective) == false)
            {
                documentId = CreateId();
            }
            return documentId;
        }

        /// <summary>
        /// Throws FileNotFoundException both when the file does not exist and when Inventory
        /// returns no project reference for it, so callers need to handle only one exception type.
        /// </summary>
        private static ProjectReference GetProjectReferenceFromLocalFile(string fileName)
        {
            if (System.IO.File.Exists(fileName) == false)
            {
                throw new FileNotFoundException($"Document {fileName} does not exist", nameof(fileName));
            }
            var projectReference = Inventory.GetProjectReferenceFromLocalFile(fileName);
            if (projectReference is null)
            {
                throw new FileNotFoundException($"Project reference in document {fileName} not found");
            }
            return projectReference;
        }
    }
}
