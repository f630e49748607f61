/*
 * Derives snake grid conversion parameters from sample points and writes a CSCS field file from
 * those parameters, while owning a native Csnakegrid pointer that Dispose frees.
 * CreateConverterParameters passes each point through TryConvertGeodeticToGrid and fits a line
 * through the results to get the skew angle. It then aligns the bounding box to the grid spacing,
 * widens it by one spacing on each side, and fills a RectifiedSkewedOrthometric projection centred
 * on the box. CreateCSCSFieldFile takes such parameters and walks every grid node from the
 * south-west corner to the north-east corner. It sends each node to WGS84 and through
 * TryConvertGeodeticToGrid, then hands the per-node differences to CscsFieldFileConverter. Both
 * public methods build a temporary TransformationSetEvaluator through CreateTransformationSet and
 * dispose of it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems;

public sealed partial class SnakeGridEvaluator : ISnakeGridEvaluator, IDisposable

{
    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    private bool disposed;
    /// <summary>
    /// Native grid object owned by this instance; ReleaseSnakeGrid frees it and resets it to null,
    /// and ThrowIfNotInitialized treats null as not initialized.
    /// </summary>
    private unsafe SnakeGrid.Csnakegrid* snakeGrid;
    private string? parameterFileName;
    #region Public Methods

    /// <summary>
    /// Null points, and points that TryConvertGeodeticToGrid rejects, are skipped rather than
    /// failing the call. The method returns null, after logging a warning, when no best-fit ray can
    /// be found or when the box centre cannot be converted back.
    /// </summary>
    public SnakeGridConverterParam? CreateConverterParameters(IEnumerable<IPoint2> points)
    {
        if (points == null)
        {
            throw new ArgumentNullException(nameof(points));
        }
        List<IPoint3> pointList = new List<IPoint3>();
        // Starts undefined, so the first converted point defines the box and every later point can
        // only widen it.
        AxisAlignedBox boundingBox = AxisAlignedBox.UndefinedBox;
        foreach (IPoint2? point in points)
        {
            if (point != null)
            {
                double north = point.GetY();
                double east = point.GetX();
                double num;
                double py;
                if (TryConvertGeodeticToGrid(east, north, out num, out py))
                {
                    Point3 point3 = new Point3(num, py);
                    point3.ExtendBoundingBox(ref boundingBox);
                    pointList.Add(point3);
                }
            }
        }
        Ray3? bestFitRay = null;
        // The fitted ray's direction supplies the skew angle further down; with too few usable
        // points the fit fails and the method gives up.
        if (Ray3.TryCalculateBestFitRay(pointList, ref bestFitRay) == false)
        {
            string message = "Could not calculate the Snake Grid azimuth value.";
            Logger.Warn(message);
            return null;
        }
        var param = new SnakeGridConverterParam()
        {
            Kind = SnakeGridDeterminationKind.Define
        };
        // Spacings are truncated to whole units only for the alignment step, so a spacing of 12.7
        // aligns on a 12-unit grid, while the one-spacing margin below uses the full value.
        int spacingEastWest = (int)param.SpacingEastWest;
        int spacingNorthSouth = (int)param.SpacingNorthSouth;
        Vector2D vector2D;
        Vector2D vector2D2;
        GetNormalizedExtents(boundingBox.Min.X, boundingBox.Min.Y, boundingBox.Max.X, boundingBox.Max.Y, spacingEastWest, spacingNorthSouth, out vector2D, out vector2D2);
        double num2 = param.SpacingEastWest;
        double num3 = param.SpacingNorthSouth;
        // X carries the north-south spacing and Y the east-west spacing, matching how
        // GetNormalizedExtents pairs X with spacingNorthSouth; the south-west corner moves one
        // spacing down and the north-east corner one spacing up.
        Vector2D d = new Vector2D(num3, num2);
        Vector2D vector2D3 = vector2D - d;
        param.SouthWestCorner = vector2D3;
        Vector2D vector2D4 = vector2D2 + d;
        param.NorthEastCorner = vector2D4;
        double num4 = boundingBox.Center.Y;
        double num5 = boundingBox.Center.X;
        double north2;
        double east2;
        // The box centre is passed with X as the first argument, and the two results become the
        // projection origin Phi0 and Lambda0.
        if (TryConvertGridToGeodetic(num5, num4, out north2, out east2) == false)
        {
            string message2 = "Could not calculate the Snake Grid center meridian and latitude of origin.";
            Logger.Warn(message2);
            return null;
        }
        var rectifiedSkewedOrthometric = new RectifiedSkewedOrthometric();
        // Provisional false offsets taken from the negated box centre; they are used only to build
        // the evaluator below and are replaced when ToLocalGrid succeeds.
        rectifiedSkewedOrthometric.FalseN = -boundingBox.Center.X;
        rectifiedSkewedOrthometric.FalseE = -boundingBox.Center.Y;
        rectifiedSkewedOrthometric.Phi0 = north2;
        rectifiedSkewedOrthometric.Lambda0 = east2;
        rectifiedSkewedOrthometric.OriginKind = OriginKind.Center;
        rectifiedSkewedOrthometric.AngleKind = AngleKind.ReferenceLine;
        // Skew angle from the ray direction: atan(Y/X) lies strictly between -π/2 and π/2, and a
        // direction with X equal to 0 gets π/2 instead of a division by zero; direction (1, 1)
        // gives π/4.
        double num8 = (bestFitRay!.Value.Direction.X == 0.0) ? 1.5707963267948966 : System.Math.Atan(bestFitRay!.Value.Direction.Y / bestFitRay!.Value.Direction.X);
        rectifiedSkewedOrthometric.Angle = num8;
        rectifiedSkewedOrthometric.Scale = 1.0;
        rectifiedSkewedOrthometric.Rectify = true;
        // The evaluator is disposed in finally whether ToLocalGrid succeeds, fails or throws; on
        // failure the provisional offsets stay.
        ITransformationSetEvaluator transformationSetEvaluator = null;
        try
        {
            transformationSetEvaluator = new TransformationSetEvaluator(CreateTransformationSet(param.Ellipsoid!, rectifiedSkewedOrthometric));
            double lambda = rectifiedSkewedOrthometric.Lambda0;
            double phi = rectifiedSkewedOrthometric.Phi0;
            double num9;
            double num10;
            // Projects the origin through the set built with the provisional offsets and stores
            // the negated northing and easting as the final false offsets.
            if (ToLocalGrid(transformationSetEvaluator, phi, lambda, out num9, out num10))
            {
                rectifiedSkewedOrthometric.FalseN = -num9;
                rectifiedSkewedOrthometric.FalseE = -num10;
            }
        }
        finally
        {
            if (transformationSetEvaluator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
        param.ProjectionParameters = rectifiedSkewedOrthometric;
        return param;
    }

    /// <summary>
    /// 根据蛇形网格转换器参数创建CSCS场文件
    /// </summary>
    /// <param name="targetFileName">目标文件名</param>
    /// <param name="converterParameters">转换器参数</param>
    /// <returns>如果创建成功返回true，否则返回false</returns>
    public bool CreateCSCSFieldFile(SnakeGridConverterParam converterParameters, string targetFileName)
    {
        // Throws for null parameters, a missing ellipsoid or projection, a NaN in either corner,
        // an empty target name, or a projection other than RectifiedSkewedOrthometric.
        if (converterParameters == null)
        {
            throw new ArgumentNullException(nameof(converterParameters));
        }
        if (converterParameters.Ellipsoid == null)
        {
            throw new ArgumentException(nameof(converterParameters));
        }
        if (converterParameters.ProjectionParameters == null)
        {
            throw new ArgumentException(nameof(converterParameters));
        }
        Vector2D southWestCorner = converterParameters.SouthWestCorner;
        // A NaN component in either corner skips straight to the throw at the end of the method.
        if (!southWestCorner.IsPartialNaN)
        {
            Vector2D northEastCorner = converterParameters.NorthEastCorner;
            if (!northEastCorner.IsPartialNaN)
            {
                if (string.IsNullOrEmpty(targetFileName))
                {
                    throw new ArgumentNullException(nameof(targetFileName));
                }
                if (!(converterParameters.ProjectionParameters is RectifiedSkewedOrthometric))
                {
                    throw new ArgumentException("projectionParameters");
                }
                Vector2D northEastCorner2 = converterParameters.NorthEastCorner;
                Vector2D southWestCorner2 = converterParameters.SouthWestCorner;
                double d = northEastCorner2.X - southWestCorner2.X;
                double d2 = northEastCorner2.Y - southWestCorner2.Y;
                // Node counts include both end points and round to the nearest step: a 600-unit
                // span with spacing 100 gives (uint)(6 + 0.5) + 1 = 7 nodes, and a 640-unit span
                // gives (uint)6.9 + 1 = 7 as well.
                uint num = (uint)(d / converterParameters.SpacingNorthSouth + 0.5) + 1U;
                uint num2 = (uint)(d2 / converterParameters.SpacingEastWest + 0.5) + 1U;
                List<Vector3D> list = new List<Vector3D>();
                ITransformationSetEvaluator transformationSetEvaluator = null;
                try
                {
                    double spacingNorthSouth = converterParameters.SpacingNorthSouth;
                    double spacingEastWest = converterParameters.SpacingEastWest;
                    IProjectionParam projectionParameters = converterParameters.ProjectionParameters;
                    transformationSetEvaluator = new TransformationSetEvaluator(CreateTransformationSet(converterParameters.Ellipsoid, projectionParameters));
                    // The outer loop walks X (north-south) and the inner loop walks Y (east-west),
                    // so the list fills row by row with num * num2 entries in that order.
                    for (uint num3 = 0; num3 < num; num3++)
                    {
                        double num4 = southWestCorner2.X + (double)num3 * spacingNorthSouth;
                        for (uint num5 = 0; num5 < num2; num5++)
                        {
                            // Each node starts as NaN and stays NaN if either conversion fails,
                            // which keeps exactly one entry per node so list positions still line
                            // up with the grid.
                            Vector3D nan = Vector3D.NaN;
                            double num6 = southWestCorner2.Y + (double)num5 * spacingEastWest;
                            double longitude;
                            double latitude;
                            if (ToWGS84Ellipsoidal(transformationSetEvaluator, num4, num6, out longitude, out latitude))
                            {
                                double northing;
                                double easting;
                                if (TryConvertGeodeticToGrid(longitude, latitude, out northing, out easting))
                                {
                                    // Stores the grid result minus the node's own coordinates,
                                    // with the east difference in X, the north difference in Y and
                                    // zero height.
                                    Vector3D vector3D = new Vector3D(easting - num6, northing - num4, 0.0);
                                    nan = vector3D;
                                }
                            }
                            list.Add(nan);
                        }
                    }
                }
                finally
                {
                    if (transformationSetEvaluator is IDisposable disposable)
                    {
                        disposable.Dispose();
                    }
                }
                CscsFieldFileConverterParam cscsFieldFileConverterParam = new CscsFieldFileConverterParam();
                cscsFieldFileConverterParam.NorthEastCorner = northEastCorner2;
                cscsFieldFileConverterParam.SouthWestCorner = southWestCorner2;
                cscsFieldFileConverterParam.SpacingNorthSouth = converterParameters.SpacingNorthSouth;
                cscsFieldFileConverterParam.SpacingEastWest = converterParameters.SpacingEastWest;
                cscsFieldFileConverterParam.InterpolationKind = converterParameters.InterpolationKind;
                cscsFieldFileConverterParam.ModelKind = converterParameters.ModelKind;
                cscsFieldFileConverterParam.SystemKind = converterParameters.SystemKind;
                cscsFieldFileConverterParam.DatumKind = converterParameters.DatumKind;
                cscsFieldFileConverterParam.CountryKind = converterParameters.CountryKind;
                cscsFieldFileConverterParam.TargetFilename = targetFileName;
                cscsFieldFileConverterParam.OriginalFilename = Path.GetFileNameWithoutExtension(targetFileName);
                // Convert receives the node list in the row order built above, together with the
                // corners and spacings that describe its shape.
                new CscsFieldFileConverter().Convert(list, cscsFieldFileConverterParam);
                // Success is judged by whether the target file exists after Convert returns.
                return File.Exists(targetFileName);
            }
        }
        // Reached only when a corner has a NaN component.
        throw new ArgumentException("converterParameters");
    }

    /// <summary>
    /// Frees the native grid through Dispose(true) and suppresses finalization; KeepAlive keeps the
    /// object reachable until these calls finish.
    /// </summary>
    public unsafe void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
    #endregion
    #region InitializationAndDisposal

    protected void Dispose(bool disposing)
    {
        if (disposing)
        {
            // ReleaseSnakeGrid also marks the instance as disposed.
            ReleaseSnakeGrid();
        }
        else
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Destroys the native grid and then frees its 1568 bytes, which matches Csnakegrid's declared
    /// size. The pointer is nulled, so a repeated call skips both steps, and disposed is set either
    /// way.
    /// </summary>
    private unsafe void ReleaseSnakeGrid()
    {
        SnakeGrid.Csnakegrid* grid = snakeGrid;
        if (grid != null)
        {
            NativeMethods.DestroySnakeGrid(grid);
            NativeMethods.Delete(grid, 1568UL);
            snakeGrid = null;
        }
        disposed = true;
    }
    #endregion
    #region Private Methods

    private void ThrowIfDisposed()
    {
        // Set only by ReleaseSnakeGrid; the exception message is the runtime type's full name.
        if (disposed)
        {
            throw new ObjectDisposedException(GetType().FullName);
        }
    }

    private unsafe void ThrowIfNotInitialized()
    {
        if (snakeGrid == null)
        {
            throw new InvalidOperationException("SnakeGrid is not initialized.");
        }
        // Keeps this instance reachable until after the pointer check.
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Builds a LocalAverage transformation set that targets the WGS84 datum, wrapping the given
    /// projection parameters in a new Projection; both public methods evaluate through it.
    /// </summary>
    private static ITransformationSet CreateTransformationSet(IEllipsoid ellipsoid, IProjectionParam projectionParameters)
    {
        ITransformationSet transformationSet = new TransformationSet();
        transformationSet.Ellipsoid = ellipsoid;
        transformationSet.Projection = new Projection();
        transformationSet.Projection.ProjectionParam = projectionParameters;
        transformationSet.TransformationSetKind = TransformationSetKind.LocalAverage;
        transformationSet.TargetDatum = GeodeticDatumKind.WGS84Datum;
        return transformationSet;
    }

    /// <summary>
    /// Outputs start as NaN and are filled from the evaluator's X and Y only on success. True comes
    /// back only when both outputs are non-NaN, so a reported success with NaN coordinates still
    /// counts as failure.
    /// </summary>
    private static bool ToWGS84Ellipsoidal(ITransformationSetEvaluator transformationSetEvaluator, double northing, double easting, out double latitude, out double longitude)
    {
        IPosition position = null;
        latitude = double.NaN;
        longitude = double.NaN;

        bool flag;
        IPosition position2 = new Position(CoordinateReferenceSystem.LocalGrid, northing, easting, 0.0, DimensionKind.Works2D);
        position = null;
        if (transformationSetEvaluator.ToWGS84Ellipsoidal(position2, out position))
        {
            latitude = ((IPoint2)position).GetX();
            longitude = ((IPoint2)position).GetY();
        }
        flag = double.IsNaN(latitude) == false && double.IsNaN(longitude) == false;

        return flag;

    }
    /// <summary>
    /// Mirrors ToWGS84Ellipsoidal: a 2D WGS84 position at zero height goes to the local grid, X is
    /// read as northing and Y as easting, and the result is true only when both are non-NaN.
    /// </summary>
    private static bool ToLocalGrid(ITransformationSetEvaluator transformationSetEvaluator, double latitude, double longitude, out double northing, out double easting)
    {
        IPosition position = null;
        northing = double.NaN;
        easting = double.NaN;

        bool flag;
        IPosition position2 = new Position(CoordinateReferenceSystem.WGS84, latitude, longitude, 0.0, DimensionKind.Works2D);
        position = null;
        if (transformationSetEvaluator.ToLocalGrid(position2, out position))
        {
            northing = ((IPoint2)position).GetX();
            easting = ((IPoint2)position).GetY();
        }
        flag = double.IsNaN(northing) == false && double.IsNaN(easting) == false;

        return flag;

    }

    /// <summary>
    /// Rounds each coordinate to an integer (Math.Round rounds half to even, so 2.5 becomes 2) and
    /// aligns it with C#'s remainder, which keeps the dividend's sign. With spacing 100, a
    /// south-west X of 250 gives 250 - 50 = 200, and -250 gives -250 + 50 - 100 = -300. A
    /// north-east X of 250 gives 0 - 50 + 250 = 200, and -250 gives 100 + 50 - 250 = -100.
    /// </summary>
    private static void GetNormalizedExtents(double southWestCornerX, double southWestCornerY, double northEastCornerX, double northEastCornerY, int spacingEastWest, int spacingNorthSouth, out Vector2D southWestCorner, out Vector2D northEastCorner)
    {
        int num4 = (int)System.Math.Floor(System.Math.Round(southWestCornerX));
        int num5 = (int)System.Math.Floor(System.Math.Round(southWestCornerY));
        int num6 = (int)System.Math.Floor(System.Math.Round(northEastCornerX));
        int num7 = (int)System.Math.Floor(System.Math.Round(northEastCornerY));
        double num8 = (double)((num5 >= 0) ? 0 : spacingEastWest);
        double num9 = (double)num5 - (double)(num5 % spacingEastWest) - num8;
        double num10 = (double)((num4 >= 0) ? 0 : spacingNorthSouth);
        southWestCorner = new Vector2D((double)num4 - (double)(num4 % spacingNorthSouth) - num10, num9);
        double num11 = (double)((num7 >= 0) ? 0 : spacingEastWest);
        double num12 = num11 - (double)(num7 % spacingEastWest) + (double)num7;
        double num13 = (double)((num6 >= 0) ? 0 : spacingNorthSouth);
        northEastCorner = new Vector2D(num13 - (double)(num6 % spacingNorthSouth) + (double)num6, num12);
    }
    #endregion

}
