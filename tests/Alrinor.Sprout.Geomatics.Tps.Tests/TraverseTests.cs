using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Tps.Tests
{
    public class TraverseTests
    {
        private static TechnicalPoint Point(string id, double n, double e)
        {
            return new TechnicalPoint
            {
                PointRole = PointRole.Control,
                AbstractPoint = new AbstractPoint(id),
                Position = new Position(CoordinateReferenceSystem.LocalGrid, n, e, 100.0, DimensionKind.XYZ),
            };
        }

        // Readings are azimuths (orientation zero) to the target, with the given distance.
        private static TPSMeasurement Measure(TPSInstrumentSetup station, TechnicalPoint target, double distance)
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

        private static TPSTraverseSetup Leg(TechnicalPoint station, TechnicalPoint back, double backDistance, TechnicalPoint fore, double foreDistance)
        {
            var setup = new TPSInstrumentSetup { TechnicalPoint = station, InstrumentHeight = 0.0 };
            return new TPSTraverseSetup { InstrumentSetup = setup, Backsight = Measure(setup, back, backDistance), Foresight = Measure(setup, fore, foreDistance) };
        }

        [Fact]
        public void CompassRule_DistributesLinearMisclosureOverLegs()
        {
            // Open traverse A -> P -> E heading east, oriented on B north of A and closed on F south of E.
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
            // The second leg is measured 0.02 m long both ways.
            application.TraverseSetups.Add(Leg(a, b, 100.0, p, 100.0));
            application.TraverseSetups.Add(Leg(p, a, 100.0, e, 100.02));
            application.TraverseSetups.Add(Leg(e, p, 100.02, f, 100.0));

            var traverse = new Traverse(new Lazy<ITransformationSetProvider>(() => null), application, a.Position, e.Position, b.Position, f.Position);

            Assert.True(traverse.TryCalculate());
            Assert.Equal(0.0, traverse.AngularMisclosure, 9);
            Assert.Equal(0.02, System.Math.Abs(traverse.EastingMisclosure), 6);
            // P takes 100 / 200.02 of the 0.02 m correction.
            Assert.Equal(1099.990, traverse.ResultPoints[1].Y, 3);
        }

        [Fact]
        public void Helmert2D_ScalesOverEveryLegBetweenContributors()
        {
            // The traverse of the test above, fitted onto B, A and E (P has no traverse position and
            // drops out): the mean vector of both legs, (-100, 200) against (-100, 200.02), turns and
            // scales P about B to N 1000.004, where the last leg alone would put it at N 1000.010.
            TechnicalPoint a = Point("A", 1000, 1000), b = Point("B", 1100, 1000), p = Point("P", 1000, 1100);
            TechnicalPoint e = Point("E", 1000, 1200), f = Point("F", 900, 1200);
            var application = new TPSTraverseApplication { Parameter = new TPSTraverseParameter { AdjustmentMethod = TPSTraverseAdjustmentMethod.Helmert2D } };
            application.TraverseSetups.Add(Leg(a, b, 100.0, p, 100.0));
            application.TraverseSetups.Add(Leg(p, a, 100.0, e, 100.02));
            application.TraverseSetups.Add(Leg(e, p, 100.02, f, 100.0));

            var traverse = new Traverse(new Lazy<ITransformationSetProvider>(() => null), application, a.Position, e.Position, b.Position, f.Position);

            Assert.True(traverse.TryUpdateHelmert2DTraverse(new List<ITechnicalPoint> { b, a, p, e }));
            Assert.Equal(1000.004, traverse.ResultPoints[1].X, 3);
        }
    }
}
