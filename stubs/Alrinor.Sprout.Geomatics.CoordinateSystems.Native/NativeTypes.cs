// Stand-in for the native coordinate engine's structures that 115's C++/CLI evaluators hold by
// pointer (the engine is not in the repo). Only what this stand-in's Module1 reads is given fields.
using System.Runtime.InteropServices;

namespace NativeCoordinateTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EllipsoidC
    {
        public double SemiMajorAxis;
        public double Flattening;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TransformationSetC
    {
        public KindT Kind;
        public bool HasDatumTransformation;

        public enum KindT
        {
            iStandard,
            iResiduals,
            iCollocation
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct ConverterC
    {
        public TransformationSetC* TransformationSet;
        public EllipsoidC* Ellipsoid;
    }

    public struct ProjectionC { }
    public struct ProjectionParamC { }
    public struct MapProjectionC { }
    public struct TransformationC { }
    public struct TransformationParamC { }
    public struct GeoidModelC { }
    public struct CSCSModelC { }
    public struct TransformerC { }
    public struct ResidualDistributionC { }

    /// <summary>The frames the converter works between.</summary>
    public enum CoordinateFrameT
    {
        WGS84Cartesian,
        WGS84Ellipsoidal,
        LocalCartesian,
        LocalEllipsoidal,
        LocalGrid,
        LocalMathGrid
    }
}

namespace NativeSproutStructs
{
    public struct CoordinateReferenceSystemC
    {
        public enum CoordSystemKindT
        {
            CoordSystemKind_None,
            CoordSystemKind_Geocentric,
            CoordSystemKind_Geographic,
            CoordSystemKind_Grid,
            CoordSystemKind_Projection
        }

        public enum GeodeticDatumKindT
        {
            GeodeticDatumKind_None,
            GeodeticDatumKind_WGS84,
            GeodeticDatumKind_Local
        }
    }
}
