using System;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.Models
{
    /// <summary>
    /// Implements the AsciiTemplateEditor Tool model
    /// </summary>
    internal abstract class AsciiTemplateEditorModel
    {
        /// <summary>
        /// Returns metadata display name
        /// </summary>
        /// <param name="value">Metadata provider</param>
        /// <returns>Returns metadata display name</returns>
        public static string DisplayName(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("p_Error_TransformationEditorTool");
            }

            // The object's ToString text serves as the resource key, and the lookup is scoped by
            // the object's runtime type. Two types that share the same text can therefore give
            // different names.
            return value.ToString().GetResourceStringByType(value.GetType());
        }

        /// <summary>Adds a new AsciiTemplate.</summary>
        /// <param name="templatePerspective">The template perspective.</param>
        /// <param name="asciiTemplate">The symbol to add.</param>
        /// <param name="created">Callback which is invoked with the created symbol upon success</param>
        public static void AddAsciiTemplate(
           GlobalPerspective templatePerspective, IAsciiTemplate asciiTemplate, Action<IAsciiTemplate> created)
        {
            // Arguments are checked before anything is queued, so a bad call throws without
            // leaving an entry in the history.
            if (templatePerspective == null)
            {
                throw new ArgumentNullException("templatePerspective");
            }

            if (null == created)
            {
                throw new ArgumentNullException("created");
            }

            // The change goes through the catalog's undo history instead of being written
            // directly, so the user can undo it. The callback runs from the completion delegate,
            // not right after this call.
            templatePerspective.Catalog.History.Do(
                Operation.Factory.NewCreateOperation(asciiTemplate.Entity()),
                _ =>
                {
                    created(asciiTemplate);
                });
        }

        /// <summary>Removes the ascii template.</summary>
        /// <param name="templateCatalog">The template catalog.</param>
        /// <param name="asciiTemplate">The ascii template to delete.</param>
        /// <param name="removed">Callback, which is invoked with the deleted symbol upon success</param>
        public static void RemoveAsciiTemplate(
            IPersistenceCatalog templateCatalog, IAsciiTemplate asciiTemplate, Action<IAsciiTemplate> removed)
        {
            if (templateCatalog == null)
            {
                throw new ArgumentNullException("templateCatalog");
            }

            if (null == removed)
            {
                throw new ArgumentNullException("removed");
            }

            // The delete is recorded in the history as well, so an undo can bring the removed
            // template back.
            templateCatalog.History.Do(
                Operation.Factory.NewDeleteOperation(asciiTemplate.Entity()),
                _ =>
                {
                    removed(asciiTemplate);
                });
        }

        /// <summary>
        /// Updates ascii template.
        /// </summary>
        /// <param name="templatePerspective">The template perspective.</param>
        /// <param name="oldTemplate">The old template.</param>
        /// <param name="newTemplate">The new template.</param>
        /// <param name="updated">The updated.</param>
        public static void UpdateAsciiTemplate(
             GlobalPerspective templatePerspective, IAsciiTemplate oldTemplate, IAsciiTemplate newTemplate, Action<IAsciiTemplate> updated)
        {
            if (templatePerspective == null)
            {
                throw new ArgumentNullException("templatePerspective");
            }

            if (null == updated)
            {
                throw new ArgumentNullException("updated");
            }

            // The modify operation pairs the old and new entities so that undoing it can bring
            // back the old template.
            templatePerspective.Catalog.History.Do(
                Operation.Factory.NewModifyOperation(oldTemplate.Entity(), newTemplate.Entity()),
                _ =>
                {
                    // The callback receives the new template, never the old one, so callers hold
                    // the instance now stored in the catalog.
                    updated(newTemplate);
                });
        }
    }
}
