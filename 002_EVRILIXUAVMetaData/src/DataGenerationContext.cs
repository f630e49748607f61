/*
 * Carries the inputs and results of one data generation run. The events path, images path and
 * position algorithm are fixed at construction, while the session folder, status, temporary
 * storage and flight list are filled in by other code. Disposing the context disposes the
 * temporary storage it holds, and a guard flag makes repeated Dispose calls do nothing. EventGroup
 * wraps a List of UAVEvent, offering it as a read-only collection of ITimeInfo and as a full IList
 * of UAVEvent whose operations go straight to the wrapped list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using EVRILIX.UAV.RawDataReader;

namespace EVRILIX.UAV.MetaData
{
    /// <summary>
    /// Owns whatever TmpStorage is assigned: disposing the context disposes that storage, so it
    /// must not be used after Dispose.
    /// </summary>
    public class DataGenerationContext: IDisposable
    {
        #region Constructor / destructor

        /// <summary>
        /// The algorithm defaults to ApplyLeverArm, and the value passed here replaces the field
        /// initializer. FlightData starts as an empty list, so callers can add to it without a null
        /// check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataGenerationContext(string evtsPath, string imgsPath,FlightStructureGenerator.PositionCalculatorType algoType = FlightStructureGenerator.PositionCalculatorType.ApplyLeverArm)
        {
            m_evtsPath = evtsPath;
            m_imgsPath = imgsPath;
            m_algoType = algoType;

            FlightData = new List<FlightContext>();
        }

        #endregion

        #region Private methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisposePrivate()
        {
            // TmpStorage is optional; when nothing was assigned, there is nothing to release.
            if (TmpStorage != null)
                TmpStorage.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisposeNonManaged()
        {
        }

        /// <summary>
        /// Managed cleanup runs only when disposing is true. disposed1 is set after the first call,
        /// so any later call skips everything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed1)
            {
                if (disposing)
                {
                    DisposePrivate();
                }
                // Code to dispose the un-managed resources
                // of the class
                DisposeNonManaged();
                disposed1 = true;
            }
        }
        #endregion

        #region Public properties
        public string EventsPath { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_evtsPath; } }

        public string ImagesPath { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_imgsPath; } }

        public FlightStructureGenerator.PositionCalculatorType AlgorithmType { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_algoType; } }

        public string SessionFolder { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_sessionFolder; } [MethodImpl(MethodImplOptions.NoInlining)] set { m_sessionFolder = value; } }

        public FlightStructureGenerator.Status GenerationStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_status; } [MethodImpl(MethodImplOptions.NoInlining)] set { m_status = value; } }

        public GenericHelpers.TemporaryStorage TmpStorage { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_tmpStorage; } [MethodImpl(MethodImplOptions.NoInlining)] set { m_tmpStorage = value; } }

        /// <summary>
        /// The setter replaces the whole list, so a null assigned here is stored as is and later
        /// calls through FlightData would fail.
        /// </summary>
        public List<FlightContext> FlightData { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_flightData; } [MethodImpl(MethodImplOptions.NoInlining)] set { m_flightData = value; } }
        #endregion

        #region Public methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        #region Private members
        readonly string m_evtsPath;

        readonly string m_imgsPath;

        string m_sessionFolder;

        FlightStructureGenerator.PositionCalculatorType m_algoType = FlightStructureGenerator.PositionCalculatorType.ApplyLeverArm;

        FlightStructureGenerator.Status m_status;

        GenericHelpers.TemporaryStorage m_tmpStorage;

        List<FlightContext> m_flightData;
        private bool disposed1 = false;
        #endregion
    }

    /// <summary>
    /// The constructor keeps the given list itself, not a copy. Changes made through either the
    /// group or the original list are visible in both.
    /// </summary>
    public class EventGroup : ICollection<ITimeInfo>, IList<UAVEvent>
    {

        #region Standard overloads

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventGroup(List<UAVEvent> evts)
        {
            this.Events = evts;
        }
        #endregion
        ///////////////////// ICollection<ITimeInfo> Members /////////////////////////
        #region Interface implementation
        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // LINQ Count on a List reads its Count property, so this takes constant time.
                return Events.Count();
            }
        }

        public bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws instead of reporting a value, so code that probes IsReadOnly before
                // writing gets NotSupportedException.
                throw new NotSupportedException();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(ITimeInfo item)
        {
            // The ITimeInfo view rejects Add, Clear, CopyTo and Remove; changes have to go through
            // the UAVEvent members instead.
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(ITimeInfo item)
        {
            return Events.Contains(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(ITimeInfo[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<ITimeInfo> GetEnumerator()
        {
            // Relies on IEnumerable covariance, so the List of UAVEvent is seen as a sequence of
            // ITimeInfo without copying. Because this is the public GetEnumerator, a foreach over
            // an EventGroup variable yields ITimeInfo items.
            return ((IEnumerable<ITimeInfo>)Events).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(ITimeInfo item)
        {
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration throws, so any consumer that only uses the untyped
            // IEnumerable cannot walk the group.
            throw new NotSupportedException();
        }
        #endregion

        ///////////////////// IList<UAVEvent> Members /////////////////////////
        #region Interface implementation
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(UAVEvent item)
        {
            return Events.IndexOf(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, UAVEvent item)
        {
            // Index checking comes from List.Insert: an index below 0 or above Count throws
            // ArgumentOutOfRangeException.
            Events.Insert(index, item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            Events.RemoveAt(index);
        }
        #endregion

        ///////////////////// ICollection<UAVEvent> Members /////////////////////////
        #region Interface implementation
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(UAVEvent item)
        {
            (Events as ICollection<UAVEvent>).Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(UAVEvent item)
        {
            return (Events as ICollection<UAVEvent>).Contains(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(UAVEvent[] array, int arrayIndex)
        {
            (Events as ICollection<UAVEvent>).CopyTo(array, arrayIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(UAVEvent item)
        {
            return (Events as ICollection<UAVEvent>).Remove(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.Generic.IEnumerator<UAVEvent> System.Collections.Generic.IEnumerable<UAVEvent>.GetEnumerator()
        {
            return Events.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator List<UAVEvent>(EventGroup evtGroup)
        {
            // Returns the wrapped list itself, so edits through the result change the group.
            // Converting a null group throws NullReferenceException.
            return evtGroup.Events;
        }
        #endregion

        ///////////////////// Public properties /////////////////////////
        #region Public properties
        public List<UAVEvent> Events { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Indexes straight into Events, so an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException from the list.
        /// </summary>
        public UAVEvent this[int index] { [MethodImpl(MethodImplOptions.NoInlining)] get { return Events[index]; } [MethodImpl(MethodImplOptions.NoInlining)] set { Events[index] = value; } }
        #endregion
    }
}
