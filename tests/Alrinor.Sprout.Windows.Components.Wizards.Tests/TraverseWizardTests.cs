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
            double azimuth = System.Math.Atan2(to.Y - from.Y, to.X - from.X);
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

        // A reduced sighting, as the wizard reads a traverse setup's backsight and foresight.
        static TPSReducedMeasurement Sight(TPSInstrumentSetup station, TechnicalPoint target) => new TPSReducedMeasurement { Source = station, Target = new TPSTarget { TechnicalPoint = target } };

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
            application.TraverseSetups.Add(Leg(p, a, 100.0, e, 100.02));
            application.TraverseSetups.Add(Leg(e, p, 100.02, f, 100.0));

            var wizard = new TraverseWizardViewModel(this.workspace.Document, application);
            var extract = wizard.ExtractTraversePage;
            extract.StartPoint = a;
            extract.EndPoint = e;
            extract.StartTargetPoint = b;
            extract.EndTargetPoint = f;

            var traverse = wizard.CreateTraverse();

            Assert.True(traverse.TryCalculate(TPSTraverseAdjustmentMethod.CompassRule));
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
            TechnicalPoint a = Point("A", 1000, 1000), b = Point("B", 1100, 1000), p = Point("P", 1000, 1100), e = Point("E", 1000, 1200);
            var wizard = new TraverseWizardViewModel(this.workspace.Document, new TPSTraverseApplication { Parameter = new TPSTraverseParameter { AdjustmentMethod = TPSTraverseAdjustmentMethod.CompassRule } });
            ((Caliburn.Micro.IActivate)wizard).Activate();
            wizard.TraverseApplication.TraverseSetups.Add(Leg(a, b, 100.0, p, 100.0));
            wizard.TraverseApplication.TraverseSetups.Add(Leg(p, a, 100.0, e, 100.0));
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
            Assert.Same(extract, wizard.ActiveItem);
            extract.StartPoint = Point("A", 1000, 1000);
            extract.StartTargetPoint = Point("B", 1100, 1000);
            extract.EndPoint = Point("E", 1000, 1200);

            Assert.Equal("B", extract.StartTargetAbstractPoint.PointId);
            Assert.Equal("E", extract.EndPointId);
        }

        /// <summary>
        /// A start or end target is offered only where the project has a usable point for it: the backsight points B and
        /// Q of the two setups have no position, so the first page opens with neither instead of an empty entry.
        /// </summary>
        [Fact]
        public void FirstPage_BacksightPointsWithoutPosition_OfferNoStartOrEndTarget()
        {
            TechnicalPoint a = this.workspace.Point("A", 1000, 1000, 100), p = this.workspace.Point("P", 1000, 1100, 100), e = this.workspace.Point("E", 1000, 1200, 100);
            TechnicalPoint b = this.Unplaced("B"), q = this.Unplaced("Q");
            var first = this.workspace.Put(new TPSInstrumentSetup { TechnicalPoint = a, SetupApplication = new TPSSetupApplication { SetupObservations = { new TPSSetupObservation { TargetSource = b } } } });
            var second = this.workspace.Put(new TPSInstrumentSetup { TechnicalPoint = p });
            var application = new TPSTraverseApplication { Parameter = new TPSTraverseParameter() };
            application.TraverseSetups.Add(this.Leg(first, b, p));
            application.TraverseSetups.Add(this.Leg(second, q, e));
            var wizard = new TraverseWizardViewModel(this.workspace.Document, application);
            wizard.ExtractTraversePage.StartPoint = a;

            ((Caliburn.Micro.IActivate)wizard).Activate();

            Assert.Empty(wizard.ExtractTraversePage.StartTargetPoints);
            Assert.Empty(wizard.ExtractTraversePage.EndTargetPoints);
        }

        /// <summary>A measured point put in the project without a position.</summary>
        TechnicalPoint Unplaced(string id) => this.workspace.Put(new TechnicalPoint { AbstractPoint = this.workspace.Put(new AbstractPoint(id)), PointRole = PointRole.Measured });

        /// <summary>A traverse setup on a project station, whose readings to the back and fore points are in the project.</summary>
        TPSTraverseSetup Leg(TPSInstrumentSetup station, TechnicalPoint back, TechnicalPoint fore)
        {
            foreach (var target in new[] { back, fore })
            {
                this.workspace.Put(new TPSMeasurement { Source = station, Target = new TPSTarget { TechnicalPoint = target }, HorizontalAngle = 1.0 });
            }

            return new TPSTraverseSetup { InstrumentSetup = station, Backsight = Sight(station, back), Foresight = Sight(station, fore) };
        }
    }
}
