// Stand-in for the C++/CLI ROS bag reader (EVRILIX.UAV.CliDataReader) that wraps a native
// library not in the repo. It reads nothing: every call gives an empty set of messages.
namespace EVRILIX.UAV.CliDataReader
{
    public static class DataReader
    {
        public static GpsTimeReference[] readEvents(string filename, string topic) { return new GpsTimeReference[0]; }
        public static QuaternionStamped[] readAttitudes(string filename, string topic) { return new QuaternionStamped[0]; }
        public static AttitudeAngles[] readAttitudesAngles(string filename, string topic) { return new AttitudeAngles[0]; }
        public static LB2Fix[] readLB2Fix(string filename) { return new LB2Fix[0]; }
        public static NavSatFix[] readNavSatFix(string filename) { return new NavSatFix[0]; }
        public static CameraTriggerEvent[] readCameraTriggerEvent(string filename, string topic) { return new CameraTriggerEvent[0]; }
    }
}
