using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Controls.Contracts;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Workspace;


namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        private NodeViewModel<ContextMenuItemViewModel> GetLevelLineApplicationContextMenu(IEnumerable<IMetadataProvider> arg)
        {
            // Other metadata providers in the selection are ignored. With no leveling lines there
            // is no menu, and null is returned.
            var levelLineApplications = arg.OfType<LevelLineApplication>().ToList();
            if (levelLineApplications.Count == 0)
                return null;

            // A single line gets the full single-item menu instead of this multi-line one, so the
            // multi-line menu always covers two or more lines.
#if OTHER_DOMAIN_VERSION
            if (levelLineApplications.Count == 1)
                return GetLevelLineApplicationContextMenu(levelLineApplications[0]);
#endif

            var nodeViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Mehre Level-Linien", "SoftwareObject", (string)null));

            // Join and reverse need the leveling processing feature; without a checkout they are
            // left out and the rest of the menu is still built.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_Level))
            {
                // One switchable line is enough to offer join and reverse for the whole selection,
                // including lines that cannot switch.
#if OTHER_DOMAIN_VERSION
                if (levelLineApplications.Any(app => app.CanSwitch()))
                {
                    // The Select projection is deferred, so ObjectProvider wrappers are created
                    // only when the parameter object enumerates the sequence, and again on each
                    // enumeration.
                    nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_JoinLevelLine, "JoinLevelLine", Properties.Resources.ContextMenuItem_JoinLevelLineTooltip, ApplicationCommand.Create("JoinLevelLine", false), new LevelLineApplicationParameters(documentContext, levelLineApplications.Select(ObjectProvider<LevelLineApplication>.TryCreate)), null)));
                    nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewLevelLineReverseMenuItem(documentContext, levelLineApplications)));
                }
#endif
            }

            // The quality item is added depending only on these two checks, independent of the
            // license and of CanSwitch.
#if OTHER_DOMAIN_VERSION
            if (levelLineApplications.Any(app => app.CanIntegrityCheck()) && levelLineApplications.Any(app => app.CanEdit()))
                nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewMultiLevelApplicationQualityMenuItem(documentContext, levelLineApplications)));
#endif

            // Checked again because these items sit after the quality item. Keeping this order
            // puts the quality item between reverse and staff correction.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_Level))
            {
#if OTHER_DOMAIN_VERSION
                if (levelLineApplications.Any(app => app.CanSwitch()))
                {
                    // The editor receives the parameter the menu passes when the command runs, not
                    // the selected lines captured here.
                    nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_EditStaffCorrection, "StaffCorrection", Properties.Resources.ContextMenuItem_EditStaffCorrectionTooltip, new DelegateCommand(parameter => Browser.Show(new StaffCorrectionFactory().GetEditor(documentContext, parameter))))));
                    nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ResetHeights, "RefreshSimple", null, ApplicationCommand.Create("ResetHeights", false), new LevelLineApplicationParameters(documentContext, levelLineApplications.Select(ObjectProvider<LevelLineApplication>.TryCreate)), null)));
                    nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_AddToLibraryPoints, "SelectStationPointAdd", Properties.Resources.ContextMenuItem_AddToLibraryPointsTooltip, ApplicationCommand.Create("AddToLibrary", false), new LevelLineApplicationParameters(documentContext, levelLineApplications.Select(ObjectProvider<LevelLineApplication>.TryCreate)), null)));
                    // The separator is added only together with the three items above, so no empty
                    // separator appears when they are left out.
                    AddSeparator(nodeViewModel.Children);
                }
#endif
            }

            // Use and DoNotUse go under an Adjustment submenu and always receive the whole
            // selection, not only the adjustable lines.
            if (levelLineApplications.Any(app => Alrinor.Sprout.Dom.LevelLineApplicationExtensions.CanUseInAdjustment(app)))
            {
                var nodeViewModelInner = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_Adjustment, "Adjustment", Properties.Resources.EntityContextMenuFactory_GetTechnicalPointContextMenu_AdjustmentTooltip));
                nodeViewModelInner.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Use, SymbolsEntity, null, ApplicationCommand.Create("Use", false), new LevelLineApplicationsCommandParameters(documentContext, levelLineApplications), null)));
                nodeViewModelInner.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenu_DoNotUse, SymbolsIgnore, null, ApplicationCommand.Create("DoNotUse", false), new LevelLineApplicationsCommandParameters(documentContext, levelLineApplications), null)));
                nodeViewModel.Children.Add(nodeViewModelInner);
                AddSeparator(nodeViewModel.Children);
            }

            // Only lines that can make a report are passed on. AddIfNotNull skips the item when
            // the factory returns null.
#if OTHER_DOMAIN_VERSION
            if (levelLineApplications.Any(app => app.CanMakeReport()))
                nodeViewModel.Children.AddIfNotNull(NewLevelApplicationReportMenuItem(documentContext, levelLineApplications.Where(app => app.CanMakeReport())));
#endif

            // Delete is always the last item and covers every selected line, whatever their
            // capabilities.
            nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, levelLineApplications)));
            return nodeViewModel;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetLevelMeasureApplicationContextMenu(ILevelMeasureApplication levelMeasureApplication)
        {
            var nodeViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Nivellement-Messung", "SoftwareObject", (string)null));
            nodeViewModel.Children.AddIfNotNull(NewLevelApplicationReportMenuItem(documentContext, new[] { levelMeasureApplication }));

            // Delete is offered only when the measurement is also an Entity; otherwise the menu
            // carries just the report and selection items.
            if ((levelMeasureApplication as Entity) is { } entity)
                nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, entity)));

            AddSelectItemContextMenu(nodeViewModel, levelMeasureApplication);
            return nodeViewModel;
        }

        private NodeViewModel<ContextMenuItemViewModel> GetLevelMeasureApplicationContextMenu(IEnumerable<IMetadataProvider> arg)
        {
            // Only LevelMeasureApplication instances count; an empty result gives no menu, and
            // null is returned.
            var levelMeasureApplications = arg.OfType<LevelMeasureApplication>().ToList();
            if (levelMeasureApplications.Count == 0)
                return null;

            // One measurement uses the single-item menu, which adds select and the
            // Entity-dependent delete.
            if (levelMeasureApplications.Count == 1)
                return GetLevelMeasureApplicationContextMenu(levelMeasureApplications[0]);

            var nodeViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Nivellement-Messung", "SoftwareObject", (string)null));
            // Here the report item gets every selected measurement; a null item from the factory
            // is skipped.
            nodeViewModel.Children.AddIfNotNull(NewLevelApplicationReportMenuItem(documentContext, levelMeasureApplications));
            nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, levelMeasureApplications)));
            return nodeViewModel;
        }
    }
}
