/*
 * Bundles an event flight and an image flight with the data needed to build a MatchResult in one
 * of two modes. The first constructor records one event index and one image index for
 * createMatchResult. The second stores an image sequence and an event sequence for
 * createMatchResultNonUniform. Each constructor leaves the other mode's data unset, so a caller
 * should use the factory method that matches the constructor it chose.
 */
using EVRILIX.UAV.RawDataReader;
using System;
using System.Collections.Generic;

namespace EVRILIX.UAV.MetaData
{
    public class MatchedData
    {
        /// <summary>
        /// Set only by the sequence constructor and null otherwise; it goes unchanged to
        /// MatchResult together with offsetOfEvents.
        /// </summary>
        private List<ValueTuple<int, TimeSpan>> garminImageSequence;

        private List<Tuple<int, TimeSpan>> offsetOfEvents;

        private List<Tuple<int, ImageInformation>> imgNotMatchedData;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MatchedData(Flight<EventGroup, UAVEvent> evt, Flight<ImageGroup, ImageInformation> img, int evtIndex, int imgIndex)
        {
            imgNotMatchedData = new List<Tuple<int, ImageInformation>>();
            FlightEvent = evt;
            FlightImage = img;
            MatchEventIndex = evtIndex;
            MatchImageIndex = imgIndex;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MatchedData(Flight<EventGroup, UAVEvent> evt, Flight<ImageGroup, ImageInformation> img, 
            List<ValueTuple<int, TimeSpan>> imageSequence, List<Tuple<int,TimeSpan>> evtsSequence)
        {
            imgNotMatchedData = new List<Tuple<int, ImageInformation>>();
            FlightEvent = evt;
            FlightImage = img;
            garminImageSequence = imageSequence;
            offsetOfEvents = evtsSequence;
        }
        
        /// <summary>
        /// Set only by the index constructor; after the sequence constructor this and
        /// MatchImageIndex stay 0 unless assigned through their setters.
        /// </summary>
        public int MatchEventIndex { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        public int MatchImageIndex { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        public Flight<EventGroup, UAVEvent> FlightEvent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        public Flight<ImageGroup, ImageInformation> FlightImage { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MatchResult createMatchResult()
        {
            // Suits objects built with the index constructor; the two sequence fields are not
            // passed on here.
            return new MatchResult(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MatchResult createMatchResultNonUniform()
        {
            // Suits objects built with the sequence constructor; after the index constructor both
            // sequence arguments are null.
            return new MatchResult(this,this.garminImageSequence,this.offsetOfEvents);
        }
    }
}
