using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Threading;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Xunit;

public class ElevationTests
{
    private const double Deg = Math.PI / 180.0;

    // The providers are singletons that read the data folder once, so every test first points
    // the configuration at one temporary folder holding a tiny ETOPO1 grid and one SRTM tile.
    static ElevationTests()
    {
        string root = Path.Combine(Path.GetTempPath(), "csys-dem-" + Guid.NewGuid().ToString("N"));
        CoordinateSystemsConfiguration.SharedDataPath = root;
        CoordinateSystemsConfiguration.DigitalElevationModelDirectory = "DEM";
        CoordinateSystemsConfiguration.GeoidModelDirectory = "Geoid";
        Directory.CreateDirectory(Path.Combine(root, "DEM"));

        // ETOPO1: little-endian floats, 21601 per row, north-west first; row 1, column 2 is read.
        var etopo = new byte[(21601 + 3) * 4];
        BitConverter.GetBytes(-7f).CopyTo(etopo, (21601 + 1) * 4);
        BitConverter.GetBytes(123.5f).CopyTo(etopo, (21601 + 2) * 4);
        File.WriteAllBytes(Path.Combine(root, "DEM", "etopo1_ice_g_f4.flt"), etopo);

        // SRTM3 tile N45E008 (Eurasia region): 1201x1201 big-endian shorts, rows from the north.
        var tile = new byte[1201 * 1201 * 2];
        void Put(int row, int col, short h) { tile[(row * 1201 + col) * 2] = (byte)(h >> 8); tile[(row * 1201 + col) * 2 + 1] = (byte)h; }
        Put(600, 300, 100); Put(600, 301, 200); Put(601, 300, 300); Put(601, 301, -32768);
        string dir = Path.Combine(root, "DEM", "SRTM", "version2_1/SRTM3/Eurasia/");
        Directory.CreateDirectory(dir);
        File.WriteAllBytes(Path.Combine(dir, "N45E008.hgt"), tile);
    }

    // Half a sample inside the square of rows 600-601 and columns 300-301.
    private static readonly double SrtmLatitude = (46 - 600.5 / 1200) * Deg, SrtmLongitude = (8 + 300.5 / 1200) * Deg;

    [Fact]
    public void ElevationProviderReadsTheSrtmTileFirst()
    {
        Assert.True(ElevationProvider.Instance.TryGetElevation(SrtmLatitude, SrtmLongitude, DEMInterpolationKind.None, CancellationToken.None, out VerticalDatum datum, out double elevation));
        Assert.Equal(100.0, elevation);
        Assert.Equal(VerticalDatum.Orthometric, datum);
    }

    [Fact]
    public void ElevationProviderFallsBackToEtopo1OutsideTheSrtmRegions()
    {
        double latitude = Math.PI / 2 - Deg / 60, longitude = -Math.PI + 2 * Deg / 60;

        Assert.True(ElevationProvider.Instance.TryGetElevation(latitude, longitude, DEMInterpolationKind.None, CancellationToken.None, out VerticalDatum datum, out double elevation));
        Assert.Equal(123.5, elevation);
        // No geoid model is installed, so the height stays above the geoid.
        Assert.Equal(VerticalDatum.Geoidal, datum);
    }

    [Fact]
    public void SrtmLinearInterpolationWeighsTheNonVoidCornersByDistance()
    {
        Assert.True(SRTM.Instance.TryGetElevation(SrtmLatitude, SrtmLongitude, DEMInterpolationKind.Linear2x2, CancellationToken.None, out _, out double elevation));
        // The four corners are equally far away; the void one is skipped.
        Assert.Equal(200.0, elevation, 9);
    }

    [Fact]
    public void InitializeRegistersTheFieldFileFactoriesAndConverters()
    {
        var locator = new ServiceLocator(new CompositionContainer(new AggregateCatalog()));
        ServiceProvider.SetProvider(() => locator);

        Alrinor.Sprout.Geomatics.CoordinateSystems.Assembly.Initialize();

        Assert.IsType<CscsFieldFileFactory>(locator.GetExport<ICscsFieldFileFactory>().Value);
        Assert.IsType<GeoidFieldFileFactory>(locator.GetExport<IGeoidFieldFileFactory>().Value);
        Assert.IsType<GeoidFieldFileConverter>(locator.GetExport<IGeoidFieldFileConverter>().Value);
    }
}
