using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Tests;
using Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard;
using Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Caliburn.Micro;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Wizards.Tests
{
    using Workspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;

    public sealed class TransformationWizardTests : IDisposable
    {
        readonly Workspace workspace;

        public TransformationWizardTests()
        {
            // The workspace's key-value store persists only the types it lists; the wizard stores a transformation and a set.
            var types = (HashSet<Type>)typeof(FolderPersistenceProvider).GetField("Types", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            types.UnionWith(new[] { typeof(Ellipsoid), typeof(Transformation), typeof(TransformationSet) });
            this.workspace = new Workspace();
        }

        public void Dispose() => this.workspace.Dispose();

        /// <summary>
        /// The wizard's default (classical 3D) path: four WGS84 cartesian points and the same points in the local cartesian
        /// frame (rotated 0.001 rad about Z, scaled by 1.00002 and shifted) are paired on the source page; finishing stores the
        /// new coordinate system, whose datum transformation holds the seven parameters determined from the pairs.
        /// </summary>
        [Fact]
        public void Wizard_DeterminesTheClassical3DParameters_AndStoresTheCoordinateSystem()
        {
            var truth = new Helmert3D { RotationOrigin = new Vector3D(0, 0, 0), Rotation = new Vector3D(0, 0, 0.001), Scale = 1.00002, Shift = new Vector3D(50, -80, 20) };
            Matrix4D m = truth.CreateTransform();
            var wgs = new[] { new Vector3D(4300000, 600000, 4650000), new Vector3D(4300100, 600000, 4650000), new Vector3D(4300000, 600100, 4650010), new Vector3D(4300050, 600050, 4650090) };

            this.workspace.Put(new Ellipsoid { Name = "Bessel 1841", SemiMajorAxis = 6377397.155, Flattening = 1 / 299.1528128 });
            var wizard = new TransformationWizardViewModel(this.workspace.Document, null);
            ((IActivate)wizard).Activate();
            Assert.IsType<WizardPageTransformationSettingViewModel>(wizard.ActiveItem);
            wizard.GoNext();

            var source = Assert.IsType<WizardPageTransformationSourceViewModel>(wizard.ActiveItem);
            for (int i = 0; i < wgs.Length; i++)
            {
                source.ProjectPointPickerViewModelSourceA.SelectedPointViewModel = this.Node("G" + i, CoordinateReferenceSystem.WGS84Cartesian, wgs[i]);
                source.ProjectPointPickerViewModelSourceB.SelectedPointViewModel = this.Node("L" + i, CoordinateReferenceSystem.LocalCartesian, Vector3D.Transform(wgs[i], m));
                source.Add();
            }

            wizard.GoNext();
            var result = Assert.IsType<WizardPageTransformationResultViewModel>(wizard.ActiveItem);
            result.CanCreateCoordinateSystem = true;
            result.CoordinateSystemName = "Site";
            this.Finish(wizard.GoFinish);

            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                var set = unit.Get<TransformationSet>().Single();
                Assert.Equal("Site", set.Name);
                var helmert = Assert.IsAssignableFrom<IHelmert3D>(set.DatumTransformation.TransformationParam);
                Assert.Equal(1.00002, helmert.Scale, 9);
                Assert.Equal(0.001, helmert.Rotation.Z, 9);
                Assert.Equal(0, helmert.Rotation.X, 9);
                Assert.Equal(4, set.DatumTransformation.ControlPointPairs.Count);
            }
        }

        /// <summary>
        /// Quick ground chosen again after another method starts from its own identity parameters, not from the other
        /// method's; coming back to the page keeps the quick ground settings as they are.
        /// </summary>
        [Fact]
        public void SettingsPage_QuickGroundChosenAgain_TakesItsOwnParameters()
        {
            var wizard = new TransformationWizardViewModel(this.workspace.Document, null);
            ((IActivate)wizard).Activate();
            var page = Assert.IsType<WizardPageTransformationSettingViewModel>(wizard.ActiveItem);
            page.SelectedTransformationMethod = TransformationMethod.QuickGround;
            page.SelectedTransformationMethod = TransformationMethod.TwoStep;
            page.SelectedTransformationMethod = TransformationMethod.QuickGround;

            var parameters = Assert.IsAssignableFrom<ITwostep>(page.TransformationWizardContext.TransformationParamViewModel);
            Assert.Equal(TransformationModelKind.BurshaWolf, Assert.IsAssignableFrom<IHelmert2D>(parameters.PositionTransformation).ModelKind);
            var quickGround = page.TransformationSettingsQuickGroundViewModel;
            ((IDeactivate)page).Deactivate(false);
            ((IActivate)page).Activate();
            Assert.Same(quickGround, page.TransformationSettingsQuickGroundViewModel);
        }

        /// <summary>
        /// A customized projection whose ellipsoid is not in the list (here the Swiss one needs Bessel, only GRS80 is
        /// there) leaves the ellipsoid unset, so validation reports it instead of taking another ellipsoid.
        /// </summary>
        [Fact]
        public void Settings_CustomizedProjectionWithoutItsEllipsoid_LeavesTheEllipsoidUnset()
        {
            this.workspace.Put(new Ellipsoid { Name = "GRS80", SemiMajorAxis = 6378137, Flattening = 1 / 298.257222101 });
            var wizard = new TransformationWizardViewModel(this.workspace.Document, null);
            ((IActivate)wizard).Activate();
            var settings = Assert.IsType<WizardPageTransformationSettingViewModel>(wizard.ActiveItem).TransformationSettingsClassical3DViewModel;

            settings.SelectedProjection = new Projection { Name = "Swiss", ProjectionParam = new Customized { ProjectionKind = CustomizedProjectionKind.SwissObliqueMercator } };

            Assert.Same(TransformationWizardContext.EmptyEllipsoid, settings.SelectedEllipsoid);
        }

        /// <summary>A point put in the project, as the point picker's tree shows it.</summary>
        NodeViewModel<ExtendedTechnicalPointGridViewModel> Node(string id, CoordinateReferenceSystem crs, Vector3D p)
        {
            var abstractPoint = this.workspace.Put(new AbstractPoint(id));
            var point = this.workspace.Put(new TechnicalPoint { AbstractPoint = abstractPoint, PointRole = PointRole.Control, Position = new Position(crs, p.X, p.Y, p.Z) });
            return new NodeViewModel<ExtendedTechnicalPointGridViewModel>(new ExtendedTechnicalPointGridViewModel(null, point, id, string.Empty, string.Empty, DateTime.Now, null));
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
