/*
 * Decodes GNSS data from raw airborne logs: timed events from a file of 9-byte binary records, and
 * positions from a binary log scanned for tagged messages. Events come back as a list and
 * positions as a time-ordered collection of UAVPosition. File paths are set in the constructor or
 * through the properties before reading. The per-record decode loops catch and print errors, so
 * one bad record does not stop the rest. When logging is on, each read also writes its results as
 * tab-separated text to a fixed file name in the working directory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using EVRILIX.UAV.CliDataReader;
using EVRILIX.GenericToolsCs.GenericToolsCs.Gps;



namespace EVRILIX.UAV.RawDataReader
{
    public class GpsInformationReader : IGpsDataReader
    {
        public GpsInformationReader(string evtFile, string lb2, string attitudeFile)
        {
            EventFile = evtFile;
            _File_lb2 = lb2;
            _File_Attitude = attitudeFile;
        }
        /// <summary>
        /// Off by default; when set, ReadEvents and ReadPositions each write a text dump of their
        /// results after decoding.
        /// </summary>
        private bool _doLog = false;
        public bool doLogging()
        {
            return _doLog;
        }

        public void setDoLogging(bool bval)
        {
            _doLog = bval;
        }

        public void setOutputFolder(string folder)
        {
          
        }
        string _File_Event;
        public string EventFile
        {
            get { return _File_Event; }
            set { _File_Event = value;}
        }

        string _File_lb2;

        string _File_Attitude;

        /// <summary>
        /// When true, ReadEvents drops records whose week number is zero instead of converting
        /// them.
        /// </summary>
        bool skipWrongEvtRecords;

        public string Lb2File
        {
            get { return _File_lb2; }
            set { _File_lb2 = value; }
        }

        public bool SkipWrongRecords
        {
            get { return skipWrongEvtRecords; }
            set { skipWrongEvtRecords = value; }
        }
        /// <summary>
        /// Reads the event file, made of 9 byte records, and returns the list of events with their UTC time.
        /// </summary>
        public List<UAVEvent> ReadEvents(int gpsUTCOffset)
        {
            var list = new List<UAVEvent>();
            byte[] buffer = File.ReadAllBytes(EventFile);
            byte[] buffer_lb2 = File.ReadAllBytes(_File_lb2);

            DateTime date = default(DateTime);
            // Steps one 9-byte record at a time. Byte 0 is the event id, bytes 1-4 an unsigned
            // 32-bit count, bytes 5-6 the week number and bytes 7-8 an unsigned 16-bit fraction,
            // all read in the platform byte order by BitConverter. A trailing partial record makes
            // Array.Copy throw; the catch prints it and the loop then ends.
            for (uint i = 0; i < buffer.Length; i += 9)
            {
                uint evtId = 0;
                int WeekNumber = 0;
                double WeekSecond = 0;
                try
                {
                    var buf = new byte[9];

                    System.Array.Copy(buffer, i, buf, 0, 9);
                    evtId = Convert.ToUInt32(buf[0]);

                    var bweek = new byte[2];
                    System.Array.Copy(buf, 5, bweek, 0, 2);
                    WeekNumber = BitConverter.ToUInt16(bweek,0);


                    var bsec = new byte[4];
                    System.Array.Copy(buf, 1, bsec, 0, 4);

                    var bmsec = new byte[2];
                    System.Array.Copy(buf, 7, bmsec, 0, 2);
                    // Example: a count of 345600000 and a fraction of 500 give (345600000 + 0.5) /
                    // 1000 = 345600.0005 seconds of the week.
                    WeekSecond = (BitConverter.ToUInt32(bsec,0) + (double) BitConverter.ToUInt16(bmsec, 0) / 1000)/1000;

		            if( WeekNumber == 0 && skipWrongEvtRecords )
			        {
				    	Console.WriteLine(String.Format( "Skipping record {0}: Wrong Event record !",i/9));
                    	continue;
		            }
                    var evt = new UAVEvent()
                    {
                        WeekNumber = WeekNumber,
                        WeekSecond = WeekSecond,
                        Id = evtId.ToString(),
                    };

                    // Fills date by reference from the week number and week seconds; the UTC
                    // offset is applied afterwards.
                    EVRILIX.GenericToolsCs.GenericToolsCs.Gps.GpsTimeConversion.ConvertEpochWeekSecondsToDateTime(0, (uint) WeekNumber, WeekSecond , ref date);
                    // The offset is forced negative, so 18 and -18 both shift the time back by 18
                    // seconds; once flipped, the parameter stays negative for all remaining
                    // records.
                    if (gpsUTCOffset > 0)
                       gpsUTCOffset = - gpsUTCOffset ;

                    date = date.AddSeconds(gpsUTCOffset);
                    evt.Time = DateTime.SpecifyKind(date, DateTimeKind.Utc);

                    list.Add(evt);
                }
                catch (Exception e)
                {
                    // A record that fails to decode or convert is printed and left out of the
                    // list, and the loop moves on to the next record.
                    Console.WriteLine(e.ToString());
                }
            }
            if( doLogging())
            logEvents(list);
            return list;
        }



        public List<UAVEvent> ReadMainLogEvents(int gpsUTCOffset)
        {
            return null;
        }


        public SortedList<DateTime, UAVEvent> ReadTimeReference(int gpsUTCOffset, double latency)
        {
            return null;
        }

        /// <summary>
        /// Writes EventsTime.txt in the working directory, replacing any existing file. The file
        /// holds a header row, a blank line, then one tab-separated row per event. The second
        /// column is the event time in seconds since DateTime.MinValue.
        /// </summary>
        public void logEvents(List<UAVEvent> evts)
        {
            using (StreamWriter sw = File.CreateText(@"EventsTime.txt"))
            {
                var line = string.Format("{0}\t{1}\t{2}\t{3}\t{4}", "Name", "Sow", "Time", "WeekNumber", "WeekTime");
                sw.WriteLine(line);
                sw.WriteLine();
                foreach (var p in evts)
                {
                    sw.WriteLine(string.Format("{0}\t{1}\t{2}\t{3}\t{4}", p.Id, p.Time.Subtract(DateTime.MinValue).TotalSeconds, p.Time.ToString("hh:mm:ss.fff"), p.WeekNumber ,p.WeekSecond));
                }
            }
        }

        /// <summary>
        /// Writes PositionsTime.txt the same way as logEvents, one row per position in key order,
        /// with the broken-out date fields joined into a single column.
        /// </summary>
        public void logPositions(SortedList<double, UAVPosition> positions)
        {
            using (StreamWriter sw = File.CreateText(@"PositionsTime.txt"))
            {
                var line = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}", "T", "Time", "DateGps", "Lon", "Lat", "h");
                sw.WriteLine(line);
                sw.WriteLine();
                foreach (var p in positions)
                {
                    var dateGps = string.Format("{0}-{1}-{2}_{3}:{4}:{5}.{6}", p.Value.Year, p.Value.Month, p.Value.Day, p.Value.Hour, p.Value.Minute, p.Value.Second, p.Value.Millisecond);
                    sw.WriteLine(string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}", p.Key, p.Value.Time.ToString("hh:mm:ss.fff"), dateGps, p.Value.Longitude, p.Value.Latitude, p.Value.EllipsoidHeight));
                }
            }
        }
        public SortedList<double, UAVPosition> ReadPositions()
        {
            var positions = new SortedList<double, UAVPosition>();
            byte[] buffer = File.ReadAllBytes(_File_lb2);
            // Scanning starts at the first 'W' byte and then advances one byte at a time. If the
            // log has no 'W', IndexOf returns -1, which cast to uint is 4294967295, so the loop
            // body never runs and an empty list is returned.
            for (var i = (uint)Array.IndexOf(buffer, Convert.ToByte('W')); i < buffer.Length; i++)
            {
                // A message starts with the bytes 'W', 0x00, 250, 2. A match too close to the end
                // of the buffer throws on indexing or copying, and the catch skips it.
                try
                {
                    //Find index
                    if (buffer[i] == 'W' && buffer[(i + 1)] == 0x00 && buffer[(i + 2)] == 250 && buffer[(i + 3)] == 2)
                    {
                        // Copies the 4 header bytes plus the 69-byte payload, then keeps only the
                        // payload; the offsets used below are relative to it.
                        var msgHeaderlen = new byte[69];
                        byte[] buf = new byte[ 69 + 4 ];
                        Array.Copy(buffer, i, buf, 0, 69 + 4);
                        Array.Copy(buf, 4, msgHeaderlen, 0, 69);

                        // Payload bytes 0-3 hold hour, minute, second and hundredths of a second,
                        // and bytes 4-6 hold day, month and a year count added to 2000. For
                        // example, a hundredths byte of 25 becomes 250 ms.
                        int year = 2000 + Convert.ToInt32(msgHeaderlen[6]);
                        int month = Convert.ToInt32(msgHeaderlen[5]);
                        int day = Convert.ToInt32(msgHeaderlen[4]);

                        int hour = Convert.ToInt32(msgHeaderlen[0]); ;
                        int minute = Convert.ToInt32(msgHeaderlen[1]); ;
                        int second = Convert.ToInt32(msgHeaderlen[2]); ;
                        int msec = Convert.ToInt32(msgHeaderlen[3] * 10); ;

                        var b1 = new byte[8];
                        Array.Copy(msgHeaderlen, 45, b1, 0, 8);
                        var b2 = new byte[8];
                        Array.Copy(msgHeaderlen, 53, b2, 0, 8);
                        var b3 = new byte[8];
                        Array.Copy(msgHeaderlen, 61, b3, 0, 8);


                        // Latitude and longitude are stored as doubles in radians and converted to
                        // degrees; for example, 0.7854 rad becomes about 45.0. The height at
                        // offset 61 is kept as stored.
                        double lat = BitConverter.ToDouble(b1, 0) / Math.PI * 180;
                        double lon = BitConverter.ToDouble(b2, 0) / Math.PI * 180;
                        double h = BitConverter.ToDouble(b3, 0);

                        // Out-of-range date fields make the DateTime constructor throw; the catch
                        // prints the error and drops that message.
                        var position = new UAVPosition()
                        {
                            Time = new DateTime(year, month, day, hour, minute, second, msec, DateTimeKind.Utc),
                            Longitude = lon,
                            Latitude = lat,
                            EllipsoidHeight = h,
                            Year = year,
                            Month = month,
                            Day = day,
                            Hour = hour,
                            Minute = minute,
                            Second = second,
                            Millisecond = msec,
                        };
                        // Keyed by seconds since DateTime.MinValue so the SortedList orders
                        // positions by time. A later message with the same timestamp overwrites
                        // the earlier one.
                        positions[position.Time.Subtract(DateTime.MinValue).TotalSeconds] = position;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }
            if( doLogging())
            logPositions(positions);
            return positions;
        }


        public SortedList<double, UAVOrientation> ReadOrientations()
        {
            return null;
        }


        public SortedList<double, UAVOrientation> ReadGimbalData()
        {
            return null;
        }


        public SortedList<DateTime, UAVCameraTrigger> ReadCameraTrigger()
        {
            return null;
        }

    }
}
