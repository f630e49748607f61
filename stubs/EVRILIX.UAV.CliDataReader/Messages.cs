// Stand-in for the message classes of the C++/CLI ROS bag reader (EVRILIX.UAV.CliDataReader):
// plain holders of the fields that the callers read.
namespace EVRILIX.UAV.CliDataReader
{
    public class Header
    {
        public uint Seq; public double SecStamp; public double NsecStamp; public string FrameId = "";
        public uint seq() { return Seq; }
        public double secStamp() { return SecStamp; }
        public double nsecStamp() { return NsecStamp; }
        public string frameId() { return FrameId; }
    }

    public abstract class Message
    {
        public Header Header = new Header();
        public Header getHeader() { return Header; }
    }

    public class GpsTimeReference : Message
    {
        public double GpsTimeMsec, GpsTimeUsec; public int GpsWeek;
        public double gpsTimeMsec() { return GpsTimeMsec; }
        public double gpsTimeUsec() { return GpsTimeUsec; }
        public int gpsWeek() { return GpsWeek; }
    }

    public class QuaternionStamped : Message
    {
        public double W, X, Y, Z;
        public double w() { return W; }
        public double x() { return X; }
        public double y() { return Y; }
        public double z() { return Z; }
    }

    public class AttitudeAngles : Message
    {
        public double Roll, Pitch, Yaw;
        public double roll() { return Roll; }
        public double pitch() { return Pitch; }
        public double yaw() { return Yaw; }
    }

    public class NavSatFix : Message
    {
        public double Longitude, Latitude, Altitude;
        public double longitude() { return Longitude; }
        public double latitude() { return Latitude; }
        public double altitude() { return Altitude; }
    }

    public class LB2Fix : NavSatFix
    {
        public int Year, Month, Day, Hours, Minutes, Seconds, Centiseconds;
        public int LatencyMs, ConfidenceIndicator, DatumId, Dynamics, ExternalAiding, FailureFlag, NumSearchesConducted, Status, Service;
        public float QualityHeightMeters, QualityLatOrNorthingMeters, QualityLonOrEastingMeters, MeanError;
        public double[] Covariance;
        public int year() { return Year; }
        public int month() { return Month; }
        public int day() { return Day; }
        public int hours() { return Hours; }
        public int minutes() { return Minutes; }
        public int seconds() { return Seconds; }
        public int centiseconds() { return Centiseconds; }
        public int latencyMs() { return LatencyMs; }
        public int confidenceIndicator() { return ConfidenceIndicator; }
        public int datumId() { return DatumId; }
        public int dynamics() { return Dynamics; }
        public int externalAiding() { return ExternalAiding; }
        public int failureFlag() { return FailureFlag; }
        public int numSearchesConducted() { return NumSearchesConducted; }
        public float qualityHeightMeters() { return QualityHeightMeters; }
        public float qualityLatOrNorthingMeters() { return QualityLatOrNorthingMeters; }
        public float qualityLonOrEastingMeters() { return QualityLonOrEastingMeters; }
        public int status() { return Status; }
        public int service() { return Service; }
        public float meanError() { return MeanError; }
        public double[] covariance() { return Covariance; }
    }

    public class CameraTriggerEvent : Message
    {
        public int Index, Status;
        public int index() { return Index; }
        public int status() { return Status; }
    }
}
