namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    using System;
    using System.Linq;
    using System.Windows;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ContextMenu;
    using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using System.Windows.Controls;

    /// <summary>
    /// An <see cref="TimelineControl"/> is a <see cref="Control"/> to draw a timeline
    /// </summary>
    public sealed partial class TimelineControl : Control
    {
        /// <summary>
        /// Creates the context menu for the background.
        /// </summary>
        /// <param name="factory">The factory.</param>
        /// <param name="projectContext">The project context.</param>
        private void CreateContextMenuForBackground(EntityContextMenuFactory factory, IDocumentContext projectContext)
        {
#if OTHER_DOMAIN_VERSION
            var existingTracks =
                this.canvas.Children.OfType<Border>().FirstOrDefault(x => x.Child is Canvas && x.Child.CastTo<Canvas>().Tag.ToStringOrDefault() == GnssControl.Track);
#endif

            // Both separators belong to this block, so without a licence the menu starts directly
            // with the reset entry and never with a separator.
            if (this.HasGnssLicense)
            {
                foreach (var item in EntityContextMenuFactory.NewGNSSProcessingMenuItems(projectContext))
                {
                    factory.Add(item);
                }

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                factory.Add(ContextMenuItemFactory.NewClearAllGNSSSelectionMenuItem(projectContext));

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);
            }

            // Reset view has no can-execute check, so it is always enabled whether or not a
            // licence is present.
            factory.Add(new ContextMenuItemViewModel(
                Properties.Resources.TimelineControl_ResetView,
                "TimelineControl_ResetViewID",
                "TimelineControl_ResetViewCommand",
                new DelegateCommand(this.ResetView)));

            factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

            // Expand and collapse are always listed, and their can-execute checks only enable or
            // disable them, so the menu layout stays the same whatever state the tracks are in.
            factory.Add(new ContextMenuItemViewModel(
                Properties.Resources.Expand_All,
                "TimelineControl_ExpandTracksID",
                "TimelineControl_ExpandTracksCommand",
                new DelegateCommand(this.ExpandAllMixedTracks, this.CanExpandAllTracks)));

            factory.Add(new ContextMenuItemViewModel(
                Properties.Resources.CollapseAll,
                "TimelineControl_CollapseTracksID",
                "TimelineControl_CollapseTracksCommand",
                new DelegateCommand(this.CollapseAllMixedTracks, this.CanCollapseAllTracks)));
        }

        /// <summary>
        /// Creates the context menu for accessing satellite information
        /// </summary>
        /// <param name="factory">the context menu factory</param>
        /// <param name="projectContext">the project context</param>
        /// <param name="satellite">the current satellite view model</param>
        /// <param name="timeWindow">the current time window</param>
        private void CreateContextMenuForSatellite(EntityContextMenuFactory factory, IDocumentContext projectContext, ISatelliteInfoViewModel satellite, Lazy<EditTimeWindowViewModel> timeWindow)
        {
            // The closing separator stays inside this block so that an unlicensed menu, which
            // holds only the close entry, does not begin with a separator.
            if (this.HasGnssLicense)
            {
                // Exclude and include are both always added for licensed users, and their
                // can-execute checks decide which one is enabled for this satellite.
                factory.Add(new ContextMenuItemViewModel(
                    Properties.Resources.TimelineControl_ExcludeSatellite,
                    "TimelineControl_ExcludeSatelliteID",
                    "TimelineControl_ExcludeSatelliteCommand",
                    new DelegateCommand(this.ExcludeSatellite, this.CanExcludeSatellite),
                    satellite,
                    null));

                factory.Add(new ContextMenuItemViewModel(
                    Properties.Resources.TimelineControl_IncludeSatellite,
                    "TimelineControl_IncludeSatelliteID",
                    "TimelineControl_IncludeSatelliteCommand",
                    new DelegateCommand(this.IncludeSatellite, this.CanIncludeSatellite),
                    satellite,
                    null));

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                // Both edit entries share one command name and the EditTimeWindow handler and
                // differ only in their can-execute check. The time window is passed as a Lazy, so
                // its view model is built only when a command reads it.
                factory.Add(new ContextMenuItemViewModel(
                    Properties.Resources.TimelineControl_EditExclusionWindow,
                    "TimelineControl_EditExclusionWindowID",
                    "TimelineControl_EditTimeWindowCommand",
                    new DelegateCommand(this.EditTimeWindow, this.CanEditExclusionWindow),
                    timeWindow,
                    null));

                factory.Add(new ContextMenuItemViewModel(
                    Properties.Resources.TimelineControl_EditInclusionWindow,
                    "TimelineControl_EditInclusionWindowID",
                    "TimelineControl_EditTimeWindowCommand",
                    new DelegateCommand(this.EditTimeWindow, this.CanEditInclusionWindow),
                    timeWindow,
                    null));

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);
            }

            // This entry receives the satellite's parent rather than the satellite, and it sits
            // outside the licence check, so every satellite menu has at least this one item.
            factory.Add(new ContextMenuItemViewModel(
                Properties.Resources.TimelineControl_CloseSatelliteView,
                "TimelineControl_CloseSatelliteViewID",
                "TimelineControl_CloseSatelliteViewCommand",
                new DelegateCommand(this.CloseSatelliteView),
                satellite.Parent,
                null));
        }
    }
}
