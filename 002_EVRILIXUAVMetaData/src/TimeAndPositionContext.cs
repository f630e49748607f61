using System;
using EVRILIX.UAV.RawDataReader;

namespace EVRILIX.UAV.MetaData
{
    /// <summary>
    /// Ties one frame to its lever-arm corrected point, its raw point and the two fixes the raw
    /// point was interpolated from.
    /// </summary>
    public class TimeAndPositionContext
    {
        public TimeAndPositionContext(string frameFilename, TimeAndPositionAndAttitude adjustedPosition, TimeAndPositionAndAttitude rawPosition, Tuple<UAVPosition, UAVPosition> interpolationPositions)
        {
            FrameFilename = frameFilename;
            AdjustedPosition = adjustedPosition;
            RawPosition = rawPosition;
            InterpolationPositions = interpolationPositions;
        }

        public string FrameFilename { get; }
        public TimeAndPositionAndAttitude AdjustedPosition { get; }
        public TimeAndPositionAndAttitude RawPosition { get; }
        public Tuple<UAVPosition, UAVPosition> InterpolationPositions { get; }
    }
}
