/*
 * Supplies the view-mode settings shared by the infrastructure authoring tools: rotation is
 * disabled, pick preview is on, both 2D and 3D modes are offered, and right-click opens a custom
 * context menu. Derived handlers reach the manager context and the graphics-host factory through
 * protected properties. The context menu's commands call that factory only when they run, so they
 * act on whichever host it returns at that moment.
 */
using Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools
{
    using System;
    using System.Collections.Generic;

    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
    using Alrinor.Sprout.Windows.ViewModels;

    /// <summary>
    /// Basic <see cref="ViewModeHandler"/> with a context menu.
    /// </summary>
    internal abstract class InfrastructureViewModeHandler
        : ViewModeHandler
    {
        private readonly ICollection<GraphicalViewMode> viewModes;

        private readonly InfrastructureManagerContext context;

        /// <summary>
        /// Held as a factory rather than a host instance, so each menu command resolves the current
        /// host when it executes.
        /// </summary>
        private readonly Func<IGraphicsControlHost> graphicsHost;

        protected InfrastructureViewModeHandler(InfrastructureManagerContext context, Func<IGraphicsControlHost> graphicsHost)
        {
            // A fixed-size array, so calling Add or Remove through the returned ICollection throws
            // NotSupportedException; every read of ViewModes returns this same instance.
            this.viewModes = new[] { GraphicalViewMode.TwoDimensional, GraphicalViewMode.ThreeDimensional };
            this.context = context;
            this.graphicsHost = graphicsHost;
        }

        public override bool CanRotate => false;

        public override bool NeedsPickPreview => true;

        public override ViewModeRightClickBehavior RightClickBehavior => ViewModeRightClickBehavior.CustomContextMenu;

        public override float SelectionTolerance => 10;

        public override ICollection<GraphicalViewMode> ViewModes => this.viewModes;

        protected InfrastructureManagerContext Context => this.context;

        protected Func<IGraphicsControlHost> GraphicsHost => this.graphicsHost;

        /// <summary>
        /// A new node tree is built on each call, with one header item and two command children.
        /// </summary>
        public override NodeViewModel<ContextMenuItemViewModel> GetCustomContextMenu(Ray3 position, IEnumerable<IIntersectionResult> intersectedItems)
        {
            // The cast on null picks the constructor overload that takes a string, so the root
            // item acts as a header with no command.
            return new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.AlignmentTool_Context_Menu, Resources.AlignmentTool_Context_Menu, (string)null))
                       {
                           Children =
                           {
                               new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.AlignmentTool_Context_Menu_Reload, GeneralStrings.ReloadGraphics, new DelegateCommand(_ => this.GraphicsHost().Reload(true)))),
                               new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.AlignmentTool_Context_Menu_ResetCamera, GeneralStrings.ResetCamera, new DelegateCommand(_ => this.GraphicsHost().ResetCamera()))),
                           }
                       };
        }
    }
}
