using EVRILIX.UAV.RawDataReader;
using System.Collections.Generic;

namespace EVRILIX.UAV.MetaData
{
    /// <summary>
    /// The context is an object which is going to help
    /// user to match the right photos inside the right Trek
    /// </summary>
    public class FlightContext
    {
        //the name where the flight got some data...
        //we assume one folder = one flight....
        private string folderName;

        //the struct which is used to store the Maker time Info
        private List<TimeAndPositionContext> timeProcessed;

        //the struct which is used to store the UAV postition info
        private SortedList<double, UAVPosition> positions;

        public string FlightFolderName { get => folderName; set => folderName = value; }
        /// <summary>
        /// Not set by the constructor, so it stays null until it is assigned.
        /// </summary>
        public List<TimeAndPositionContext> TimePositionContext { get => timeProcessed; set => timeProcessed = value; }
        /// <summary>
        /// A SortedList keyed by double keeps the positions in key order, and a key cannot appear
        /// twice.
        /// </summary>
        public SortedList<double, UAVPosition> Positions { get => positions; private set => positions = value; }

        /// <summary>
        /// Flight context handler
        /// </summary>
        /// <param name="flName">the Flight folder name where we are working</param>
        /// <param name="pos">the positions of the UAV</param>
        public FlightContext(string flName, SortedList<double, UAVPosition> pos)
        {
            FlightFolderName = flName;
            positions = pos;
        }
    }
}
