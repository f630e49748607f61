/*
 * Builds the context menu item that opens the MVS processing report for a set of image groups,
 * taking the menu text, name and tooltip from the report description.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public abstract partial class ContextMenuItemFactory
    {
        /// <summary>
        /// Creates the MVS processing report item for image groups, as the overload for processing results does.
        /// </summary>
        public static ContextMenuItemViewModel NewMvsProcessingReportMenuItem(
            IDocumentContext documentContext,
            ReportDescription reportDescription,
            IEnumerable<IImageGroup> imageGroups)
        {
            // The command is created from its name, and its parameters bundle the document
            // context, the report name and the image groups so the opened report knows what to
            // show.
            return new ContextMenuItemViewModel(
                reportDescription.MenuItemName,
                reportDescription.Name,
                ApplicationCommand.Strings.ShowProcessingResult,
                ApplicationCommand.Create("OpenMvsProcessingReport"),
                CommandParametersFactory.NewMvsProcessingReportCommandParameters(
                    documentContext,
                    reportDescription.Name,
                    imageGroups))
            {
                ToolTip = reportDescription.ToolTip
            };
        }
    }
}
