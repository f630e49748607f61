/*
 * Tests the sets-of-angles wizard's results and review pages. Each test builds a
 * TPSSetsOfAnglesApplication in memory, wraps it in SetsOfAngles with method All, places it on a
 * SetsOfAnglesWizardContext over the workspace document, then activates a page view model and
 * checks its target rows. Observe puts one two-face observation object into both a set and a
 * target, so both collections share it. Because xUnit creates a new instance for each test, each
 * test gets its own Workspace, which Dispose releases.
 */
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard;
using Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels;
using Caliburn.Micro;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Wizards.Tests
{
    using Workspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;

    public sealed class SetsOfAnglesWizardTests : System.IDisposable
    {
        readonly Workspace workspace = new Workspace();

        public void Dispose() => this.workspace.Dispose();

        /// <summary>
        /// Distances and the reflector are fixed and the height difference is zero, so only the two
        /// angles differ between readings.
        /// </summary>
        static TPSMeasurement Reading(TPSInstrumentSetup setup, TechnicalPoint target, double hz, double v) => new TPSMeasurement
        {
            HorizontalAngle = hz, VerticalAngle = v, SlopeDistance = 50.0, HorizontalDistance = 50.0, VerticalDistance = 0.0, Source = setup,
            Target = new TPSTarget { TechnicalPoint = target, Reflector = TPSReflector.Default, ReflectorHeight = 0.0 },
        };

        /// <summary>
        /// Face two is face one turned through the telescope: the horizontal angle plus π and a
        /// vertical angle of 3π/2 against π/2. The same instance goes into both lists, so a change
        /// made through the target is seen from the set.
        /// </summary>
        static void Observe(TPSSetsOfAngles set, TPSSetsOfAnglesTarget target, TPSInstrumentSetup setup, TechnicalPoint point, double hz)
        {
            var observation = new TPSSetsOfAnglesObservation
            {
                IsActive = true,
                FaceOne = Reading(setup, point, hz, System.Math.PI / 2),
                FaceTwo = Reading(setup, point, hz + System.Math.PI, 3 * System.Math.PI / 2),
            };
            set.Observations.Add(observation);
            target.Observations.Add(observation);
        }

        /// <summary>
        /// The results page of the sets of angles wizard means the two sets read to each target and lists the targets by
        /// their direction reduced to the first target (the orientation).
        /// </summary>
        [Fact]
        public void ResultsPage_ListsTheTargetsWithTheirMeanOfTheSets()
        {
            var setup = new TPSInstrumentSetup { TechnicalPoint = new TechnicalPoint { Position = new Position(CoordinateReferenceSystem.LocalGrid, 0, 0, 0, DimensionKind.XYZ) } };
            TechnicalPoint first = new TechnicalPoint { AbstractPoint = new AbstractPoint("1") }, second = new TechnicalPoint { AbstractPoint = new AbstractPoint("2") };
            var application = new TPSSetsOfAnglesApplication { Parameter = new TPSSetsOfAnglesParameter() };
            TPSSetsOfAnglesTarget targetOne = new TPSSetsOfAnglesTarget { IsActive = true }, targetTwo = new TPSSetsOfAnglesTarget { IsActive = true };
            application.Targets.Add(targetOne);
            application.Targets.Add(targetTwo);
            // This builds two sets that read both targets. Target one is read at 0.1000 and
            // 0.1002, a mean of 0.1001; target two is read at 1.2000 and 1.2004, a mean of 1.2002.
            for (int i = 0; i < 2; i++)
            {
                var set = new TPSSetsOfAngles();
                application.Sets.Add(set);
                Observe(set, targetOne, setup, first, 0.1000 + 0.0002 * i);
                Observe(set, targetTwo, setup, second, 1.2000 + 0.0004 * i);
            }

            var context = new SetsOfAnglesWizardContext(this.workspace.Document, null) { SetsOfAngles = new SetsOfAngles(application, TPSSetsOfAnglesMethod.All) };
            var results = new ResultsViewModel(context);
            ((IActivate)results).Activate();

            Assert.Equal(new[] { "1", "2" }, results.Targets.Select(target => target.PointId));
            // The first target gives the orientation, so its reduced direction is zero.
            Assert.Equal(0.0, results.Targets[0].HorizontalAngle, 9);
            // For the second target this is 1.2002 − 0.1001 = 1.1001 rad.
            Assert.Equal(1.2002 - 0.1001, results.Targets[1].HorizontalAngle, 9);
            // Every target is read once in each of the two sets.
            Assert.All(results.Targets, target => Assert.Equal(2, target.Sets));
        }

        /// <summary>
        /// The review page enables a reading by the validity of its own set: the only reading to C is in the second set,
        /// which misses a reading, so that inactive reading stays disabled although the first set is complete.
        /// </summary>
        [Fact]
        public void ReviewPage_EnablesAReadingByTheValidityOfItsOwnSet()
        {
            var setup = new TPSInstrumentSetup { TechnicalPoint = new TechnicalPoint { Position = new Position(CoordinateReferenceSystem.LocalGrid, 0, 0, 0, DimensionKind.XYZ) } };
            var application = new TPSSetsOfAnglesApplication { Parameter = new TPSSetsOfAnglesParameter() };
            var points = new[] { "A", "B", "C" }.Select(id => new TechnicalPoint { AbstractPoint = new AbstractPoint(id) }).ToArray();
            var targets = points.Select(point => new TPSSetsOfAnglesTarget { IsActive = true, Reduced = new TPSReducedMeasurement() }).ToArray();
            application.Targets.AddRange(targets);
            TPSSetsOfAngles first = new TPSSetsOfAngles(), second = new TPSSetsOfAngles();
            application.Sets.Add(first);
            application.Sets.Add(second);
            // The first set reads A and B, and the second reads A and C. So B has no reading in
            // the second set and C has none in the first.
            Observe(first, targets[0], setup, points[0], 0.1000);
            Observe(first, targets[1], setup, points[1], 1.2000);
            Observe(second, targets[0], setup, points[0], 0.1002);
            Observe(second, targets[2], setup, points[2], 2.3000);
            // C's only observation is the one shared with the second set; marking it inactive
            // affects that set too.
            targets[2].Observations[0].IsActive = false;

            var context = new SetsOfAnglesWizardContext(this.workspace.Document, null)
            {
                SetsOfAngles = new SetsOfAngles(application, TPSSetsOfAnglesMethod.All), Method = TPSSetsOfAnglesMethod.All, SelectedType = 1,
            };
            context.UpdateTPSInstrumentSetup(setup);
            context.ObservationsType.Add("Face one");
            context.ObservationsType.Add("Both faces");
            // This adds one grid row per point, A, B and C, in point order, each starting with an
            // empty measurement list.
            context.ItemsInSoa.AddRange(points.Select(point => new GridViewPointsItemViewModel(point.PointId(), new System.Collections.Generic.List<ITPSMeasurement>())));
            context.IsUpdated = true;
            var review = new ObsReviewViewModel(context);
            ((IActivate)review).Activate();

            // C's readings belong only to the second set, which misses B.
            Assert.All(review.Targets.Single(target => target.TargetId == "C").MeasurementCollection, reading => Assert.False(reading.IsEnabled));
            // B's readings belong only to the first set, which reads every active target it was
            // given.
            Assert.All(review.Targets.Single(target => target.TargetId == "B").MeasurementCollection, reading => Assert.True(reading.IsEnabled));
        }
    }
}
