/*
 * These tests store small survey graphs in a fresh workspace's catalog, run delete, modify and
 * flag operations on them through the project's history, and then read the catalog back to check
 * which entities remain and how they changed. Do runs an operation synchronously and fails the
 * test if the finished operation carries an exception. Stored reads every entity of one kind, and
 * StationMeasuring builds the station-to-target graph that most tests share. xUnit constructs the
 * class once per test, so each test gets its own workspace, which Dispose releases.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Xunit;

namespace Alrinor.Sprout.Operations.Tests
{
    /// <summary>
    /// Deletes and modifications of TPS setups and measurements through the factory and the project's history.
    /// </summary>
    public sealed class MeasurementOperationTests : IDisposable
    {
        readonly Workspace workspace = new Workspace();

        public void Dispose() => this.workspace.Dispose();

        /// <summary>Runs the operation on the project's history and fails on the exception it ends with.</summary>
        void Do(IOperation operation)
        {
            IOperation done = null;
            // The callback receives the finished operation, so any failure comes back through its
            // Exception rather than as a thrown exception.
            this.workspace.Project.Catalog.History.DoSync(operation, o => done = o, OperationNotificationOptions.Always);
            Assert.Null(done?.Exception);
        }

        /// <summary>The entities of a kind stored in the project's catalog.</summary>
        T[] Stored<T>() where T : Model.Entity
        {
            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                // ToArray reads the results before the read unit is disposed at the end of the
                // using block.
                return unit.Get<T>().ToArray();
            }
        }

        /// <summary>A station on S measuring the point T with a prism.</summary>
        TPSMeasurement StationMeasuring(out TPSInstrumentSetup setup)
        {
            // S is the occupied station and T the sighted point. Each gets a technical point whose
            // role marks it as the setup or as a point measured to a reflector.
            var s = new AbstractPoint("S");
            var t = new AbstractPoint("T");
            var station = new TechnicalPoint { AbstractPoint = s, PointRole = PointRole.TPSSetup };
            var target = new TechnicalPoint { AbstractPoint = t, PointRole = PointRole.TPSMeasuredReflector };
            setup = new TPSInstrumentSetup { TechnicalPoint = station };
            var prism = new TPSReflector(TPSReflector.Alrinor360Prism);
            var measurement = new TPSMeasurement { Source = setup, Target = new TPSTarget { TechnicalPoint = target, Reflector = prism } };
            // Every entity the measurement reaches is put in one unit, so the delete and modify
            // tests can find each of them in the catalog.
            using (var unit = this.workspace.Project.Catalog.BeginReadWrite())
            {
                unit.Put(s);
                unit.Put(t);
                unit.Put(prism);
                unit.Put(station);
                unit.Put(target);
                unit.Put(setup);
                unit.Put(measurement);
            }

            return measurement;
        }

        [Fact]
        public void DeletingASetupTakesItsStationPointItsMeasurementAndTheMeasuredPoint()
        {
            this.StationMeasuring(out var setup);

            this.Do(Operation.Factory.NewDeleteOperation(setup));

            // An empty TechnicalPoint set means both the station's point and the target's point
            // were removed together with the setup.
            Assert.Empty(this.Stored<SetupEntity>());
            Assert.Empty(this.Stored<MeasurementEntity>());
            Assert.Empty(this.Stored<TechnicalPoint>());
        }

        [Fact]
        public void DeletingAMeasurementKeepsItsStationAndTakesTheMeasuredPoint()
        {
            var measurement = this.StationMeasuring(out _);

            this.Do(Operation.Factory.NewDeleteOperation(measurement));

            Assert.Empty(this.Stored<MeasurementEntity>());
            Assert.Single(this.Stored<SetupEntity>());
            // Only S's technical point survives: the measured point T goes with its measurement,
            // while the station stays.
            Assert.Equal("S", this.Stored<TechnicalPoint>().Single().AbstractPoint.PointId);
        }

        [Fact]
        public void TheFeedbackOfAMeasurementDeleteNamesTheMeasuredPointItTakes()
        {
            var measurement = this.StationMeasuring(out _);
            var feedbacks = new ConfirmingFeedbackProvider();
            // The provider is registered as the feedback export, so the DeleteFeedback that the
            // delete raises is recorded in Answered.
            Core.Modularity.ServiceProvider.Current.RegisterExport<IFeedbackProvider>(feedbacks);

            this.Do(Operation.Factory.NewDeleteOperation(measurement));

            Assert.Contains(feedbacks.Answered.OfType<DeleteFeedback>().Single().RemovedEntities, e => e is TechnicalPoint);
        }

        [Fact]
        public void RaisingTheAntennaOfAMovingIntervalLowersThePointItMeasuredByTheChange()
        {
            // The rover differs from the base only in X (4315626 against 4315616), matching the
            // baseline's DX of 10. The moving interval starts with a vertical antenna height of
            // 1.5.
            var interval = new GNSSInterval { OccupationKind = OccupationKind.Moving, AntennaHeightKind = AntennaHeightKind.Vertical, AntennaHeight = 1.5 };
            var b = new AbstractPoint("B");
            var r = new AbstractPoint("R");
            var station = new TechnicalPoint { AbstractPoint = b, PointRole = PointRole.GNSSMeasured, Position = new Position(CoordinateReferenceSystem.WGS84Cartesian, 4315616, 606520, 4642130) };
            var rover = new TechnicalPoint { AbstractPoint = r, PointRole = PointRole.GNSSMeasuredRTK, Position = new Position(CoordinateReferenceSystem.WGS84Cartesian, 4315626, 606520, 4642130) };
            var reference = new GNSSInstrumentSetupEntity { TechnicalPoint = station };
            var baseline = new GNSSBaseline { Source = reference, Target = new GNSSInstrumentSetup { TechnicalPoint = rover, Interval = interval }, DX = 10, DY = 0, DZ = 0 };
            using (var unit = this.workspace.Project.Catalog.BeginReadWrite())
            {
                unit.Put(b);
                unit.Put(r);
                unit.Put(station);
                unit.Put(rover);
                unit.Put(interval);
                unit.Put(reference);
                unit.Put(baseline);
            }

            // The clone holds the new height, so the operation receives both the old interval and
            // the changed one.
            var raised = interval.CreateWritableClone();
            raised.AntennaHeight = 1.8;
            // The factory cannot compare intervals: their metadata (part 078) names properties the class lacks.
            this.Do(new ModifyGNSSIntervalOperation(new ModifiedType(typeof(IGNSSInterval), interval, raised), new OperationContext(interval)));

            // before is built from the rover object made here, and after from the rover read back
            // from the catalog by its Id.
            var before = new Position(rover.Position);
            var after = new Position(this.Stored<TechnicalPoint>().Single(p => p.Id == rover.Id).Position);
            // Both positions are converted to ellipsoidal coordinates, so that Z is the height.
            before.ConvertWGS84CartesianToEllipsoidal();
            after.ConvertWGS84CartesianToEllipsoidal();
            // The antenna is raised from 1.5 to 1.8, which is 0.3 higher, so the measured point
            // must come out 0.3 lower, checked to six decimal places.
            Assert.Equal(before.Z - 0.3, after.Z, 6);
        }

        [Fact]
        public void ChangingTheReflectorToReflectorlessMakesTheMeasuredPointReflectorless()
        {
            var measurement = this.StationMeasuring(out _);
            var reflectorless = new TPSReflector(TPSReflector.Reflectorless);
            // The reflectorless reflector is stored first, so the changed target refers to an
            // entity that is already in the catalog.
            using (var unit = this.workspace.Project.Catalog.BeginReadWrite())
            {
                unit.Put(reflectorless);
            }

            var changed = (TPSMeasurement)measurement.CreateWritableClone(new CloningContext());
            ((TPSTarget)changed.Target).Reflector = reflectorless;

            // The factory builds the modify operation from the stored measurement and the changed
            // clone.
            this.Do(Operation.Factory.NewModifyOperation(measurement, changed));

            var stored = this.Stored<TPSMeasurement>().Single();
            // The target's technical point changes role from measured-with-reflector to
            // reflectorless.
            Assert.Equal(PointRole.TPSMeasuredReflectorless, stored.TargetTechnicalPoint().PointRole);
        }

        [Fact]
        public void ChangingOneFlagOfAMeasurementKeepsItsOtherFlags()
        {
            this.StationMeasuring(out _);
            this.Do(new ChangeMeasurementFlagsOperation(MeasurementFlags.WasFromFile, MeasurementFlags.None, this.Stored<MeasurementEntity>()));

            // The measurements are read again from the catalog for this call, so it works on the
            // stored result of the first call. The final value holding both flags shows that this
            // call did not replace WasFromFile.
            this.Do(new ChangeMeasurementFlagsOperation(MeasurementFlags.DisabledAdjustment, MeasurementFlags.None, this.Stored<MeasurementEntity>()));

            Assert.Equal(MeasurementFlags.WasFromFile | MeasurementFlags.DisabledAdjustment, this.Stored<MeasurementEntity>().Single().MeasurementFlags);
        }
    }
}
