// Stand-in for the maker's list of ROS topic names (EVRILIX UAV helper library, not in the repo).
namespace EVRILIX.UAV.GenericHelpers
{
    public static class UavRosTopics
    {
        public const string DronecoreGpsTimeRef = "/dronecore/gps_time_ref";
        public const string LowCostGpsTimeRef = "/lowcost/gps_time_ref";
        public const string GimbalTimeRef = "/gimbal/time_ref";
        public const string DronecoreDataQuaternion = "/dronecore/data/quaternion";
        public const string GimbalAnglesShort = "/gimbal/angles";
        public const string CamTriggerDebugShort = "/camera/trigger_debug";
    }
}
