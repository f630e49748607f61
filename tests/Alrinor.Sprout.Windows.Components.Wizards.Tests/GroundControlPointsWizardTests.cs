using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Tests;
using Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard;
using Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Caliburn.Micro;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Wizards.Tests
{
    using Workspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;

    public sealed class GroundControlPointsWizardTests : IDisposable
    {
        readonly Workspace workspace;

        public GroundControlPointsWizardTests()
        {
            // The workspace's key-value store persists only the types it lists; the wizard modifies an image group.
            var types = (HashSet<Type>)typeof(FolderPersistenceProvider).GetField("Types", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            types.UnionWith(new[] { typeof(ImageGroup), typeof(Image) });
            this.workspace = new Workspace();
        }

        public void Dispose() => this.workspace.Dispose();

        /// <summary>
        /// Finishing the wizard drops the observations of a point never marked on an image and stores the changed group through
        /// the project's history.
        /// </summary>
        [Fact]
        public void Finish_DropsTheUnmarkedObservations_AndStoresTheGroup()
        {
            Image first = new Image { Name = "I1" }, second = new Image { Name = "I2" };
            var pair = new StereoPair { TechnicalPoint = this.workspace.Point("P", 1000, 2000, 100), IsActive = true };
            pair.ImageObservations.Add(new ImageObservation { Image = first, IsActive = true, Position = new Vector2D(10, 20) });
            pair.ImageObservations.Add(new ImageObservation { Image = second, IsActive = true, Position = new Vector2D(double.NaN, double.NaN) });
            var group = this.workspace.Put(Group(pair, first, second));

            var wizard = new GroundControlPointsWizardViewModel(this.workspace.Document, group);
            this.Finish(wizard.Finish);

            var stored = this.Stored().GroundControlPoints.Single();
            Assert.Equal(new Vector2D(10, 20), stored.ImageObservations.Single().Position);
        }

        /// <summary>Two control point pairs of the same point: the wizard drops the second and keeps the first.</summary>
        [Fact]
        public void Finish_KeepsTheFirstOfTwoPairsOfTheSamePoint()
        {
            Image first = new Image { Name = "I1" }, second = new Image { Name = "I2" };
            var point = this.workspace.Point("P", 1000, 2000, 100);
            StereoPair kept = new StereoPair { TechnicalPoint = point, IsActive = true }, repeat = new StereoPair { TechnicalPoint = point, IsActive = true };
            kept.ImageObservations.Add(new ImageObservation { Image = first, IsActive = true, Position = new Vector2D(10, 20) });
            repeat.ImageObservations.Add(new ImageObservation { Image = second, IsActive = true, Position = new Vector2D(30, 40) });
            var group = Group(kept, first, second);
            group.MvsApplication.GroundControlPoints.Add(repeat);

            var wizard = new GroundControlPointsWizardViewModel(this.workspace.Document, this.workspace.Put(group));
            this.Finish(wizard.Finish);

            Assert.Equal(new Vector2D(10, 20), this.Stored().GroundControlPoints.Single().ImageObservations.Single().Position);
        }

        /// <summary>
        /// The wizard's marking page lists the control point under every image of the group; the point marked on the second
        /// image and turned into a check point is stored, with both marks, as the group's check point when the wizard finishes.
        /// </summary>
        [WpfFact]
        public void Wizard_MarksAPointOnAnotherImage_AndStoresItAsCheckPoint()
        {
            Image first = new Image { Name = "I1" }, second = new Image { Name = "I2" };
            var pair = new StereoPair { TechnicalPoint = this.workspace.Point("P", 1000, 2000, 100), IsActive = true };
            pair.ImageObservations.Add(new ImageObservation { Image = first, IsActive = true, Position = new Vector2D(10, 20) });
            var group = this.workspace.Put(Group(pair, first, second));

            var wizard = new GroundControlPointsWizardViewModel(this.workspace.Document, group);
            ((IActivate)wizard).Activate();
            var page = Assert.IsType<WizardPageMarkPointsViewModel>(wizard.ActiveItem);
            var marks = page.ImageGroupNodeViewModel.Children.OfType<ImageNodeViewModel>()
                .Select(image => image.Children.OfType<NodeViewModel<ImageObservationGridViewModel>>().Single().Value).ToList();
            Assert.Equal(new[] { true, false }, marks.Select(mark => mark.IsMarked));

            marks[1].SetPosition(new Vector2D(30, 40));
            marks[1].SelectedGroundControlPointKind = GroundControlPointKind.VerificationGroundControlPoint;
            this.Finish(wizard.GoFinish);

            var stored = this.Stored();
            Assert.Null(stored.GroundControlPoints);
            Assert.Equal(new[] { new Vector2D(10, 20), new Vector2D(30, 40) }, stored.VerificationGroundControlPoints.Single().ImageObservations.Select(o => o.Position));
        }

        /// <summary>A group of the images (put in the project, as an import does) with the point's stereo pair as control point.</summary>
        ImageGroup Group(StereoPair pair, params Image[] images)
        {
            var station = new ImageStation();
            station.Images.AddRange(images.Select(this.workspace.Put));
            var group = new ImageGroup { Name = "Flight", MvsApplication = new MvsApplication { GroundControlPoints = new List<IStereoPair> { pair } } };
            group.ImageStations.Add(station);
            return group;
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

        IMvsApplication Stored()
        {
            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                return unit.Get<ImageGroup>().Single().MvsApplication;
            }
        }
    }
}
