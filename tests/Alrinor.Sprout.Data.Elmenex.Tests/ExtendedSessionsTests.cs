/*
 * Checks how the extended sessions index the flights of a data generation context. Frames are
 * grouped per flight folder name and keyed by their image file, and positions are listed per
 * flight. Without a generation context, there is no index at all.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Data.Elmenex.Base;
using EVRILIX.UAV.MetaData;
using EVRILIX.UAV.RawDataReader;
using Xunit;

namespace Alrinor.Sprout.Data.Elmenex.Tests
{
    public class ExtendedSessionsTests
    {
        /// <summary>
        /// A frame with only its file name set; the other three arguments are left null.
        /// </summary>
        static TimeAndPositionContext Frame(string file) { return new TimeAndPositionContext(file, null, null, null); }

        [Fact]
        public void IndexesTheGeneratedFlightsByFolderAndFrameFile()
        {
            var context = new DataGenerationContext("events", "images");
            var first = Frame("IMG_0001.jpg");
            var withPositions = new FlightContext("Flight_A", new SortedList<double, UAVPosition> { { 1.0, new UAVPosition { Latitude = 47 } }, { 2.0, new UAVPosition { Latitude = 48 } } });
            // Four frames: the first one, one with an empty file name, a repeat of the first file,
            // and a new file.
            withPositions.TimePositionContext = new List<TimeAndPositionContext> { first, Frame(""), Frame("IMG_0001.jpg"), Frame("IMG_0002.jpg") };
            var noPositions = new FlightContext("Flight_B", new SortedList<double, UAVPosition>()) { TimePositionContext = new List<TimeAndPositionContext> { Frame("IMG_0003.jpg") } };
            context.FlightData.Add(withPositions);
            context.FlightData.Add(noPositions);

            using (var sessions = new ExtendedSessions(new Sessions(), context))
            {
                // Frames without a file are dropped and a repeated file keeps its first frame.
                var a = sessions.FlightContextDefinitions["Flight_A"];
                Assert.Equal(new[] { "IMG_0001.jpg", "IMG_0002.jpg" }, a.Keys);
                Assert.Same(first, a["IMG_0001.jpg"]);
                // A flight without positions still gets its frame index.
                Assert.Single(sessions.FlightContextDefinitions["Flight_B"]);
                // Positions keep their time order; a flight without positions has no entry.
                Assert.Equal(new[] { 47.0, 48.0 }, sessions.FlightContextPositions["Flight_A"].ConvertAll(p => p.Latitude));
                Assert.False(sessions.FlightContextPositions.ContainsKey("Flight_B"));
            }
            // Built without a generation context, the definitions stay null rather than empty.
            Assert.Null(new ExtendedSessions(new Sessions()).FlightContextDefinitions);
        }
    }
}
