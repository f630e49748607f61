/*
 * Tests three things in the traverse wizard: building a traverse from the points chosen on its
 * first page, the compass-rule result page when the traverse cannot be calculated, and how the
 * first page stores the chosen points. Point makes a control point on the local grid at height
 * 100. Measure reads the azimuth from a station to a target and records the distance it is given.
 * Leg builds one traverse setup, with a backsight and a foresight, from a station. Each test adds
 * legs to a traverse application, sets points on the extract page, and checks the misclosure, the
 * result page or the page's stored identifiers.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Wizards.Tests
{
    using Workspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;

    public sealed class TraverseWizardTests : System.IDisposable
    {
        readonly Workspace workspace = new Workspace();

        public void Dispose() => this.workspace.Dispose();

        /// <summary>
        /// The second coordinate, e, is the one read back as Y in the asserts.
        /// </summary>
        static TechnicalPoint Point(string id, double n, double e) => new TechnicalPoint
        {
            PointRole = PointRole.Control,
            AbstractPoint = new AbstractPoint(id),
            Position = new Position(CoordinateReferenceSystem.LocalGrid, n, e, 100.0, DimensionKind.XYZ),
        };

        // Readings are azimuths (orientation zero) to the target, with the given distance.
        static TPSMeasurement Measure(TPSInstrumentSetup station, TechnicalPoint target, double distance)
        {
            IPosition from = station.TechnicalPoint.Position, to = target.Position;
            // Atan2 of dY over dX: from A (1000, 1000) to B (1100, 1000) it gives 0, and to P
            // (1000, 1100) it gives pi/2.
            double azimuth = System.Math.Atan2(to.Y - from.Y, to.X - from.X);
            // A negative azimuth from Atan2 is shifted by a full turn, so every reading lies in
            // [0, 2pi).
            return new TPSMeasurement
            {
                HorizontalAngle = azimuth < 0 ? azimuth + 2 * System.Math.PI : azimuth,
                VerticalAngle = System.Math.PI / 2,
                HorizontalDistance = distance,
                SlopeDistance = distance,
                VerticalDistance = 0.0,
                Source = station,
                Target = new TPSTarget { TechnicalPoint = target, ReflectorHeight = 0.0 },
            };
        }

        /// <summary>
        /// The distances are passed in rather than computed from the coordinates, so a leg can
        /// carry a distance that disagrees with them.
        /// </summary>
        static TPSTraverseSetup Leg(TechnicalPoint station, TechnicalPoint back, double backDistance, TechnicalPoint fore, double foreDistance)
        {
            var setup = new TPSInstrumentSetup { TechnicalPoint = station, InstrumentHeight = 0.0 };
            return new TPSTraverseSetup { InstrumentSetup = setup, Backsight = Measure(setup, back, backDistance), Foresight = Measure(setup, fore, foreDistance) };
        }

        /// <summary>
        /// The traverse wizard builds its traverse from the start and end points and the orientation and closing points
        /// chosen on its first page; with the compass rule the 0.02 m misclosure of the second leg is spread over the legs.
        /// </summary>
        [Fact]
        public void Wizard_BuildsTheTraverseFromTheChosenPoints_AndTheCompassRuleSpreadsTheMisclosure()
        {
            // A, P and E lie at X = 1000, with Y = 1000, 1100 and 1200; B and F serve as the
            // orientation target and the closing target.
            TechnicalPoint a = Point("A", 1000, 1000), b = Point("B", 1100, 1000), p = Point("P", 1000, 1100);
            TechnicalPoint e = Point("E", 1000, 1200), f = Point("F", 900, 1200);
            var application = new TPSTraverseApplication
            {
                Parameter = new TPSTraverseParameter
                {
                    AdjustmentMethod = TPSTraverseAdjustmentMethod.CompassRule,
                    AngleBalanceMethod = TPSTraverseBalanceMethod.Equally,
                    HeightBalanceMethod = TPSTraverseBalanceMethod.Equally,
                },
            };
            application.TraverseSetups.Add(Leg(a, b, 100.0, p, 100.0));
            // The foresight to E is 100.02 where the true distance is 100, so the second leg
            // overshoots E by 0.02 m in Y.
            application.TraverseSetups.Add(Leg(p, a, 100.0, e, 100.02));
            // The backsight from E back to P repeats the 100.02.
            application.TraverseSetups.Add(Leg(e, p, 100.02, f, 100.0));

            var wizard = new TraverseWizardViewModel(this.workspace.Document, application);
            // The points are chosen on the first page, and CreateTraverse reads them from there.
            var extract = wizard.ExtractTraversePage;
            extract.StartPoint = a;
            extract.EndPoint = e;
            extract.StartTargetPoint = b;
            extract.EndTargetPoint = f;

            var traverse = wizard.CreateTraverse();

            Assert.True(traverse.TryCalculate(TPSTraverseAdjustmentMethod.CompassRule));
            // The 0.02 m excess of the second leg shows up as the easting misclosure; only its
            // size is checked, not its sign.
            Assert.Equal(0.02, System.Math.Abs(traverse.EastingMisclosure), 6);
            // P takes 100 / 200.02 of the 0.02 m correction.
            Assert.Equal(1099.990, traverse.ResultPoints[1].Y, 3);
        }

        /// <summary>
        /// Without a start point the compass rule cannot calculate the traverse: its result page goes back and shows no
        /// results.
        /// </summary>
        [Fact]
        public void CompassRulePage_TraverseThatCannotBeCalculated_GoesBackWithoutResults()
        {
            // No start point or end point is set on the extract page, so the traverse built below
            // has nothing to start from.
            TechnicalPoint a = Point("A", 1000, 1000), b = Point("B", 1100, 1000), p = Point("P", 1000, 1100), e = Point("E", 1000, 1200);
            var wizard = new TraverseWizardViewModel(this.workspace.Document, new TPSTraverseApplication { Parameter = new TPSTraverseParameter { AdjustmentMethod = TPSTraverseAdjustmentMethod.CompassRule } });
            ((Caliburn.Micro.IActivate)wizard).Activate();
            wizard.TraverseApplication.TraverseSetups.Add(Leg(a, b, 100.0, p, 100.0));
            wizard.TraverseApplication.TraverseSetups.Add(Leg(p, a, 100.0, e, 100.0));
            // The result page is given the wizard, whose Traverse now holds this traverse that
            // cannot be calculated.
            wizard.Traverse = wizard.CreateTraverse();

            var page = new CompassRuleResultViewModel(wizard);
            page.Activate();

            Assert.Empty(page.Points);
        }

        /// <summary>
        /// The wizard opens on its first page, which takes the start target before the end point is chosen.
        /// </summary>
        [Fact]
        public void FirstPage_Activates_AndTakesTheStartTargetBeforeTheEndPoint()
        {
            var wizard = new TraverseWizardViewModel(this.workspace.Document, new TPSTraverseApplication { Parameter = new TPSTraverseParameter() });

            ((Caliburn.Micro.IActivate)wizard).Activate();
            var extract = wizard.ExtractTraversePage;
            // Once the wizard is activated, the extract page is its active item.
            Assert.Same(extract, wizard.ActiveItem);
            extract.StartPoint = Point("A", 1000, 1000);
            // The start target is set before the end point; the page must accept this order.
            extract.StartTargetPoint = Point("B", 1100, 1000);
            extract.EndPoint = Point("E", 1000, 1200);

            // The start target is read back through its abstract point, so B's id appears here.
            Assert.Equal("B", extract.StartTargetAbstractPoint.PointId);
            Assert.Equal("E", extract.EndPointId);
        }
    }
}
