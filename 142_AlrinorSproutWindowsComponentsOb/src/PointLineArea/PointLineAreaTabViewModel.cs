/*
 * A tab view model that holds three root containers, one each for the areas, lines and points
 * grids. Each can be set only from inside this class, and whether the tab has anything to show
 * depends only on which of them are set.
 */
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using NLog;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.PointLineArea
{
    internal sealed class PointLineAreaTabViewModel : TabViewModelBase
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly PointLineAreaTreeBuilder builder;

        public RootContainerViewModel AreasGrid { get; private set; }

        public RootContainerViewModel LinesGrid { get; private set; }

        public RootContainerViewModel PointsGrid { get; private set; }

        /// <summary>
        /// True when at least one of the three grids has been assigned; with all three null, the
        /// tab reports no items.
        /// </summary>
        public override bool HasItems => this.AreasGrid != null || this.LinesGrid != null || this.PointsGrid != null;
    }
}
