namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.MultiEdits;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;

    public abstract partial class ContextMenuItemFactory
    {
        /// <summary>
        /// Creates a menu item that edits the target point code of the referenced level measurements.
        /// </summary>
        /// <typeparam name="TApplication">The kind of level application the measurements belong to; references into other kinds are left out.</typeparam>
        /// <typeparam name="TApplicationViewModel">The view model kind of that application.</typeparam>
        public static ContextMenuItemViewModel NewEditLevelMeasurementTargetCodeMenuItem<TApplication, TApplicationViewModel>(IDocumentContext documentContext, IObjectReference measurementReference)
        {
            return NewEditLevelMeasurementTargetCodeMenuItem<TApplication, TApplicationViewModel>(documentContext, new[] { measurementReference });
        }

        /// <summary>
        /// Creates a menu item that edits the target point code of the referenced level measurements.
        /// </summary>
        /// <typeparam name="TApplication">The kind of level application the measurements belong to; references into other kinds are left out.</typeparam>
        /// <typeparam name="TApplicationViewModel">The view model kind of that application.</typeparam>
        public static ContextMenuItemViewModel NewEditLevelMeasurementTargetCodeMenuItem<TApplication, TApplicationViewModel>(IDocumentContext documentContext, IEnumerable<IObjectReference> measurementReferences)
        {
            // The references are resolved when the command runs, so the edit sees the measurements as they are then.
            return new ContextMenuItemViewModel(
                Properties.Resources.ContextMenu_Edit_Target_Point_Code,
                "EditLevelMeasurementTargetCode",
                "Edit",
                new DelegateCommand(_ => MultiEditProvider.Instance.EditTargetAbstractPointCode(
                    documentContext,
                    measurementReferences
                        .WhereNotNull()
                        .Where(reference => reference.ToRootReference().TryGetObject(documentContext.Resolver) is TApplication)
                        .Select(reference => reference.TryGetObject<IMeasurement>(documentContext.Resolver))
                        .WhereNotNull()
                        .ToList())));
        }
    }
}
