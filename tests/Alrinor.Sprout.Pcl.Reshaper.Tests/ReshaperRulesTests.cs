using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Pcl.Contracts;
using Xunit;

namespace Alrinor.Sprout.Pcl.Reshaper.Tests
{
    public class ReshaperRulesTests
    {
        [Fact]
        public void SplitsTheMeshAreaIntoCutAndFill()
        {
            // A 2 x 2 square of two triangles; the first crosses zero with its corner at (0,0) below.
            var mesh = new TinMesh();
            mesh.Add(new Point3(0, 0, 0));
            mesh.Add(new Point3(2, 0, 0));
            mesh.Add(new Point3(0, 2, 0));
            mesh.Add(new Point3(2, 2, 0));
            mesh.Add(new IndexedTriangle(0, 1, 2));
            mesh.Add(new IndexedTriangle(1, 3, 2));
            var map = new CutFillMap { Shape = mesh, CutFillValues = new[] { -1.0, 1.0, 1.0, 2.0 } };

            MeshCalculation.CalculateCutFillAreas(new Dumper(), map, false);

            // The level line runs through the midpoints of the two edges at (0,0): a quarter of
            // that triangle is fill, the rest and the whole second triangle are cut.
            Assert.Equal(3.5, map.CutArea, 9);
            Assert.Equal(0.5, map.FillArea, 9);
        }

        [Fact]
        public void CountsTheValuesInsideTheToleranceBand()
        {
            var map = new CutFillMap
            {
                CalculationOptions = CutFillMapCalculationOptions.Tolerance,
                MaxFillTolerance = -0.5,
                MaxCutTolerance = 0.5,
                CutFillValues = new[] { 0.0, 0.5, double.NaN, 3.0, -2.0 },
            };

            MeshCalculation.CalculateToleranceValues(map);

            // The band is closed and NaN values still count in the ratio's denominator.
            Assert.Equal(0.4, map.InToleranceRatio, 9);
            Assert.Equal(System.Math.Sqrt(12.5), map.StandardDeviationCutFillByTolerance, 9);

            map.CutFillValues = new[] { 0.0, 3.0 };
            MeshCalculation.CalculateToleranceValues(map);
            Assert.True(double.IsNaN(map.StandardDeviationCutFillByTolerance));
        }

        [Fact]
        public void MeshOperationsNeedTheEngineLicence()
        {
            // The licence client never grants the licence here, so loading the module and every
            // mesh operation refuse.
            Assert.Throws<CloudProcessingException>(() => new Module().Initialize());
            Assert.Throws<CloudProcessingException>(() => new VolumeCalculation().CalculateVolume(null, null, new Surface()));
            Assert.False(LicenseHelper.IsLicenseAquired);
        }
    }
}
