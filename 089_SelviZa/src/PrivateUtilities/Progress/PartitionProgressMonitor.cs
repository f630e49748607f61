using System;
using System.Collections.Generic;

namespace SelviZa.PrivateUtilities.Progress
{
    /// <summary>
    /// Implements IAlgorithmProgress by tracking nested partitions of the work.
    /// </summary>
    public class PartitionProgressMonitor : IAlgorithmProgress
    {
        const double DefaultMinTick = 0.01;
        Stack<PartitionInformation> _partitionStack = new Stack<PartitionInformation>();
        double _minTick = DefaultMinTick;

        object _lock = new object();

        public PartitionProgressMonitor() 
        {
            // The root partition spans the whole range 0 to 1 with one tick, so
            // CurrentFractionDone starts at 0.
            _partitionStack.Push(new PartitionInformation(0, 1, 1, _minTick));
        }

        public PartitionProgressMonitor(double minTick ) 
        {
            _minTick = minTick;
            _partitionStack.Push(new PartitionInformation(0, 1, 1, _minTick));
        }

        protected long AppreciableTick
        {
            // Both properties read only the innermost partition.
            get { return _partitionStack.Peek()._nextAppreciableCount; }
        }

        protected long CurrentCount
        {
            get { return _partitionStack.Peek()._currentCount; }
        }

        protected virtual void OnAppreciableChange()
        {
            lock (_lock)
            {
                // Wakes every thread waiting in BlockUntilSignificantChange.
                System.Threading.Monitor.PulseAll(_lock);
            }
        }

        public double CurrentFractionDone
        {
            get
            {
                return _partitionStack.Peek().FractionDone();
            }
        }

        public string CurrentPartitionName
        {
            get
            {
                return _partitionStack.Peek()._name;
            }
        }

        public virtual void Log( string msg )
        {
        }

        public void PushPartition(double fractionCovered, long partitionCounts, string partitionName)
        {
            // The child starts where the parent currently stands and takes fractionCovered of the
            // parent's span. Example: parent span 0.5 at 0.2 done, fractionCovered 0.4 gives a
            // child from 0.2 spanning 0.2.
            PartitionInformation prevF = _partitionStack.Peek();
            double partitionStart = prevF.FractionDone();
            double partitionSize = fractionCovered * prevF._spanOfNextPartition;
            // Children always use DefaultMinTick, not the minTick passed to the constructor.
            _partitionStack.Push(new PartitionInformation(partitionStart, partitionSize, partitionCounts, DefaultMinTick, partitionName));
        }

        public void PushPartition(double fractionCovered, string partitionName)
        {
            PushPartition(fractionCovered, 1, partitionName);
        }

        public void SetRemainingCountInPartition(long remainingTicks)
        {
            _partitionStack.Peek().SetRemainingCount(remainingTicks);
        }

        public virtual void PopPartition()
        {
            // On pop the child's whole span is credited to the parent as completed, whatever its
            // tick count reached.
            PartitionInformation currentPartition = _partitionStack.Pop();
            _partitionStack.Peek().CompleteSpanUpTo(currentPartition._spanOfNextPartition);

            OnAppreciableChange();
        }

        public void IncrementCount()
        {
            IncrementCount(1);
        }

        public virtual void IncrementCount(long numberOfTicks)
        {
            // Only an appreciable tick count wakes waiters, which limits how often they are
            // pulsed.
            if(!_partitionStack.Peek().UpdateTotalCount(numberOfTicks))
                return;

            OnAppreciableChange();
        }

        protected object Lock
        {
            get { return _lock; }
        }

        public bool BlockUntilSignificantChange(double fractionSignificant, int timeoutInMilliseconds)
        {
            object l = _lock;

            lock (l)
            {
                // Returns true if pulsed and false on timeout; fractionSignificant is not used, so
                // any appreciable change ends the wait.
                return System.Threading.Monitor.Wait(_lock, timeoutInMilliseconds);
            }
        }
        #region Implementation

        /// <summary>
        /// Encapsulate the concept that an algorithm can be divided into several parts (such as a Parent and children),
        /// each of the children has its own progress bar, and as a child is finished, the parent's status is updated.
        /// This allows us to allocate the expected time to each part accordingly.
        /// </summary>
        class PartitionInformation
        {
            /// <summary>
            /// The fraction done when this partition begins.
            /// </summary>
            public double _spanBegin;

