using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tests;
using Caliburn.Micro;
using Xunit;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView.Tests
{
    /// <summary>
    /// A click in the 3D view selects through the frustum through the clicked pixel, as the trackball's mouse-up does
    /// (WPF: the trackball holds cursors, styles and menus, so this runs where WPF does and is skipped under Mono).
    /// </summary>
    public class ClickSelectionTests
    {
        private sealed class ClickedTrackball : Trackball
        {
            public ClickedTrackball(ICamera camera, ShapeManager shapes)
                : base(camera, null, 800, 600, shapes, new GraphicalViewModeManager())
            {
            }

            public SelectedItem[] Click(double x, double y) => this.GetSelectedItems(this.GetFrustum(new[] { new Vector2D(x, y) })).Result.ToArray();
        }

        [WpfFact]
        public void AClickInAnEmptyViewSelectsOnlyTheClickedFrustum()
        {
            var locator = new ServiceLocator(new CompositionContainer());
            ServiceProvider.SetProvider(() => locator);
            locator.RegisterExport<IEventAggregator>(new EventAggregator());
            Alrinor.Sprout.Windows.Styles.Assembly.Initialize();
            // As the render-image host sets up a view: the shape manager draws into the viewport whose camera the trackball moves.
            var shapes = new ShapeManager();
            var viewport = new XnaRenderViewport();
            shapes.AddViewport(viewport);

            var selected = new ClickedTrackball(viewport.Camera, shapes).Click(400, 300);

            Assert.IsType<SelectedFrustum>(Assert.Single(selected).Value);
        }
    }
}
