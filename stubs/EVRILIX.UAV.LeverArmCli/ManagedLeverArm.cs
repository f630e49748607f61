// Stand-in for the C++/CLI lever-arm engine (EVRILIX.UAV.LeverArmCli) that wraps a native library
// not in the repo. It applies no offset: the camera position is the antenna position.
namespace EVRILIX.UAV.LeverArmCli
{
    public class ManagedLeverArmOffset
    {
        public ManagedLeverArmOffset(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public class ManagedAttitude
    {
        public ManagedAttitude(double pitch, double heading, double roll) { Pitch = pitch; Heading = heading; Roll = roll; }
        public double Pitch { get; }
        public double Heading { get; }
        public double Roll { get; }
    }

    public class ManagedGPSPositionDD
    {
        readonly double lat, lon, alt;
        public ManagedGPSPositionDD(double lat, double lon, double alt) { this.lat = lat; this.lon = lon; this.alt = alt; }
        public double getLat() { return lat; }
        public double getLon() { return lon; }
        public double getAlt() { return alt; }
    }

    public class ManagedLeverArm
    {
        public ManagedLeverArm(ManagedLeverArmOffset antenna, ManagedLeverArmOffset uav, ManagedLeverArmOffset gimbal, double gimbalAxisDistance, double cameraGimbalDistance) { }

        public ManagedGPSPositionDD CalculateLeverArm(ManagedGPSPositionDD antennaPosition, ManagedAttitude vehicle, ManagedAttitude gimbal)
        {
            return new ManagedGPSPositionDD(antennaPosition.getLat(), antennaPosition.getLon(), antennaPosition.getAlt());
        }
    }
}
