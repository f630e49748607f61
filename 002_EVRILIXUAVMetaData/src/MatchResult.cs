/*
 * Pairs a flight's UAV events with its images and measures how well the timing of the pairs
 * agrees. Either constructor fills a list of event/image pairs, working from an anchor pair in
 * MatchedData or from given index sequences. BuildIndex then keys the images by event time and
 * sorts the pairs by event time. Correlation and Score walk the sorted pairs two neighbours at a
 * time, comparing the gap between two events with the gap between their images; Score also keeps
 * its last result in ScoreCumulated and EventImageScore. GetImage, GetClockDelay and TagImages
 * read or mark the pairs afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVRILIX.UAV.RawDataReader;

namespace EVRILIX.UAV.MetaData
{
    public class MatchResult
    {
        #region Private Fields

        private MatchedData matchedData;

        /// <summary>
        /// Holds the last result Score returned with at least one match; until then it is the
        /// default (false, 0, 0).
        /// </summary>
        private ValueTuple<bool, double, double> scoreCumulated;

        /// <summary>
        /// Holds the last otherScore from a Score call with matches: the absolute summed residual
        /// in ms, and that value divided by the match count.
        /// </summary>
        private ValueTuple<double, double> eventImageScore;

        /// <summary>
        /// Event/image pairs. Once BuildIndex has run they are sorted by event time, and
        /// Correlation and Score rely on that order when they compare neighbours.
        /// </summary>
        private List<Tuple<UAVEvent, ImageInformation>> matches;

        /// <summary>
        /// Maps each paired event's time to its image for GetImage. Event times must be distinct,
        /// since SortedList.Add throws on a repeated key.
        /// </summary>
        private SortedList<DateTime, ImageInformation> imagesByEventTime;

        /// <summary>
        /// Set to the flight's event count by the first constructor; IsFullyMatched compares the
        /// pair count with it.
        /// </summary>
        private int totalEventCount = 0;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Pairs events and images outward from the anchor pair in data, moving both indices by the
        /// same step. Example: anchor event 5 and image 2, with 10 events and 4 images, gives the
        /// pairs (5,2),(6,3) going forward and (4,1),(3,0) going back. Events 7 to 9 and 0 to 2
        /// stay unpaired, and TotalEventCount becomes 10.
        /// </summary>
        public MatchResult(MatchedData data)
        {
            this.matches = new List<Tuple<UAVEvent, ImageInformation>>();
            this.imagesByEventTime = new SortedList<DateTime, ImageInformation>();

            this.MatchedData = data;
            int num = 0;
            int startEventIndex = data.MatchEventIndex;
            int indexImage = data.MatchImageIndex;
            int startEventIndex2 = startEventIndex + num;
            int pointCount = data.FlightEvent.GetPointCount();
            var result = data.FlightImage.GetData();
            // The loop runs to the last event, but it adds a pair only while the shifted image
            // index still falls inside the image list.
            while (startEventIndex2 < pointCount)
            {
                if (indexImage + num < result.Count)
                {
                    var flightEvent = data.FlightEvent.GetDataAt(startEventIndex2);
                    var item = data.FlightImage.GetDataAt(indexImage + num);
                    matches.Add(new Tuple<UAVEvent, ImageInformation>(flightEvent, item));
                }

                num++;
                startEventIndex2 = startEventIndex + num;
            }

            // The backward walk starts one step before the anchor so that the anchor pair is not
            // added twice. Both image bounds are checked because the index is falling.
            num = 1;
            startEventIndex2 = startEventIndex - num;
            while (startEventIndex2 >= 0)
            {
                if (indexImage - num >= 0 && indexImage - num < result.Count)
                {
                    var flightEvent2 = data.FlightEvent.GetDataAt(startEventIndex2);
                    var item2 = data.FlightImage.GetDataAt(indexImage - num);
                    matches.Add(new Tuple<UAVEvent, ImageInformation>(flightEvent2, item2));
                }

                num++;
                startEventIndex2 = startEventIndex - num;
            }

            TotalEventCount = pointCount;
            // The backward pairs were appended after the forward ones, so BuildIndex has to sort
            // them into event-time order.
            BuildIndex();
        }

        /// <summary>
        /// Pairs the event at the i-th index of eventsSequence with the image at the i-th index of
        /// imageSequence, stopping at the shorter list; only the Item1 indices are read.
        /// TotalEventCount is not set here and stays 0 unless a caller assigns it.
        /// </summary>
        public MatchResult(MatchedData data, List<(int Item1, TimeSpan Item2)> imageSequence, List<Tuple<int, TimeSpan>> eventsSequence)
        {
            this.matches = new List<Tuple<UAVEvent, ImageInformation>>();
            this.imagesByEventTime = new SortedList<DateTime, ImageInformation>();

            this.MatchedData = data;
            // When both sequences start after index 0, the event and the image just before their
            // first entries form an extra pair, and MatchedData's anchor indices move to them. A
            // first index of 0 skips this step, so no index becomes -1.
            if (eventsSequence.Any() && imageSequence.Any() && eventsSequence[0].Item1 > 0 && imageSequence[0].Item1 > 0)
            {
                UAVEvent flightEvent = data.FlightEvent.GetDataAt(eventsSequence[0].Item1 - 1);
                ImageInformation item = data.FlightImage.GetDataAt(imageSequence[0].Item1 - 1);
                matches.Add(new Tuple<UAVEvent, ImageInformation>(flightEvent, item));
                MatchedData.MatchEventIndex = eventsSequence[0].Item1 - 1;
                MatchedData.MatchImageIndex = imageSequence[0].Item1 - 1;
            }
            for (int i = 0; i < eventsSequence.Count; i++)
            {
                UAVEvent flightEvent2 = data.FlightEvent.GetDataAt(eventsSequence[i].Item1);
                if (i < imageSequence.Count)
                {
                    ImageInformation item2 = data.FlightImage.GetDataAt(imageSequence[i].Item1);
                    matches.Add(new Tuple<UAVEvent, ImageInformation>(flightEvent2, item2));
                }
            }

            BuildIndex();
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Returns sum(x*y)/sqrt(sum(x*x)*sum(y*y)), where x is the gap between neighbouring event
        /// times and y is the gap between their image times, both in ms. Only neighbours whose two
        /// events and two images are all valid count. Example: event gaps 1000 and 2000 with image
        /// gaps 1000 and 2000 give 5,000,000/sqrt(5,000,000*5,000,000) = 1.
        /// </summary>
        public double Correlation(double thresholdMilli)
        {
            List<TimeSpan> list = new List<TimeSpan>();
            List<TimeSpan> list2 = new List<TimeSpan>();
            double num = 0.0;
            double num2 = 0.0;
            double num3 = 0.0;
            double num4 = 0.0;
            double num5 = 0.0;
            for (int i = 1; i < matches.Count; i++)
            {
                bool flag = matches[i].Item1.IsValid && matches[i - 1].Item1.IsValid;
                ITimeInfo item = matches[i].Item2;
                ITimeInfo item2 = matches[i - 1].Item2;
                if (flag && item.IsValid() && item2.IsValid())
                {
                    // A zero threshold keeps every valid gap. Otherwise a gap is kept only when
                    // its event gap is at least thresholdMilli.
                    if (thresholdMilli == 0.0)
                    {
                        list.Add(matches[i].Item1.Time - matches[i - 1].Item1.Time);
                        list2.Add(matches[i].Item2.ImageUtcTime.Value - matches[i - 1].Item2.ImageUtcTime.Value);
                        num += list.Last().TotalMilliseconds;
                        num2 += list2.Last().TotalMilliseconds;
                        num3 += list.Last().TotalMilliseconds * list2.Last().TotalMilliseconds;
                        num4 += list.Last().TotalMilliseconds * list.Last().TotalMilliseconds;
                        num5 += list2.Last().TotalMilliseconds * list2.Last().TotalMilliseconds;
                        continue;
                    }

                    TimeSpan timeSpan = matches[i].Item1.Time - matches[i - 1].Item1.Time;
                    TimeSpan timeSpan2 = matches[i].Item2.ImageUtcTime.Value - matches[i - 1].Item2.ImageUtcTime.Value;
                    if (timeSpan.TotalMilliseconds >= thresholdMilli)
                    {
                        list.Add(timeSpan);
                        list2.Add(timeSpan2);
                        num += list.Last().TotalMilliseconds;
                        num2 += list2.Last().TotalMilliseconds;
                        num3 += list.Last().TotalMilliseconds * list2.Last().TotalMilliseconds;
                        num4 += list.Last().TotalMilliseconds * list.Last().TotalMilliseconds;
                        num5 += list2.Last().TotalMilliseconds * list2.Last().TotalMilliseconds;
                    }
                }
            }

            // If either sum of squares is zero, every gap on that side is zero or no gap was kept,
            // so the raw sum returned is 0.
            if (num4 != 0.0 && num5 != 0.0)
            {
                num3 /= Math.Sqrt(num4 * num5);
            }

            return num3;
        }

        /// <summary>
        /// Scores the timing two ways over valid neighbours. combinedScore sums the event gap minus
        /// the image gap in ms, taking the absolute value if useAbsoluteValue is set. otherScore
        /// sums how far each image strays from the clock offset of the first valid pair. The means
        /// divide by the total match count, not by the number of neighbours used.
        /// </summary>
        public (bool combinedOK, double combinedScore, double meanScore) Score(bool useAbsoluteValue, out ValueTuple<double, double> otherScore)
        {
            List<TimeSpan> list = new List<TimeSpan>();
            List<TimeSpan> list2 = new List<TimeSpan>();
            double num = 0.0;
            double num2 = 0.0;
            TimeSpan? timeSpan = null;
            otherScore.Item1 = double.MaxValue;
            otherScore.Item2 = double.MaxValue;
            for (int i = 1; i < matches.Count; i++)
            {
                bool flag = matches[i].Item1.IsValid && matches[i - 1].Item1.IsValid;
                ITimeInfo item = matches[i].Item2;
                ITimeInfo item2 = matches[i - 1].Item2;
                if (flag && item.IsValid() && item2.IsValid())
                {
                    list.Add(matches[i].Item1.Time - matches[i - 1].Item1.Time);
                    list2.Add(matches[i].Item2.ImageUtcTime.Value - matches[i - 1].Item2.ImageUtcTime.Value);
                    double num3 = list.Last().TotalMilliseconds - list2.Last().TotalMilliseconds;
                    if (useAbsoluteValue)
                    {
                        num3 = Math.Abs(num3);
                    }

                    num += num3;
                    // The offset (event time minus image time) is taken once, from the later pair
                    // of the first valid neighbours, so that pair adds 0 to num2.
                    if (!timeSpan.HasValue)
                    {
                        timeSpan = matches[i].Item1.Time - matches[i].Item2.ImageUtcTime.Value;
                    }

                    if (timeSpan.HasValue)
                    {
                        DateTime time = matches[i].Item1.Time - timeSpan.Value;
                        DateTime value = matches[i].Item2.ImageUtcTime.Value;
                        num2 += (time - value).TotalMilliseconds;
                    }
                }
            }

            // Example: events at 0, 1000 and 2000 ms with images at 0, 1100 and 2100 give gap
            // differences of -100 and 0, so combinedScore is -100 (100 when absolute) and
            // meanScore is -100/3. The offset is -100 and both residuals are 0, so otherScore is
            // (0, 0). A single match yields (true, 0, 0).
            if (matches.Count > 0)
            {
                otherScore.Item1 = Math.Abs(num2);
                otherScore.Item2 = Math.Abs(num2) / (double)matches.Count;
                ScoreCumulated = (true, num, num / (double)matches.Count);
                EventImageScore = otherScore;
                return ScoreCumulated;
            }

            // Only an empty match list reaches this line. In that case otherScore stays at
            // MaxValue and neither stored score changes.
            return (false, -1.0, -1.0);
        }

        /// <summary>
        /// Looks up by exact event time and returns null when no pair has that time.
        /// </summary>
        public ImageInformation GetImage(UAVEvent evt)
        {
            if (imagesByEventTime.ContainsKey(evt.Time))
            {
                return imagesByEventTime[evt.Time];
            }

            return null;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Clearing first leaves the index holding only the current pairs. The sort afterwards does
        /// not affect the index, which is keyed by time.
        /// </summary>
        private void BuildIndex()
        {
            imagesByEventTime.Clear();
            foreach (Tuple<UAVEvent, ImageInformation> match in this.matches)
            {
                imagesByEventTime.Add(match.Item1.Time, match.Item2);
            }

            matches.Sort(new MatchComparer());
        }

        public bool Any()
        {
            return matches.Any();
        }

        /// <summary>
        /// After the second constructor TotalEventCount is 0 unless it has been set, so only an
        /// empty result counts as fully matched.
        /// </summary>
        public bool IsFullyMatched()
        {
            return matches.Count() == TotalEventCount;
        }

        public int TotalEventCount { get => totalEventCount; set => totalEventCount = value; }

        public MatchedData MatchedData { get => matchedData; set => matchedData = value; }

        public (bool combinedOK, double combinedScore, double meanScore) ScoreCumulated { get => scoreCumulated; set => scoreCumulated = value; }

        public (double, double) EventImageScore { get => eventImageScore; set => eventImageScore = value; }

        #endregion Private Methods

        /// <summary>
        /// Returns null when there are no matches, or when no match has both a valid event and an
        /// image time. Matches are checked in event-time order.
        /// </summary>
        public TimeSpan? GetClockDelay()
        {
            TimeSpan? result = null;
            if (matches.Any())
            {
                foreach (var match in this.matches)
                {
                    if (match.Item1.IsValid && match.Item2.ImageUtcTime.HasValue)
                    {
                        // Uses the times of the first match with a valid event and an image time.
                        // The result is the absolute offset between the clocks, so its sign is lost.
                        var eventTime = match.Item1.Time;
                        var imageTime = match.Item2.ImageUtcTime.Value;
                        result = (eventTime - imageTime);
                        if (eventTime >= imageTime)
                        {
                            result = eventTime - imageTime;
                        }
                        else
                        {
                            result = imageTime - eventTime;
                        }
                        break;
                    }
                }
            }
            return result;
        }

        #region Public Methods

        /// <summary>
        /// Sets Matched on the image object of every pair.
        /// </summary>
        public void TagImages()
        {
            foreach (var match in this.matches)
            {
                match.Item2.Matched = true;
            }
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Orders pairs by event time only, so pairs with equal event times compare as equal.
    /// </summary>
    public class MatchComparer : IComparer<Tuple<UAVEvent, ImageInformation>>
    {
        #region Public Methods

        public int Compare(Tuple<UAVEvent, ImageInformation> x, Tuple<UAVEvent, ImageInformation> y)
        {
            return x.Item1.Time.CompareTo(y.Item1.Time);
        }

        #endregion Public Methods
    }
}
