// Stand-in for the native coordinate engine functions that 115's C++/CLI evaluators call (the engine is
// not in the repo). It converts between geocentric and geographic coordinates on the WGS84 and the set's
// local ellipsoid, with an identity datum shift when the set has no datum transformation. Map projections,
// datum transformations, geoid/CSCS grids and the transformers are refused.
using System;
using System.Runtime.InteropServices;
using NativeCoordinateTypes;
using NativeSproutStructs;

internal static unsafe class Module1
{
    private const double Wgs84SemiMajorAxis = 6378137.0;
    private const double Wgs84Flattening = 1.0 / 298.257223563;

    internal static T* New<T>() where T : unmanaged
    {
        T* p = (T*)Marshal.AllocHGlobal(sizeof(T) == 0 ? 1 : sizeof(T));
        *p = default(T);
        return p;
    }

    internal static void Delete(void* p)
    {
        if (p != null) Marshal.FreeHGlobal((IntPtr)p);
    }

    internal static EllipsoidC* CreateEllipsoid(double semiMajorAxis, double flattening)
    {
        EllipsoidC* e = New<EllipsoidC>();
        e->SemiMajorAxis = semiMajorAxis;
        e->Flattening = flattening;
        return e;
    }

    internal static TransformationSetC* CreateTransformationSet(TransformationSetC.KindT kind, bool hasDatumTransformation)
    {
        TransformationSetC* t = New<TransformationSetC>();
        t->Kind = kind;
        t->HasDatumTransformation = hasDatumTransformation;
        return t;
    }

    internal static ConverterC* CreateConverter(TransformationSetC* transformationSet, EllipsoidC* ellipsoid)
    {
        ConverterC* c = New<ConverterC>();
        c->TransformationSet = transformationSet;
        c->Ellipsoid = ellipsoid;
        return c;
    }

    internal static TransformationSetC.KindT GetTransformationSetKind(TransformationSetC* transformationSet)
    {
        return transformationSet->Kind;
    }

    internal static bool AreDatumAndCoordSystemEqual(ConverterC* converter,
        CoordinateReferenceSystemC.GeodeticDatumKindT sourceDatum, CoordinateReferenceSystemC.CoordSystemKindT sourceSystem,
        CoordinateReferenceSystemC.GeodeticDatumKindT targetDatum, CoordinateReferenceSystemC.CoordSystemKindT targetSystem)
    {
        // Only what ConvertCoordinate can do counts as convertible.
        bool systemsOk = IsGeodetic(sourceSystem) && IsGeodetic(targetSystem);
        bool datumsOk = sourceDatum != CoordinateReferenceSystemC.GeodeticDatumKindT.GeodeticDatumKind_None
                        && targetDatum != CoordinateReferenceSystemC.GeodeticDatumKindT.GeodeticDatumKind_None
                        && (sourceDatum == targetDatum || !converter->TransformationSet->HasDatumTransformation);
        return systemsOk && datumsOk;
    }

    private static bool IsGeodetic(CoordinateReferenceSystemC.CoordSystemKindT kind)
    {
        return kind == CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Geocentric
               || kind == CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Geographic;
    }

    /// <summary>
    /// Converts one point between frames. Geographic coordinates are latitude, longitude (radians) and
    /// height; an orthometric height (source or target side) is height above the geoid and needs a valid
    /// undulation. Returns false for what this stand-in can't do.
    /// </summary>
    internal static bool ConvertCoordinate(ConverterC* converter, CoordinateFrameT source, CoordinateFrameT target,
        double* input, bool sourceOrthoHeight, bool targetOrthoHeight, double undulation, bool isValidUndulation, double* output)
    {
        if (converter == null || input == null || output == null) return false;
        if (IsGrid(source) || IsGrid(target)) return false;
        bool sourceLocal = source == CoordinateFrameT.LocalCartesian || source == CoordinateFrameT.LocalEllipsoidal;
        bool targetLocal = target == CoordinateFrameT.LocalCartesian || target == CoordinateFrameT.LocalEllipsoidal;
        if (sourceLocal != targetLocal && converter->TransformationSet->HasDatumTransformation) return false;
        if (!isValidUndulation && ((sourceOrthoHeight && IsEllipsoidal(source)) || (targetOrthoHeight && IsEllipsoidal(target)))) return false;

        double x = input[0], y = input[1], z = input[2];
        if (IsEllipsoidal(source))
        {
            double h = sourceOrthoHeight ? z + undulation : z;
            ToGeocentric(sourceLocal ? converter->Ellipsoid : null, x, y, h, out x, out y, out z);
        }
        if (IsEllipsoidal(target))
        {
            ToGeographic(targetLocal ? converter->Ellipsoid : null, x, y, z, out x, out y, out z);
            if (targetOrthoHeight) z -= undulation;
        }
        output[0] = x;
        output[1] = y;
        output[2] = z;
        return true;
    }

    private static bool IsGrid(CoordinateFrameT frame)
    {
        return frame == CoordinateFrameT.LocalGrid || frame == CoordinateFrameT.LocalMathGrid;
    }

    private static bool IsEllipsoidal(CoordinateFrameT frame)
    {
        return frame == CoordinateFrameT.WGS84Ellipsoidal || frame == CoordinateFrameT.LocalEllipsoidal;
    }

    private static void ToGeocentric(EllipsoidC* e, double lat, double lon, double h, out double x, out double y, out double z)
    {
        double a = e != null ? e->SemiMajorAxis : Wgs84SemiMajorAxis;
        double f = e != null ? e->Flattening : Wgs84Flattening;
        double e2 = f * (2.0 - f);
        double sinLat = Math.Sin(lat);
        double n = a / Math.Sqrt(1.0 - e2 * sinLat * sinLat);
        x = (n + h) * Math.Cos(lat) * Math.Cos(lon);
        y = (n + h) * Math.Cos(lat) * Math.Sin(lon);
        z = (n * (1.0 - e2) + h) * sinLat;
    }

