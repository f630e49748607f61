using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Tests;
using Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Caliburn.Micro;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Wizards.Tests
{
    using Workspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;

    public sealed class GeoreferencingWizardTests : IDisposable
    {
        readonly Workspace workspace;

        public GeoreferencingWizardTests()
        {
            // The workspace's key-value store persists only the types it lists; the wizard stores a georeferenced image.
            var types = (HashSet<Type>)typeof(FolderPersistenceProvider).GetField("Types", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            types.UnionWith(new[] { typeof(Image), typeof(GeoreferencedImage) });
            this.workspace = new Workspace();
        }

        public void Dispose() => this.workspace.Dispose();

        /// <summary>
        /// Four project points are picked on the setting page and located on the image (pixel row, column) on the calculation
        /// page; the image is related to the grid by a similarity (0.5 m a pixel, rotated 0.1 rad, shifted). Finishing stores
        /// the image with the affine parameters (pixel size 0.5, rotation 0.1) that carry each picked pixel onto its point.
        /// </summary>
        [Fact]
        public void Wizard_GeoreferencesTheImage_AndStoresItInTheProject()
        {
            double c = 0.5 * System.Math.Cos(0.1), s = 0.5 * System.Math.Sin(0.1);
            var pixels = new[] { (10.0, 20.0), (400.0, 30.0), (380.0, 600.0), (20.0, 550.0) };
            Func<(double, double), (double, double)> grid = p => (5000 + c * p.Item1 - s * p.Item2, 2000 + s * p.Item1 + c * p.Item2);

            var wizard = new GeoreferencingWizardViewModel(this.workspace.Document, this.workspace.Put(new Image { Name = "Plan" }));
            ((IActivate)wizard).Activate();
            var setting = Assert.IsType<WizardPageSettingViewModel>(wizard.ActiveItem);

            // The picker lists the points of a project registered in the session's inventory, which the test workspace's
            // project is not: its tree is set as the picker builds it (one node per abstract point).
            var tree = new NodeViewModel<BaseViewModel>(new BaseViewModel("Points"));
            for (int i = 0; i < pixels.Length; i++)
            {
                var point = this.workspace.Point("P" + i, grid(pixels[i]).Item1, grid(pixels[i]).Item2, 100);
                tree.Children.Add(new NodeViewModel<ExtendedTechnicalPointGridViewModel>("P" + i, new ExtendedTechnicalPointGridViewModel(null, point, "P" + i, string.Empty, string.Empty, point.DateTime, null, this.workspace.Project)));
            }

            typeof(TechnicalPointSelectorViewModel).GetProperty("PointsNode").SetValue(setting.WizardProjectPointPickerViewModel, tree);
            Assert.True(setting.CanAddGroundPoints);
            setting.AddGroundPoints();
            Assert.Equal(pixels.Length, setting.PointsNode.Children.Count);

            wizard.GoNext();
            var calculation = Assert.IsType<WizardPageCalculationViewModel>(wizard.ActiveItem);
            Assert.False(calculation.CanGoNext());
            foreach (var row in calculation.ControlPointPairGridViewModels)
            {
                var pixel = pixels[int.Parse(row.DestinationPointId.Substring(1))];
                // As the image tool sets a picked location: the row first, then the column.
                row.SourcePositionX = pixel.Item1;
                row.SourcePositionY = pixel.Item2;
            }

            // The pairs' usage turns active as each is located: the page solves the similarity then.
            Assert.True(calculation.CanGoNext());
            this.Finish(wizard.GoFinish);

            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                var image = unit.Get<GeoreferencedImage>().Single();
                Assert.Equal("Plan", image.Name);
                Assert.IsAssignableFrom<IAffine2D>(image.Transformation.TransformationParam);
                Assert.Equal(4, image.Transformation.ControlPointPairs.Count);
                Assert.All(image.Transformation.ControlPointPairs, pair => Assert.Equal(0, pair.DestinationResidual.Length(), 6));
                Assert.True(image.GetTransformationInfo(out _, out _, out double rotation, out _, out double pixelSize, out _));
                Assert.Equal(0.5, System.Math.Abs(pixelSize), 9);
                Assert.Equal(0.1, System.Math.Abs(rotation), 9);
            }
        }

        /// <summary>
        /// The stored affine parameters carry each picked pixel (column, row), as the graphical view places the image, onto
        /// its point.
        /// </summary>
        [Fact]
        public void Wizard_StoresAGeoreferenceThatCarriesEachPickedPixelOntoItsPoint()
        {
            double c = 0.5 * System.Math.Cos(0.1), s = 0.5 * System.Math.Sin(0.1);
            var pixels = new[] { (10.0, 20.0), (400.0, 30.0), (380.0, 600.0), (20.0, 550.0) };
            Func<double, double, (double, double)> grid = (row, column) => (5000 + c * row - s * column, 2000 + s * row + c * column);

            var wizard = new GeoreferencingWizardViewModel(this.workspace.Document, this.workspace.Put(new Image { Name = "Plan" }));
            ((IActivate)wizard).Activate();
            var setting = (WizardPageSettingViewModel)wizard.ActiveItem;
            var tree = new NodeViewModel<BaseViewModel>(new BaseViewModel("Points"));
            for (int i = 0; i < pixels.Length; i++)
            {
                var point = this.workspace.Point("P" + i, grid(pixels[i].Item1, pixels[i].Item2).Item1, grid(pixels[i].Item1, pixels[i].Item2).Item2, 100);
                tree.Children.Add(new NodeViewModel<ExtendedTechnicalPointGridViewModel>("P" + i, new ExtendedTechnicalPointGridViewModel(null, point, "P" + i, string.Empty, string.Empty, point.DateTime, null, this.workspace.Project)));
            }

            typeof(TechnicalPointSelectorViewModel).GetProperty("PointsNode").SetValue(setting.WizardProjectPointPickerViewModel, tree);
            setting.AddGroundPoints();
            wizard.GoNext();
            foreach (var row in ((WizardPageCalculationViewModel)wizard.ActiveItem).ControlPointPairGridViewModels)
            {
                var pixel = pixels[int.Parse(row.DestinationPointId.Substring(1))];
                row.SourcePositionX = pixel.Item1;
                row.SourcePositionY = pixel.Item2;
            }

            this.Finish(wizard.GoFinish);

            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                var transformation = unit.Get<GeoreferencedImage>().Single().Transformation;
                foreach (var pixel in pixels)
                {
                    var world = transformation.GetWorldSpaceCoordinates(new Point2(pixel.Item2, pixel.Item1));
                    Assert.Equal(grid(pixel.Item1, pixel.Item2).Item1, world.X, 6);
                    Assert.Equal(grid(pixel.Item1, pixel.Item2).Item2, world.Y, 6);
                }
            }
        }

        /// <summary>Finishes the wizard and waits until its change is done on the project's history.</summary>
        void Finish(Action finish)
        {
            using (var done = new ManualResetEventSlim())
            {
                Action<object, OperationSucceededEventArgs> succeeded = (sender, e) => done.Set();
                this.workspace.Project.Catalog.History.OperationSucceeded.Subscribe(succeeded);
                Exception failure = null;
                Action<object, OperationFailedEventArgs> failed = (sender, e) => { failure = e.Operation?.Exception ?? new Exception("failed"); done.Set(); };
                this.workspace.Project.Catalog.History.OperationFailed.Subscribe(failed);
                finish();
                Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
                Assert.Null(failure);
            }
        }
    }
}
