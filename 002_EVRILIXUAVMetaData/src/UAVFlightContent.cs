/*
 * Holds the data gathered for one flight as plain get/set properties over private fields: raw
 * event lists, time references keyed by timestamp, positions and orientations keyed by a numeric
 * value, gimbal orientations, image groups, image flights and an event flight. No member derives
 * or checks anything, and each property hands out or replaces the stored object itself, so callers
 * share and can change the same collections. Only the image flight list is created by the
 * constructor, and every other member stays null until a caller assigns it.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace EVRILIX.UAV.MetaData
{
    public class UAVFlightContent
    {
        private string flightFolderName;

        private List<ImageGroup> imageGroups;

        private List<EVRILIX.UAV.RawDataReader.UAVEvent> evts;

        private List<EVRILIX.UAV.RawDataReader.UAVEvent> mainLogEvts;

        /// <summary>
        /// SortedList keeps entries in ascending timestamp order, and adding a DateTime key that is
        /// already present throws, so two events with the same time cannot both be stored here.
        /// </summary>
        private SortedList<DateTime, EVRILIX.UAV.RawDataReader.UAVEvent> timeReferences;

        /// <summary>
        /// Keyed by a double and kept in ascending order. As with any SortedList, a repeated key
        /// throws on Add, and a lookup needs the exact double value.
        /// </summary>
        private SortedList<double, EVRILIX.UAV.RawDataReader.UAVPosition> positions;

        private SortedList<double, EVRILIX.UAV.RawDataReader.UAVOrientation> orientations;

        /// <summary>
        /// Kept apart from orientations, so gimbal readings and the other orientation readings can
        /// have different keys.
        /// </summary>
        private SortedList<double, EVRILIX.UAV.RawDataReader.UAVOrientation> gimbalOrientations;

        /// <summary>
        /// This is the only collection made in the constructor, so Imageflights is non-null on a
        /// new instance unless a caller assigns null.
        /// </summary>
        private List<Flight<ImageGroup, ImageInformation>> imageflights;

        private Flight<EventGroup, EVRILIX.UAV.RawDataReader.UAVEvent> eventFlight;


        public string FlightFolderName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.flightFolderName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.flightFolderName = value;
            }
        }

        public List<EVRILIX.UAV.RawDataReader.UAVEvent> Evts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.evts;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.evts = value;
            }
        }

        public SortedList<double, EVRILIX.UAV.RawDataReader.UAVPosition> Positions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.positions;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.positions = value;
            }
        }

        public SortedList<double, EVRILIX.UAV.RawDataReader.UAVOrientation> Orientations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.orientations;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.orientations = value;
            }
        }

        public SortedList<double, EVRILIX.UAV.RawDataReader.UAVOrientation> GimbalOrientations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.gimbalOrientations;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.gimbalOrientations = value;
            }
        }

        public SortedList<DateTime, EVRILIX.UAV.RawDataReader.UAVEvent> TimeReferences
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.timeReferences;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.timeReferences = value;
            }
        }

        public List<ImageGroup> ImageGroups
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.imageGroups;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stores the caller's list itself, so later changes the caller makes to that list
                // show through ImageGroups.
                this.imageGroups = value;
            }
        }

        public List<Flight<ImageGroup, ImageInformation>> Imageflights
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.imageflights;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.imageflights = value;
            }
        }

        /// <summary>
        /// A single Flight that groups events, unlike Imageflights, which holds a list of image
        /// Flights.
        /// </summary>
        public Flight<EventGroup, EVRILIX.UAV.RawDataReader.UAVEvent> EventFlight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.eventFlight;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.eventFlight = value;
            }
        }

        /// <summary>
        /// Kept apart from Evts; nothing here links or merges the two lists.
        /// </summary>
        public List<EVRILIX.UAV.RawDataReader.UAVEvent> MainLogEvts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mainLogEvts;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.mainLogEvts = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UAVFlightContent()
        {
            this.imageflights = new List<Flight<ImageGroup, ImageInformation>>();
        }
    }
}
