// Stand-in for the native forward-intersection engine types (imagingLib), the OpenCV point and
// 3x3 matrix blocks, and the std smart pointers that 088's forward intersection holds. There is
// no imaging engine here: ForwardIntersectionC.Calculate reports NotCalculated for every input.
namespace imagingLib
{
    public struct PoseC
    {
        public double X, Y, Z;
    }

    public struct ForwardIntersectionC
    {
        public enum ForwardIntersectionStatusT { NotCalculated, IncorrectData, Ok, DoesNotConverge, DoesNotDiverge, AllRaysParallel, PointIsBehind, LongDistance, Unknown }

        /// <summary>
        /// Intersects the rays of the given poses and pixels; without the engine nothing is
        /// calculated and point and covariance are left as they are.
        /// </summary>
        public static unsafe ForwardIntersectionStatusT Calculate(PoseC* poses, double* pixels, int count, cv.Point3* point, cv.Matrix3* covariance)
        {
            return count < 2 ? ForwardIntersectionStatusT.IncorrectData : ForwardIntersectionStatusT.NotCalculated;
        }
    }
}

namespace cv
{
    public struct Point3
    {
        public double x, y, z;
    }

    public struct Matrix3
    {
        public double m00, m01, m02, m10, m11, m12, m20, m21, m22;
    }
}

namespace std
{
    public struct PinholeCameraPtr
    {
        public double FocalLength;
    }

    public struct PosePtr
    {
        public imagingLib.PoseC Pose;
    }
}