            /// <summary>
            /// The fraction that this partition spans
            /// </summary>
            public double _spanOfNextPartition;



            /// <summary>
            /// Span already credited by popped children, capped at _spanOfNextPartition.
            /// </summary>
            public double _completionFrac;
            /// <summary>
            /// The highest fraction done reached so far in this partition
            /// </summary>
            public double _spanEnd;

            /// <summary>
            /// The fraction at which this partition ends
            /// </summary>
            public double _spanLimit;

            /// <summary>
            /// The total number of tics.
            /// </summary>
            /// <remarks>
            /// A tic is used for progress notification.
            /// </remarks>
            public long _totalCount;

            /// <summary>
            /// The current tic count.
            /// </summary>
            public long _currentCount;

            /// <summary>
            /// The tic count beyond which a change is appreciable enough to update the view
            /// </summary>
            public long _nextAppreciableCount;

            /// <summary>
            /// The number of tics that makes an appreciable change
            /// </summary>
            public long _appreciableTickCount;

            /// <summary>
            /// The minimal interesting fraction that will encourage a update (measured as a fraction of the span of this partition)
            /// </summary>
            public double _minFractionInterest;
            public string _name;

            public PartitionInformation(double begin, double size, long totalCounts, double minFrac)
                : this(begin, size, totalCounts, minFrac, "")
            {

            }

            public PartitionInformation(double begin, double size, long totalCounts, double minFrac, string name)
            {
                _spanBegin = begin;
                _spanOfNextPartition = size;
                _spanEnd = _spanBegin;
                _spanLimit = _spanBegin + _spanOfNextPartition;
                _minFractionInterest = minFrac;
                _totalCount = totalCounts;
                _name = name;
                Reset();
            }

            //! Resets the the counters for this partition
            void Reset()
            {
                // Now update the appreciable tick count.
                // The appreciable tick count is the number of tics that yields a change in
                // the appraised progress that is interesting (i.e. of a minimum provided fraction).
                double minFractionCount = _spanOfNextPartition - _completionFrac;
                // Ticks are spread over the span not yet credited to children. Example: span 1,
                // 0.4 credited, 600 ticks, minFrac 0.01 gives 1000 ticks per unit and 10 ticks per
                // update. If the whole span is credited, the division is by zero.
                double countsPerMinFraction = (double) _totalCount / minFractionCount;
                _appreciableTickCount = (long) (countsPerMinFraction * _minFractionInterest);

                // When we Reset, the next change becomes appreciable right away.
                _nextAppreciableCount = 0;
            }

            //! Returns the fraction complete for this partition.
            public double FractionDone()
            {
                // For some reason this partition may have gone past the end.  We clamp the ratio:
                // we don't allow it go to 100% complete unless pop is called.
                _spanEnd = Math.Max(_spanEnd, _spanBegin + _completionFrac + (_spanOfNextPartition - _completionFrac) * ((double) _currentCount / _totalCount  ));
                // Clamped to the partition end, so ticks past the total cannot push progress past
                // this partition. _spanEnd never decreases, so resetting counts never moves
                // progress backwards.
                return Math.Min(_spanEnd, _spanBegin + _spanOfNextPartition);
            }

            //! Updates the total count and, if appropriate the next appreciable count.
            internal void SetRemainingCount(long remainingTicks)
            {
                // The new total keeps the ticks already counted, so only the remaining ones are
                // spread over the uncredited span.
                _totalCount = _currentCount + remainingTicks;
                Reset();
            }

            internal bool UpdateTotalCount(long numberOfTicks)
            {
                _currentCount += numberOfTicks;
                if (_currentCount > _nextAppreciableCount)
                {
                    // The next update waits until another _appreciableTickCount ticks have passed.
                    _nextAppreciableCount = _currentCount + _appreciableTickCount;
                    return true;
                }

                return false;
            }

            //! Adds a completed span to this partition, capped at the span of the partition.
            internal void CompleteSpanUpTo(double fractionEnd)
            {
                // Credit is capped at the span, so repeated pops cannot push this partition past
                // its end.
                _completionFrac += fractionEnd;
                if (_completionFrac > _spanOfNextPartition)
                {
                    _completionFrac = _spanOfNextPartition;
                }
                Reset();
            }
        }
        #endregion // Implementation
    }

    
}
