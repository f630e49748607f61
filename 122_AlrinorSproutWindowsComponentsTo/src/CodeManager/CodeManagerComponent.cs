using System;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    /// <summary>
    /// Static entry points that open the code manager as a window-modal dialog, either for one
    /// coding table or for all code tables of a project.
    /// </summary>
    public abstract class CodeManagerComponent
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shows the code manager dialog.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="documentContext">The documentContext.</param>
        public static void ShowCodeManager(CodeTable table, IDocumentContext documentContext)
        {
            // Both arguments are required; the view model is never built with a null table or
            // context.
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }

            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            // The window manager is resolved from the service provider on each call, so the dialog
            // uses whatever export is current at that moment.
            var sproutWindowManager = ServiceProvider.Current.GetExport<ISproutWindowManager>().Value;
            var viewmodel = new CodeManagerViewModel(table, documentContext)
            {
                DisplayName = Properties.Resources.CodeManager_Code_Manager
            };

#if OTHER_DOMAIN_VERSION
            sproutWindowManager.ShowRadWindow(viewmodel, DialogStyle.Modal);
#endif
        }

        /// <summary>
        /// Shows the project code manager.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        public static void ShowProjectCodeManager(IDocumentContext documentContext)
        {
            CodeLookupTable codeLookupTable;
            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            // Only a project document context can supply a code lookup table; any other context
            // returns without a dialog or a log entry.
            if (documentContext is ProjectDocumentContext)
            {
                // This is used for code manager.
                var projectPerspective = documentContext.Perspective as Workspace.Project.ProjectPerspective;
                codeLookupTable = projectPerspective != null
                                      ? projectPerspective.CodeLookupTable
                                      : null;
            }
            else
            {
                // Only project files are supported, not other file types.
                return;
            }

            // With no lookup table or an empty table list, an error is logged and no dialog opens.
            if (codeLookupTable == null || codeLookupTable.CodeTables.Count() < 1)
            {
                Logger.Error(Properties.Resources.NoCodingTableExist_INF_MSG);
                return;
            }
            
            // This second check repeats the empty-list test after the first has already returned
            // on that case.
            if (codeLookupTable.CodeTables == null || codeLookupTable.CodeTables.Count < 1)
            {
                Logger.Error("no in table list!");
                return;
            }

            {
                var sproutWindowManager = ServiceProvider.Current.GetExport<ISproutWindowManager>().Value;
#if OTHER_DOMAIN_VERSION
                var viewmodel = new CodeManagerViewModel(codeLookupTable, documentContext)
                {
                    DisplayName = Properties.Resources.WindowsTitle_ProjectCodeManager
                };
#endif

#if OTHER_DOMAIN_VERSION
                sproutWindowManager.ShowRadWindow(viewmodel, DialogStyle.Modal);
#endif
            }
        }
    }
}
