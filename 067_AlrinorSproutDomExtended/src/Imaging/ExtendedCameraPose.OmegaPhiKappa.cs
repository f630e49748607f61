namespace Alrinor.Sprout.Dom.Extended.Imaging
{
    using Alrinor.Sprout.Math;

    public sealed partial class ExtendedCameraPose
    {
        /// <summary>
        /// The omega, phi and kappa of an attitude in the local (east, north, up) frame, taken as the source attitudes
        /// of other poses are: X and Y swapped to the grid's northing and easting first.
        /// </summary>
        private static Vector3D LocalGridOmegaPhiKappa(Matrix4D localAttitude)
        {
            var attitude = Matrix4D.SwapXY(localAttitude);
            Matrix4D.ToOmegaPhiKappa(ref attitude, out double phi, out double omega, out double kappa);
            return new Vector3D(omega, phi, kappa);
        }
    }
}
