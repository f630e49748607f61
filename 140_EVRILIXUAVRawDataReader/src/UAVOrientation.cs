/*
 * Plain mutable container for one attitude reading: roll, pitch, heading and sequence number.
 */
namespace EVRILIX.UAV.RawDataReader
{
    public class UAVOrientation
    {
        public double Roll { get; set; }
        public double Pitch { get; set; }
        public double Heading { get; set; }
        public int SeqNumber { get; set; }
    }
}