    private static void ToGeographic(EllipsoidC* e, double x, double y, double z, out double lat, out double lon, out double h)
    {
        double a = e != null ? e->SemiMajorAxis : Wgs84SemiMajorAxis;
        double f = e != null ? e->Flattening : Wgs84Flattening;
        double e2 = f * (2.0 - f);
        double p = Math.Sqrt(x * x + y * y);
        lon = Math.Atan2(y, x);
        lat = Math.Atan2(z, p * (1.0 - e2));
        double n = a;
        for (int i = 0; i < 10; i++)
        {
            double sinLat = Math.Sin(lat);
            n = a / Math.Sqrt(1.0 - e2 * sinLat * sinLat);
            lat = Math.Atan2(z + e2 * n * sinLat, p);
        }
        h = Math.Abs(Math.Cos(lat)) > 1e-10 ? p / Math.Cos(lat) - n : Math.Abs(z) - a * (1.0 - f);
    }

    private static void Convert(ConverterC* converter, CoordinateFrameT source, CoordinateFrameT target, double* input,
        bool isOrthoHeight, float undulation, bool isValidUndulation, double* output)
    {
        if (!ConvertCoordinate(converter, source, target, input, isOrthoHeight, isOrthoHeight, undulation, isValidUndulation, output))
            throw new NotSupportedException("The native coordinate engine is not available: cannot convert from " + source + " to " + target);
    }

    internal static void ConvertCoordinateWithMarshal(ConverterC* c, double* input, bool isOrthoHeight, float undulation, bool isValidUndulation, double* output)
    {
        Convert(c, CoordinateFrameT.LocalGrid, CoordinateFrameT.LocalMathGrid, input, isOrthoHeight, undulation, isValidUndulation, output);
    }

    internal static void ConvertCoordinateWithMarshalB(ConverterC* c, double* input, bool isOrthoHeight, float undulation, bool isValidUndulation, double* output)
    {
        Convert(c, CoordinateFrameT.LocalEllipsoidal, CoordinateFrameT.LocalMathGrid, input, isOrthoHeight, undulation, isValidUndulation, output);
    }

    internal static void ConvertCoordinateWithMarshalC(ConverterC* c, double* input, bool isOrthoHeight, float undulation, bool isValidUndulation, double* output)
    {
        Convert(c, CoordinateFrameT.LocalCartesian, CoordinateFrameT.LocalMathGrid, input, isOrthoHeight, undulation, isValidUndulation, output);
    }

    internal static void ConvertCoordinateWithMarshalD(ConverterC* c, double* input, bool isOrthoHeight, float undulation, bool isValidUndulation, double* output)
    {
        Convert(c, CoordinateFrameT.WGS84Cartesian, CoordinateFrameT.LocalMathGrid, input, isOrthoHeight, undulation, isValidUndulation, output);
    }

    internal static void ConvertToSimpleCoordinate(ConverterC* c, double* input, double* output)
    {
        Convert(c, CoordinateFrameT.LocalMathGrid, CoordinateFrameT.LocalGrid, input, false, 0f, false, output);
    }

    /// <summary>No geoid model can be read here, so no undulation is known.</summary>
    internal static bool CalculateUndulation(ConverterC* converter, CoordinateFrameT source, double* input, out double undulation)
    {
        undulation = double.NaN;
        return false;
    }

    internal static void ProjectGeodeticToGrid(MapProjectionC* projection, double latitude, double longitude, out double northing, out double easting)
    {
        throw new NotSupportedException("The native coordinate engine is not available: no map projection");
    }

    internal static void ProjectGridToGeodetic(MapProjectionC* projection, double northing, double easting, out double latitude, out double longitude)
    {
        throw new NotSupportedException("The native coordinate engine is not available: no map projection");
    }

    internal static double CalculateProjectionFactor(MapProjectionC* projection, bool convergence, bool isGrid, double x, double y)
    {
        throw new NotSupportedException("The native coordinate engine is not available: no map projection");
    }

    /// <summary>
    /// Resets a collocation parameter block (16 bytes) to its empty state.
    /// </summary>
    internal static void ResetCollocationParameter(void* collocationParameter)
    {
        byte* block = (byte*)collocationParameter;
        for (int i = 0; block != null && i < 16; i++) block[i] = 0;
    }

    private static void Refuse()
    {
        throw new NotSupportedException("The native coordinate engine is not available: no transformer");
    }

    internal static void ApplyTransformer(TransformerC* t, double* input, double* output) { Refuse(); }
    internal static void ApplyTransformerAlt(TransformerC* t, double* input, double* output) { Refuse(); }
    internal static void ApplyTransformerSimple(TransformerC* t, double* input, double* output) { Refuse(); }
    internal static void ApplyTransformerWithoutResiduals(TransformerC* t, double* input, double* output) { Refuse(); }
    internal static void ApplyTransformerResiduals(TransformerC* t, double* input, ResidualDistributionC* r, double* output) { Refuse(); }
    internal static void ApplyTransformerResidualsAlt(TransformerC* t, double* input, ResidualDistributionC* r, double* output) { Refuse(); }
    internal static void ApplyTransformerWithDistribution(TransformerC* t, double* input, ResidualDistributionC* r, double* output) { Refuse(); }
    internal static void ApplyTransformerResidualDistribution(TransformerC* t, double* input, ResidualDistributionC* r, double* output) { Refuse(); }
}
