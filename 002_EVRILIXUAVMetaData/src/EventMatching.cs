/*
 * Pairs UAV event records with image files by comparing the timing patterns of the two streams.
 * MaximumDeltaMatching anchors both sequences at their single largest gap and then pairs the other
 * items by equal step offsets from that anchor. FlightShapeMatching and FlightShapeMatchingV1
 * instead build candidate alignments between event peaks and image-group peaks. They score each
 * candidate as a MatchResult, keep those that pass the thresholds, and return one chosen
 * candidate, tagging its images in most branches. All instance methods report through the shared
 * TraceSource and return null when no candidate survives.
 */
using EVRILIX.UAV.RawDataReader;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EVRILIX.UAV.MetaData
{
    public class EventMatching
    {
        /// <summary>
        /// Trace channel named "EventMatching"; each instance method logs its decisions and
        /// rejections here, so listeners configured for that source see the whole matching trail.
        /// </summary>
        TraceSource _TraceSource;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventMatching()
        {
            _TraceSource = new TraceSource("EventMatching");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<double> createImgSequence(List<DateTime> images)
        {
            List<double> ret = new List<double>();
            for (int idx = 1; idx < images.Count; idx++)
            {
                TimeSpan span = images[idx] - images[idx - 1];
                ret.Add(span.TotalMilliseconds);
            }
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int getClosestValues(List<TimeSpan> spans, TimeSpan value, TimeSpan epsilon)
        {
            for (int i = 0; i < spans.Count(); i++)
                if (Math.Abs(spans[i].TotalMilliseconds - value.TotalMilliseconds) < epsilon.TotalMilliseconds)
                {
                    return i;
                }
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Tuple<double, double> getListMeanStdv(List<TimeSpan> spans)
        {
            var mean = spans.Sum(item => item.TotalMilliseconds) / spans.Count();
            var sumOfSquaresOfDifferences = spans.Sum(item => item.TotalMilliseconds * item.TotalMilliseconds) / spans.Count() - (mean * mean);
            var stdev = Math.Sqrt(sumOfSquaresOfDifferences);
            return new Tuple<double, double>(mean, stdev);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Tuple<int, string>> MaximumDeltaMatching(SortedList<DateTime, string> images, UAVEvent[] evts)
        {
            List<TimeSpan> spans = new List<TimeSpan>();
            // The zero at index 0 keeps spans[i] aligned with the gap that ends at image i, so the
            // index of the largest gap is directly the index of the image that follows it.
            spans.Add(new TimeSpan());
            var imgzip = images.ToArray();

            for (int imgCnt = 1; imgCnt < imgzip.Count(); imgCnt++)
            {
                // images delta
                TimeSpan span = imgzip[imgCnt].Key - imgzip[imgCnt - 1].Key;
                spans.Add(span);
            }

            // event delta
            List<TimeSpan> eventDelta = new List<TimeSpan>();
            eventDelta.Add(new TimeSpan());
            for (int evtCnt = 1; evtCnt < evts.Count(); evtCnt++)
            {
                var spanEvt = new TimeSpan();
                // A gap that touches an invalid event is stored as zero, so it can only tie for
                // the maximum when no positive gap exists.
                if (evts[evtCnt].IsValid && evts[evtCnt - 1].IsValid)
                    spanEvt = evts[evtCnt].Time - evts[evtCnt - 1].Time;
                eventDelta.Add(spanEvt);
            }

            //maximum 
            TimeSpan tolerance = new TimeSpan(0, 0, 0, 0, 1);

            var spanMaxEdelta = eventDelta.Max(item => item.TotalMilliseconds);
            // Each list holds at least its leading zero, so Max always has a value; the index
            // found is the first gap within 1 ms of that maximum.
            int jsEventDelta = getClosestValues(eventDelta, new TimeSpan(0, 0, 0, 0, (int)spanMaxEdelta), tolerance);
            var spanMaxIdelta = spans.Max(item => item.TotalMilliseconds);
            int jsImageDelta = getClosestValues(spans, new TimeSpan(0, 0, 0, 0, (int)spanMaxIdelta), tolerance);


            if (jsEventDelta == -1 || jsImageDelta == -1)
            {
                _TraceSource.TraceEvent(TraceEventType.Error, 0, $"Not matching of delta for Images {jsEventDelta}, {jsImageDelta}");
                return null;
            }
            List<Tuple<int, string>> imgEvtMap = new List<Tuple<int, string>>();
            var tp = new Tuple<int, string>(jsEventDelta, imgzip[jsImageDelta].Value);
            imgEvtMap.Add(tp);
            _TraceSource.TraceInformation($"Match found event #{tp.Item1} to {tp.Item2}");
            // Example: an event anchor of 3 and an image anchor of 5 give (3, image 5), then (4,
            // image 6), (5, image 7) and so on until the events run out, then (2, image 4), (1,
            // image 3), (0, image 2).
            int offsetStepCnt = 1;
            var imgEvtMapIdx = jsEventDelta + offsetStepCnt;
            while (imgEvtMapIdx < evts.Count())
            {
                // The forward walk is bounded by the event count; once the images run out, each
                // remaining event is logged as unmatched instead of being paired.
                if ((jsImageDelta + offsetStepCnt < imgzip.Count()) && (imgEvtMapIdx < evts.Count()))
                {
                    var nextMatch = new Tuple<int, string>(imgEvtMapIdx, imgzip[jsImageDelta + offsetStepCnt].Value);
                    imgEvtMap.Add(nextMatch);
                }
                else
                {
                    _TraceSource.TraceInformation($"Match event #{imgEvtMapIdx} to nothing");
                }
                offsetStepCnt++;
                imgEvtMapIdx = jsEventDelta + offsetStepCnt;
            }
            offsetStepCnt = 1;
            imgEvtMapIdx = jsEventDelta - offsetStepCnt;
            while (imgEvtMapIdx >= 0)
            {
                // If the image anchor sits nearer the start than the event anchor, the earliest
                // events find no image here and are only logged.
                if ((jsImageDelta - offsetStepCnt >= 0) && (jsImageDelta - offsetStepCnt < imgzip.Count()))
                {
                    var nextMatch = new Tuple<int, string>(imgEvtMapIdx, imgzip[jsImageDelta - offsetStepCnt].Value);
                    imgEvtMap.Add(nextMatch);
                }
                else
                {
                    _TraceSource.TraceInformation($"Match event #{imgEvtMapIdx} to nothing");
                }
                offsetStepCnt++;
                imgEvtMapIdx = jsEventDelta - offsetStepCnt;
            }
            return imgEvtMap;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public MatchResult FlightShapeMatching(Flight<EventGroup, UAVEvent> flightEvent, List<Flight<ImageGroup, ImageInformation>> images, TimeSpan epsilonTmSpan, int numberOfPeaks, double scoreThreshold, bool useClockDelay)
        {
            var epsilon = epsilonTmSpan.TotalMilliseconds;

            var assignedPeaks = new List<Flight<ImageGroup, ImageInformation>>();
            var peak = flightEvent.GetPeaks(numberOfPeaks);
            if (peak == null) return null;

            List<MatchedData> matched = new List<MatchedData>();

            foreach (var item in peak)
            {
                // Peaks with a zero duration are skipped before any image search is made.
                if (item.Item2.TotalMilliseconds == 0.0) continue;
                foreach (var f in images)
                {
                    // Each nearby image peak yields its own candidate, so one event peak can
                    // produce several candidates, both within one image flight and across flights.
                    var nearestPeaks = f.GetNearestPeaks(0, item.Item2, epsilonTmSpan);
                    if (nearestPeaks == null) continue;
                    for (int i = 0; i < nearestPeaks.Count; i++)
                    {
                        var peakEx = nearestPeaks.ElementAt(i);
                        matched.Add(new MatchedData(flightEvent, f, item.Item1, peakEx.Item1));
                    }
                }
            }


            List<MatchResult> results = new List<MatchResult>();


            SortedList<double, MatchResult> sortedResults = new SortedList<double, MatchResult>(new GenericHelpers.DuplicateKeyComparer<double>());
            SortedList<double, MatchResult> sortedResultsCorrelationNomalized = new SortedList<double, MatchResult>(new GenericHelpers.DuplicateKeyComparer<double>());
            SortedList<TimeSpan, MatchResult> sortedResultsByClockDelay = new SortedList<TimeSpan, MatchResult>(new GenericHelpers.DuplicateKeyComparer<TimeSpan>());



            foreach (var m in matched)
            {
                var mr = m.createMatchResult();
                var resid = (double.MaxValue, double.MaxValue);
                var f = mr.Score(false, out resid);
                // Candidates that fail combinedOK or reach the threshold never enter the sorted
                // lists, so the selection below only sees passing ones.
                if (f.combinedOK && Math.Abs(f.combinedScore) < scoreThreshold)
                {
                    _TraceSource.TraceInformation($"Match found with combined score {f.combinedScore}");
                    // The three lists hold the same candidate under different keys, and First() on
                    // each returns the entry with the smallest key.
                    sortedResults.Add(Math.Abs(f.combinedScore), mr);
                    sortedResultsCorrelationNomalized.Add(Math.Abs(resid.Item2), mr);
                    var delay = mr.GetClockDelay();
                    if (delay != null)
                    {
                        sortedResultsByClockDelay.Add(delay.Value, mr);
                    }
                }
            }

            if (sortedResults.Any())
            {
                if (sortedResults.Count == 1)
                {
                    var classies = sortedResults.First();
                    classies.Value.TagImages();
                    _TraceSource.TraceInformation($"Chosen result on uniq result, cscore {classies.Value}");
                    return classies.Value;
                }
                if (sortedResults.Count > 1)
                {
                    // First() takes the smallest clock delay. If no candidate reported a delay,
                    // the lowest combined score is used instead.
                    if (useClockDelay)
                    {
                        var result = sortedResultsByClockDelay.Any() ? sortedResultsByClockDelay.First().Value : sortedResults.First().Value;
                        result.TagImages();
                        _TraceSource.TraceInformation($"Chosen result for shortest delay {result}");
                        return result;
                    }
                    else
                    {
                        // This branch returns the candidate with the smallest absolute residual
                        // and, unlike the others, does not call TagImages.
                        var result = sortedResultsCorrelationNomalized.First();
                        _TraceSource.TraceInformation($"Chosen result for minimum combined score {result.Value.EventImageScore}");
                        return result.Value;
                    }


                }
            }

            return null;


        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MatchResult FlightShapeMatchingV1(Flight<EventGroup, UAVEvent> flightEvent, List<Flight<ImageGroup, ImageInformation>> images, ref Configuration configuration)
        {
            // The single-argument TimeSpan constructor reads MatchingEpsilon as ticks of 100 ns,
            // so 10,000 means 1 ms.
            var epsilonTmSpan = new TimeSpan(configuration.MatchingEpsilon);
            var scoreThreshold = configuration.ScoreThreshold;
            // Absolute scoring is compared against its own threshold, because Score is called with
            // useAbsValue below.
            if (configuration.UseAbsoluteValue)
                scoreThreshold = configuration.ScoreThresholdAbsolute;


            bool useThreshold = configuration.UseThreshold;
            bool useAbsValue = configuration.UseAbsoluteValue;
            double correlationThreshold = configuration.CorrelationThreshold;
            bool useClockDelay = configuration.UseClockDelay;
            bool useCorrelationNormalized = configuration.UseCorrelationNormalized;
            bool useNonLinearMatch = configuration.UseNonLinearMatch;
            string frmt = "Epislon = {0} Score Threshold = {1} Use Score Threshold = {2} Use Abs Value = {3} Correlation Threshold = {4} Use delay = {5} Use Correlation Normalized{6} usenon Linear{7} maxEvtMissed {8}";
            frmt = string.Format(frmt, epsilonTmSpan.TotalMilliseconds, scoreThreshold, useThreshold, useAbsValue, correlationThreshold, useClockDelay, useCorrelationNormalized, useNonLinearMatch, configuration.MaxEventMissed);
            _TraceSource.TraceInformation(frmt);

            // Only points with a positive duration take part, sorted by their first item so the
            // sequence search sees them in order.
            var orderedPeak = flightEvent.GetAllPoints().Where(x => x.Item2.TotalMilliseconds > 0).ToList().OrderBy(x => x.Item1).ToList();

            //get matched images and events
            List<MatchedData> matched = new List<MatchedData>();


            foreach (var f in images)
            {
                // 1. set up the match sequence length.
                f.MaxSkippedElement = configuration.MaxEventMissed;

                var nearestPeaks = f.FindSequence(orderedPeak, epsilonTmSpan);
                if ((nearestPeaks == null) || (nearestPeaks.Any() == false))
                    continue;
                foreach (var p in nearestPeaks)
                {
                    // Each value found for this flight becomes one candidate, and that candidate
                    // carries the whole ordered point list.
                    matched.Add(new MatchedData(flightEvent, f, p.Value, orderedPeak));
                }
            }

            _TraceSource.TraceInformation("#Matched {0}", (int)matched.Count);

            SortedList<double, MatchResult> sortedResults = new SortedList<double, MatchResult>(new GenericHelpers.DuplicateKeyComparer<double>());
            SortedList<double, MatchResult> sortedResultsCorrelationNomalized = new SortedList<double, MatchResult>(new GenericHelpers.DuplicateKeyComparer<double>());
            SortedList<TimeSpan, MatchResult> sortedResultsByClockDelay = new SortedList<TimeSpan, MatchResult>(new GenericHelpers.DuplicateKeyComparer<TimeSpan>());

            foreach (var m in matched)
            {
                // UseNonLinearMatch only switches which MatchResult factory on MatchedData is
                // used; the scoring and selection that follow are the same either way.
                var mr = useNonLinearMatch ? m.createMatchResultNonUniform() : m.createMatchResult();
                var resid = (double.MaxValue, double.MaxValue);
                var f = mr.Score(useAbsValue, out resid);
                var corr = mr.Correlation(0); // without threshold, regardless of use threshold property
                var corr1 = (double)0;
                // corr1 is only logged; it stays 0 unless a positive correlation threshold is
                // configured, while corr becomes the sort key below.
                if (correlationThreshold > 0)
                    corr1 = mr.Correlation(correlationThreshold);
                _TraceSource.TraceInformation($"matched data with  ImageIdx={mr.MatchedData.MatchEventIndex} EventIdx ={mr.MatchedData.MatchImageIndex} combined score {f.combinedScore:0.00}, resid {resid.Item2} correlation {corr} correlation dependent on th {corr1}");
                if (f.combinedOK)
                {
                    // The threshold rejects a candidate only when UseThreshold is on, and a score
                    // exactly equal to the threshold is rejected too.
                    if ((Math.Abs(f.combinedScore)) >= scoreThreshold && useThreshold)
                    {
                        _TraceSource.TraceInformation($"Match found with combined score {f.combinedScore} greater than threshold {scoreThreshold} discarded ");
                    }
                    else
                    {
                        _TraceSource.TraceInformation($"Match found with combined score {f.combinedScore}");
                        sortedResults.Add(Math.Abs(f.combinedScore), mr);
                        // This list is keyed by the raw correlation rather than an absolute value,
                        // so Last() below returns the highest correlation.
                        sortedResultsCorrelationNomalized.Add(corr, mr);
                        var delay = mr.GetClockDelay();
                        if (delay != null)
                        {
                            sortedResultsByClockDelay.Add(delay.Value, mr);
                        }
                    }

                }
            }

            if (sortedResults.Any())
            {
                if (sortedResults.Count == 1)
                {
                    var classies = sortedResults.First();
                    classies.Value.TagImages();
                    _TraceSource.TraceInformation($"Chosen result on uniq result, cscore {classies.Value.ScoreCumulated.combinedScore}");
                    return classies.Value;

                }
                if (sortedResults.Count > 1)
                {
                    if (useClockDelay)
                    {
                        // If no candidate reported a clock delay, the choice falls back to the
                        // lowest absolute combined score.
                        if (sortedResultsByClockDelay.Any())
                        {
                            var result = sortedResultsByClockDelay.First();
                            result.Value.TagImages();
                            _TraceSource.TraceInformation($"Chosen result for shortest delay {result.Value.ScoreCumulated.combinedScore}");
                            return result.Value;
                        }
                        else
                        {
                            var classies = sortedResults.First();
                            classies.Value.TagImages();
                            _TraceSource.TraceInformation($"Chosen result on uniq result, cscore {classies.Value.ScoreCumulated.combinedScore}");
                            return classies.Value;
                        }

                    }
                    else
                        if (useCorrelationNormalized)
                    {


                        var result = sortedResultsCorrelationNomalized.Last();
                        result.Value.TagImages();
                        _TraceSource.TraceInformation($"Chosen result distance sum of residual over sum of image area {result.Value.ScoreCumulated.combinedScore}");
                        return result.Value;

                    }
                    else
                    {
                        var result = sortedResults.First();
                        result.Value.TagImages();
                        _TraceSource.TraceInformation($"Chosen result for minimum combined score {result.Value.ScoreCumulated.combinedScore}");
                        return result.Value;
                    }

                }
            }

            return null;


        }

        public struct Parameters
        {
            private TimeSpan _MatchingEpsilon;
            private int _MaxEventMissed;
            private double _ScoreThreshold;
            private bool _UseThreshold;
            private bool _UseAbsoluteValue;
            private bool _UseClockDelay;
            private bool _UseCorrelationNormalized;
            private bool _UseNonLinearMatch;
            private double _CorrelationThreshold;
        }

    }
}
