/*
 * Splits a time-stamped capture sequence into the gaps between consecutive samples, then groups
 * those gaps into short-interval runs (FlightLine objects) and long-interval "remarkable points".
 * The constructor does all the analysis, and every later query reads the gap list or the
 * remarkable point list it builds. GetPeaks, GetAllPointsPeaks and GetNearestPeaks rank gaps by
 * size. FindSequence looks for a pattern of (index, gap) pairs inside this flight's gaps, with
 * MaxSkippedElement letting several short gaps add up to one expected gap. T must be castable to
 * ICollection<ITimeInfo>, and to IList<U> for GetDataAt.
 */
using EVRILIX.UAV.RawDataReader;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRILIX.UAV.MetaData
{
    public class Flight<T,U>
    {
        /// <summary>
        /// Runs of two or more consecutive short gaps, each closed by a gap that is zero or longer
        /// than maxPtDistance.
        /// </summary>
        private List<FlightLine> toLines;
        /// <summary>
        /// Remarkable points as (gap index, gap), one per gap of at least minPtDistance, in index
        /// order.
        /// </summary>
        private List<Tuple<int, TimeSpan>> rpList;
        /// <summary>
        /// A gap must be at least this long to become a remarkable point, while a gap must be at
        /// most maxPtDistance to extend a line. A gap strictly between 4 and 5 seconds therefore
        /// does neither: it only closes the current line.
        /// </summary>
        private TimeSpan minPtDistance;
        private TimeSpan maxPtDistance;
        /// <summary>
        /// Gap i is the time from input element i-1 to element i, so it has one entry per input
        /// element and is indexed like the input.
        /// </summary>
        private List<TimeSpan> allPtList;
        private T container;
        private List<MatchedData> matchs;
        /// <summary>
        /// Upper bound on how many consecutive gaps hitPts_v1 may add up when FindSequence checks
        /// an expected gap; it starts at 0, which means exactly one gap is compared.
        /// </summary>
        private int maxSkipItems;

        /// <summary>
        /// Flight constructor. It list only the structural data (e.g. point in time when the UAV took photos).
        /// The T is the RawDataReader
        /// </summary>
        public Flight(T input)
        {
            toLines = new List<FlightLine>();
            rpList = new List<Tuple<int, TimeSpan>>();
            minPtDistance = new TimeSpan(0, 0, 5); // 5 sec
            maxPtDistance = new TimeSpan(0, 0, 4); // 4 sec
            allPtList = new List<TimeSpan>();
            matchs = new List<MatchedData>();
            container = input;
            // The input must be an ICollection<ITimeInfo>; the cast yields null for any other T.
            ICollection<ITimeInfo> collInputs = input as ICollection<ITimeInfo>;

            // Element 0 has no predecessor, so its gap is a zero placeholder that keeps gap
            // indices aligned with input indices.
            allPtList.Add(new TimeSpan());
            for (int i = 1; i< collInputs.Count; i++)
            {                
                if (collInputs.ElementAt(i).IsValid() && collInputs.ElementAt(i - 1).IsValid())
                {
                    allPtList.Add(collInputs.ElementAt(i).GetTime().Value - collInputs.ElementAt(i - 1).GetTime().Value);
                    continue;
                }                
                // A gap that touches an invalid sample is stored as zero rather than skipped, so
                // indexes still match the input.
                allPtList.Add(new TimeSpan());                
            }

            List<TimeSpan> thisLine = new List<TimeSpan>();
            int ix = 0;
            foreach (TimeSpan ts in allPtList)
            {
                // Example: gaps [0, 2s, 2s, 2s, 6s, 2s, 2s] give one line from indices 1 to 3, the
                // remarkable point (4, 6s) and a second line from 5 to 6 added after the loop.
                if (ts.TotalMilliseconds > 0 && ts <= maxPtDistance)
                {
                    thisLine.Add(ts);
                }
                else
                {
                    // A single short gap between two breaks is dropped rather than forming a line.
                    if (thisLine.Count() > 1)
                    {
                        FlightLine fl = new FlightLine(thisLine);
                        toLines.Add(fl);
                        thisLine.Clear();
                    }                        

                    thisLine.Clear();
                    // ix equals the gap's position in allPtList, so remarkable point indices can
                    // be passed to GetPointAt and GetDataAt.
                    if (ts >= minPtDistance)
                        rpList.Add(new Tuple<int, TimeSpan>(ix, ts));
                }                
                ix++;
            }            
            // Closes a run still open when the gaps end, since no break gap follows it.
            if (thisLine.Count() > 1)
                toLines.Add(new FlightLine(thisLine));
        }

        /// <summary>
        /// Max skip element at findSequence method
        /// </summary>
        public int MaxSkippedElement { get => maxSkipItems; set => maxSkipItems = value; }

        /// <summary>
        /// the number of element which are relevant...
        /// </summary>
        public int RemarkablePointCount()
        {
            return rpList.Count();
        }

        //return an array of (ID, TimeSpan)
        public List<Tuple<int, TimeSpan>> GetNearestPeaks(int numberOfPeaks, TimeSpan nearValue, TimeSpan epsilon)
        {
            var items = GetPeaks(numberOfPeaks);
            return items.
                      Where(x => Math.Abs(x.Item2.TotalMilliseconds - nearValue.TotalMilliseconds) <= epsilon.TotalMilliseconds)
                      .ToList();
        }

        /// <summary>
        /// Tests whether the gap at start, or the running sum of up to delta consecutive gaps from
        /// start, is within epsilon of the target gap. toSkip reports how many extra gaps were
        /// added and result reports the matching total. Any exception, such as reading past the end
        /// of the list, gives false.
        /// </summary>
        private bool hitPts_v1(List<TimeSpan> allDataPoints, int start, Tuple<int, TimeSpan> nextToFind, TimeSpan epsilon, int delta, out int toSkip, out TimeSpan result)
        {
            try
            {
                // With no skip allowance, exactly one gap is compared.
                if (delta == 0)
                {
                    result = allDataPoints.ElementAt(start);  // it doesn't need a stride, we are using only the right element....
                    toSkip = 0;
                    if (Math.Abs(result.TotalMilliseconds - nextToFind.Item2.TotalMilliseconds) <= epsilon.TotalMilliseconds)
                        return true;
                    else
                        return false;
                }

                double sum_v = 0;
                long svv = 0;
                // Example: gaps 3s then 4s, target 7s, epsilon 200 ms, delta 2. At k=0 the sum
                // 3000 ms misses, and at k=1 the sum 7000 ms matches, so toSkip is 1 and result is
                // 7s.
                for (int k = 0; k < delta; k++)
                {
                    var rd = allDataPoints.ElementAt(start + k);

                    sum_v += rd.TotalMilliseconds;
                    svv += rd.Ticks;

                    toSkip = k;
                    if (Math.Abs(sum_v - nextToFind.Item2.TotalMilliseconds) <= epsilon.TotalMilliseconds)
                    {
                        result = new TimeSpan(svv);
                        return true;
                    }
                }

                // No partial sum matched, so there is nothing to skip and the outputs are reset to
                // zero.
                toSkip = 0;
                result = new TimeSpan();
                return false;
            }
            catch (Exception eee)
            {
                toSkip = 0;
                result = new TimeSpan();
                return false;
            }
        }

        /// <summary>
        /// Returns, keyed by start index, the chain of (gap index, matched gap) for each place in
        /// this flight where toFind's gaps recur with the same index spacing. Start positions are
        /// every gap within epsilon of toFind's first gap. A start is kept only if every later
        /// target is hit. Returns null when toFind has fewer than two entries or an exception
        /// occurs.
        /// </summary>
        public Dictionary<int, List<(int, TimeSpan)>> FindSequence(List<Tuple<int, TimeSpan>> toFind, TimeSpan epsilon)
        {
            try
            {
                if (toFind.Count() > 1)
                {
                    Tuple<int, TimeSpan> first = (Tuple<int, TimeSpan>)toFind.First();
                    // Candidate start positions, keyed by gap index.
                    SortedList<int, TimeSpan> fromHere_v1 = new SortedList<int, TimeSpan>();
                    int ix_v1 = 0;
                    foreach (TimeSpan dp in allPtList)
                    {
                        if (Math.Abs(dp.TotalMilliseconds - first.Item2.TotalMilliseconds) <= epsilon.TotalMilliseconds)
                        {
                            fromHere_v1.Add(ix_v1, dp);
                        }
                        ix_v1++;
                    }

                    Dictionary<int, List<(int, TimeSpan)>> intermediate_v1 = new Dictionary<int, List<(int, TimeSpan)>>();
                    // The list shrinks while it is walked, so l is stepped back after each removal
                    // to avoid skipping the candidate that slides into slot l.
                    for (int l = 0; l < fromHere_v1.Count(); l++)
                    {
                        var current_v1 = fromHere_v1.ElementAt(l);
                        if (!intermediate_v1.ContainsKey(current_v1.Key))
                        {
                            int thisLen_v1 = 0;
                            for (int i = 0; i < toFind.Count(); i++)
                            {
                                if (i + 1 >= toFind.Count())
                                {
                                    break;
                                }
                                else
                                {
                                    Tuple<int, TimeSpan> next_v1 = toFind.ElementAt(i + 1);
                                    Tuple<int, TimeSpan> current = toFind.ElementAt(i);
                                    // The expected index distance from one target to the next,
                                    // copied from toFind's own indices.
                                    int delta = next_v1.Item1 - current.Item1;
                                    int firstIndex = current_v1.Key;
                                    int n_to_skip = 0;
                                    TimeSpan theTimeInstance_v1;
                                    // thisLen is how far the chain has advanced, including earlier
                                    // skips. Example: start 40 and delta 3 check gap 43; a match
                                    // with toSkip 1 records index 44, and thisLen becomes 4.
                                    if (firstIndex + delta + thisLen_v1 < allPtList.Count() &&
                                        hitPts_v1(allPtList, firstIndex + delta + thisLen_v1, next_v1, epsilon, maxSkipItems, out n_to_skip, out theTimeInstance_v1))
                                    {
                                        if (intermediate_v1.ContainsKey(firstIndex))
                                        {
                                            intermediate_v1[firstIndex].Add((firstIndex + thisLen_v1 + delta + n_to_skip, theTimeInstance_v1));
                                        }
                                        else
                                        {
                                            var list_v1 = new List<(int, TimeSpan)>();
                                            list_v1.Add((firstIndex, current_v1.Value));
                                            list_v1.Add((firstIndex + thisLen_v1 + delta + n_to_skip, theTimeInstance_v1));
                                            intermediate_v1[firstIndex] = list_v1;
                                        }
                                    }
                                    else
                                    {
                                        //we didn't find the next value...so remove any hit and try another path...
                                        fromHere_v1.Remove(current_v1.Key);
                                        // A failed step discards the whole candidate, including
                                        // any links already recorded.
                                        if (intermediate_v1.ContainsKey(current_v1.Key))
                                            intermediate_v1.Remove(current_v1.Key);
                                        l--;
                                        break;
                                    }
                                    // Pushes later expected positions back by any gaps that were
                                    // merged.
                                    thisLen_v1 = thisLen_v1 + delta + n_to_skip;
                                }
                            }
                        }
                    }
                    return intermediate_v1;
                }
            }
            catch (Exception seqex_v1)
            {

            }
            return null;
        }

        /// <summary>
        /// Returns every gap with its index, in index order.
        /// </summary>
        public List<Tuple<int, TimeSpan>> GetAllPoints()
        {
            List<Tuple<int, TimeSpan>> sorted_v1 = new List<Tuple<int, TimeSpan>>();

            for (int i = 0; i < allPtList.Count(); i++)
            {
                sorted_v1.Add(new Tuple<int, TimeSpan>(i, allPtList[i]));
            }
            return sorted_v1;
        }
        //return an array of (ID, TimeSpan)
        public List<Tuple<int, TimeSpan>> GetAllPointsPeaks(int numberOfPeaks)
        {

            if (allPtList.Any())
            {
                // Gap indices ordered from largest gap to smallest; a numberOfPeaks of 0 returns
                // them all, and null is returned when there are no gaps.
                var sorted_v1 = Enumerable.Range(0, allPtList.Count).OrderByDescending(i => allPtList[i]);

                //if zero return all.

                if (numberOfPeaks == 0)
                {
                    List<Tuple<int, TimeSpan>> rv = new List<Tuple<int, TimeSpan>>();
                    foreach (var k_v1 in sorted_v1)
                    {
                        rv.Add(new Tuple<int, TimeSpan>(k_v1, allPtList[k_v1]));
                    }
                    return rv;
                }
                else
                {
                    List<Tuple<int, TimeSpan>> rv = new List<Tuple<int, TimeSpan>>();
                    foreach (var k_v1 in sorted_v1.Take(numberOfPeaks))
                    {
                        rv.Add(new Tuple<int, TimeSpan>(k_v1, allPtList[k_v1]));
                    }
                    return rv;
                }
            }
            return null;
        }

        /// <summary>
        /// return the peaks from a GetRemarkablePoints sorted list...
        /// </summary>
        /// <param name="numberOfPeaks">0 returns all the peaks</param>
        public List<Tuple<int, TimeSpan>> GetPeaks(int numberOfPeaks)
        {
            //if not managed we assing the managed.
            if (!rpList.Any() && allPtList.Any())
            {
                // With no remarkable points, this falls back to ranking all gaps, in the same way
                // as GetAllPointsPeaks.
                var sorted_v1 = Enumerable.Range(0, allPtList.Count).OrderByDescending(i => allPtList[i]);

                //if zero return all.
                if (numberOfPeaks == 0)
                {
                    List<Tuple<int, TimeSpan>> rv = new List<Tuple<int, TimeSpan>>();
                    foreach (var k_v1 in sorted_v1)
                    {
                        rv.Add(new Tuple<int, TimeSpan>(k_v1, allPtList[k_v1]));
                    }
                    return rv;
                }
                else
                {
                    List<Tuple<int, TimeSpan>> rv = new List<Tuple<int, TimeSpan>>();
                    foreach (var k_v1 in sorted_v1.Take(numberOfPeaks))
                    {
                        rv.Add(new Tuple<int, TimeSpan>(k_v1, allPtList[k_v1]));
                    }
                    return rv;
                }

            }

            // A negative numberOfPeaks skips this branch and returns null.
            if (rpList.Any() && numberOfPeaks >= 0)
            {
                var sorted = rpList.OrderByDescending(x => x.Item2);

                try
                {
                    if (numberOfPeaks == 0)
                    {
                        return sorted.ToList();
                    }
                    return sorted.Take(numberOfPeaks).ToList();
                }
                catch (Exception eee_v1)
                {
                    return null;
                }
            }
            return null;
        }

        public Tuple<int, TimeSpan> GetRemarkablePointAt(int index)
        {
            // Out-of-range indexes return null instead of throwing.
            if (index >= 0 && (index < rpList.Count))
                return rpList.ElementAt(index);
            return null;
        }

        /// <summary>
        /// Add the match to the container
        /// </summary>
        /// <param name="match"></param>
        public void AddMatch(MatchedData match)
        {
            matchs.Add(match);
        }

        /// <summary>
        /// return the point at index
        /// </summary>
        public TimeSpan? GetPointAt(int index)
        {
            // Index i is the gap ending at input element i; index 0 is always zero.
            if (index >= 0 && (index < allPtList.Count))
                return allPtList.ElementAt(index);
            return null;
        }

        /// <summary>
        /// num of points ****FOUND****
        /// </summary>
        public int GetPointCount()
        {
            return allPtList.Count();
        }

        /// <summary>
        /// Access the original data...
        /// </summary>
        public T GetData()
        {
            return container;
        }

        public U GetDataAt(int index)
        {
            // Casts the stored input to IList<U>, so the index lines up with GetPointAt's index
            // for the same sample.
            return (container as IList<U>).ElementAt(index);
        }
    }
}
