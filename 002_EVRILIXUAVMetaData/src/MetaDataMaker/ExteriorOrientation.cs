/*
 * Combines the UAV attitude and the gimbal attitude into the camera's exterior orientation. Each
 * attitude is first mapped to a common convention by flipping signs, with π/2 added to the UAV
 * heading. The gimbal angles are then subtracted axis by axis, and the heading is moved back by
 * one 2π step if it reached ±2π.
 */
using System;

using EVRILIX.UAV.RawDataReader;
using System.Runtime.CompilerServices;

namespace EVRILIX.UAV.MetaDataMaker
{
    public class ExteriorOrientation
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UAVOrientation Compute(UAVOrientation uav_attitude, UAVOrientation gimbal_attitude)
        {
            UAVOrientation uav_attitude_reordered = new UAVOrientation();
            uav_attitude_reordered.Roll = uav_attitude.Roll;
            uav_attitude_reordered.Pitch = -uav_attitude.Pitch;
            // Example: a UAV heading of -2π becomes 2.5π here. With a gimbal heading of 0, the
            // result 2.5π is reduced once to 0.5π. Only a single 2π correction is applied.
            uav_attitude_reordered.Heading = -uav_attitude.Heading + Math.PI / 2;

            UAVOrientation gimbal_attitude_reordered = new UAVOrientation();
            gimbal_attitude_reordered.Roll = -gimbal_attitude.Roll;
            gimbal_attitude_reordered.Pitch = gimbal_attitude.Pitch;
            gimbal_attitude_reordered.Heading = -gimbal_attitude.Heading;

            UAVOrientation extOri = new UAVOrientation();
            extOri.Roll = uav_attitude_reordered.Roll - gimbal_attitude_reordered.Roll;
            extOri.Pitch = uav_attitude_reordered.Pitch - gimbal_attitude_reordered.Pitch;
            extOri.Heading = uav_attitude_reordered.Heading - gimbal_attitude_reordered.Heading;

            // Heading must be in the [-2PI,2PI] range
            if (extOri.Heading >= 2 * Math.PI)
                extOri.Heading -= 2 * Math.PI;
            else if (extOri.Heading <= -2 * Math.PI)
                extOri.Heading += 2 * Math.PI;

            return extOri;
        }
    }
}
