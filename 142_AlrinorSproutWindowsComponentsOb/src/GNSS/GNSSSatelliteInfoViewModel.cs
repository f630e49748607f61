using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    /// <summary>
    /// One satellite row in the GNSS timeline. The row never expands, but its exclusion windows can
    /// be edited.
    /// </summary>
    public sealed partial class GNSSSatelliteInfoViewModel : PropertyChangedBase, ISatelliteInfoViewModel
    {
        #region Public События и методы

        /// <summary>
        /// Событие вызывается при изменении значения Цвета элемента
        /// </summary>
        public event EventHandler ColorViewChanged;

        /// <summary>
        /// Получает критерий развертывания / свертывания узла представления элемента.
        /// </summary>
        /// <value>
        ///   Равно <see langword="true" />, если узел представление элемента может быть развернут / свернут, иначе - <see langword="false" />
        /// </value>
        public bool CanExpand { get { return false; } }

        /// <summary>
        /// Получает критерий модификации времени окна исключения спутника.
        /// </summary>
        /// <value>
        ///   Равно <see langword="true" />, если время окна исключения спутника может быть модифицировано, иначе - <see langword="false" />
        /// </value>
        public bool CanModifyExclusions { get { return true; } }

        /// <summary>
        /// Получает контекст модели представления элемента.
        /// </summary>
        /// <value>
        /// _Описание: контекст модели представления элемента.
        /// </value>
        public DomainItemViewModelContext Context { get { return _context; } }

        /// <summary>
        /// Получает продолжительность.
        /// </summary>
        public TimeSpan Duration { get { return EndTime - StartTime; } }

        /// <summary>
        /// Получает продолжительность строка.
        /// </summary>
        /// <value>
        /// _Описание: продолжительность строка.
        /// </value>
        public string DurationString { get { return _durationString; } private set { _durationString = value; } }

        /// <summary>
        /// Получает конечное время.
        /// </summary>
        /// <value>
        /// _Описание: конечное время.
        /// </value>
        public DateTime EndTime
        {
            get => _endTime;
            set
            {
                _endTime = value;

            }
        }

        /// <summary>
        /// В соотвествии с таблицей Satellites в пуле таблиц 
        /// Интервал исключения спутников.
        /// </summary>
        public TimeWindowCollection ExclusionWindows { get { return Track.GetSatelliteExclusions(Id); } }

        /// <summary>
        /// В соотвествии с таблцей Satellites в пулет таблиц 
        /// Интервал доступности спутников
        /// </summary>
        public TimeWindowCollection InclusionWindows
        {
            get
            {
                // Exclusions are read from the track on each access, so this always reflects the
                // track's current state.
                TimeWindowCollection tw = Track.GetSatelliteExclusions(Id);
                if (tw == null)
                    return null;
                // Available windows are the gaps between exclusions, limited to the observed span
                // StartTime..EndTime. This is null when the track has no exclusion collection for
                // this satellite.
                return tw.Invert(StartTime, EndTime);
            }
        }

        /// <summary>
        /// Получает критерий, указывающий, имеет ли узел данные indicator сигнала спутника.
        /// </summary>
        /// <value>
        ///   <param-placeholder name="true" /> Если узел данные indicator сигнала, иначе - <param-placeholder name="false" />.
        /// </value>
        public bool HasSignalStrength { get { return _hasSignalStrength; } private set { _hasSignalStrength = value; } }

        /// <summary>
        /// Получает ID спутника.
        /// </summary>
        /// <value>
        /// _Описание: ID спутника.
        /// </value>
        public GNSSSatelliteId Id { get { return _id; } }

        /// <summary>
        /// Получает или устанавливает значение, указывающее, свернут или развернут данный узел представления.
        /// </summary>
        /// <value>
        ///   <c>true</c>, если это узел представления развернут; в противном случае - <c>false</c>.
        /// </value>
        /// <remarks>Задайте значение <c>true</c>, чтобы развернуть этот узел представления, и <c>false</c>, чтобы свернуть его</remarks>.
        /// <exception cref="T:System.InvalidOperationException"></exception>
        public bool IsExpanded { get { return false; } set { if (value) throw new InvalidOperationException(); } }

        /// <summary>
        /// Получает или устанавливает значение, указывающее, следует ли отображать представление узла в виде значка.
        /// </summary>
        /// <value>
        ///   <c>true</c>, если представление элемента должно отображаться в виде значка; в противном случае - <c>false</c>.
        /// </value>
        public bool IsIcon { get { return isIcon; } set { if (isIcon == value) return; isIcon = value; NotifyOfPropertyChange(() => IsIcon); } }

        /// <summary>
        /// Получает или задает имя спутника.
        /// </summary>
        /// <value>
        ///   Имя спутника.
        /// </value>
        public string Name
        {
            get => _name;

            set
            {
                _name = value;

            }
        }

        /// <summary>
        /// Implemented <see cref="ITimelineItem"/>.
        /// Gets the parent <see cref="ITimelineItem"/>.
        /// </summary>
        /// <value>
        /// The parent <see cref="ITimelineItem"/>.
        /// </value>
        public IIntervalOrTrackViewModel Parent { get { return _parent; } }

        /// <summary>
        /// Получает данные элемента спутника.
        /// </summary>
        /// <value>
        /// _Описание: данные элемента спутника.
        /// </value>
        public GNSSSatelliteData SatelliteData { get { return _satelliteData; } }

        /// <summary>
        /// Получает номер спутника.
        /// </summary>
        /// <value>
        /// _Описание: номер спутника.
        /// </value>
        public string SatelliteNumber { get => _satelliteNumber; private set => _satelliteNumber = value; }

        /// <summary>
        /// Получает систему спутника.
        /// </summary>
        public string SatelliteSystem { get { return satelliteSystem.Value; } }

        /// <summary>
        /// Получает начальное время.
        /// </summary>
        /// <value>
        /// _Описание: начальное время.
        /// </value>
        public DateTime StartTime { get { return _startTime; } set { _startTime = value; } }

        /// <summary>
        ///get the parent track of this blend item
        /// </summary>
        public ITrackViewModel Track { get { return _track; } }

        #region Методы

        /// <summary>
        /// Добавляет окно исключения.
        /// </summary>
        /// <param name="startTime"> Время начала окна исключения.</param>
        /// <param name="duration"> Продолжительность окна исключения.</param>
        public void AddExclusionWindow(DateTime startTime, TimeSpan duration)
        {
            // The window is stored on the track under this satellite's id. This view model keeps
            // no copy of its own.
            Track.AddSatelliteExclusionWindow(Id, startTime, duration);
            RaiseColorViewChanged();
        }

        /// <summary>
        /// Получает все окна исключения, которые зависят от этого спутника.
        /// </summary>
        /// <returns> _Описание: все окна исключения, которые зависят от этого спутника.</returns>
        public TimeWindowCollection GetAllDependentExclusionWindows()
        {
            // A new collection is built so that adding to the result never changes the track's own
            // exclusion lists. Track-wide windows come first, then this satellite's.
            TimeWindowCollection result = new TimeWindowCollection();
            foreach (TimeWindow t in Track.ExclusionWindows)
                result.Add(t.StartTime, t.EndTime);
            // A satellite may have no exclusion collection, so the null check keeps the track-wide
            // windows on their own.
            if (ExclusionWindows != null)
                foreach (TimeWindow t in ExclusionWindows)
                    result.Add(t.StartTime, t.EndTime);
            return result;
        }

        /// <summary>
        /// Removes the exclusion window.
        /// </summary>
        /// <param name="startTime">The start time.</param>
        /// <param name="duration">The duration.</param>
        public void RemoveExclusionWindow(DateTime startTime, TimeSpan duration)
        {
            // Listeners are notified only when the track reports that a window was actually
            // removed. Adding always notifies.
            if (Track.RemoveSatelliteExclusionWindow(Id, startTime, duration))
                RaiseColorViewChanged();
        }

        #endregion Методы

        #region Служебные Методы

        private void RaiseColorViewChanged()
        {
            // The event is deferred to the UI thread because listeners repaint timeline colours.
            Execute.DeferOnUIThread(() =>
            {
                // The handler is copied to a local so an unsubscribe between the null check and
                // the call cannot cause a null invocation.
                EventHandler colorViewChanged = ColorViewChanged;
                if (colorViewChanged != null)
                    colorViewChanged(this, new EventArgs());
            });
        }

        /// <summary>
        /// Устанавливает данные
        /// </summary>
        private void SetData()
        {
            // The system name is translated lazily, so the lookup runs on the first read of
            // SatelliteSystem.
            satelliteSystem = EnumTranslationProvider.GetLazyTranslation(Id.System);
            SatelliteNumber = FastConvert.ToString(Id.SatelliteNumber);
            // Name is taken from the id's text form, so it changes only if the id changes.
            Name = Id.ToString();

            // The readings are sorted by time so that the first accepted entry is the earliest and
            // the last accepted entry is the latest. Without sorting, min and max would simply
            // follow the dictionary order.
            IOrderedEnumerable<KeyValuePair<GPSTime, byte>> snArray =
                SatelliteData.SignalStrengthIndicator.OrderBy(kvp => kvp.Key);

            DateTime? min = new DateTime?();
            DateTime? max = new DateTime?();
            bool hasSignalStrength = false;

            //get the min/max time from the signal-strength-indicator
            foreach (KeyValuePair<GPSTime, byte> kvp in snArray)
            {
                // An entry counts as a reading only when it differs from the empty-indicator pair
                // in either its value or its time. Entries equal to that pair are placeholders and
                // do not open the span.
                bool isNotEmpty = (kvp.Value != GNSSSatelliteData.EmptySignalStrengthIndicator.Value) ||
                                  (kvp.Key != GNSSSatelliteData.EmptySignalStrengthIndicator.Key);

                if (!min.HasValue && isNotEmpty)
                    min = kvp.Key.ToDateTime(DateTimeKind.Local);

                // Once the span is open, max follows every real reading. It also follows the entry
                // right after one with a positive value, even if that entry is a placeholder, so
                // the span closes where the signal ended rather than at the last positive sample.
                if (min.HasValue && (isNotEmpty || hasSignalStrength))
                    max = kvp.Key.ToDateTime(DateTimeKind.Local);

                // This is set after the checks above, so in the next pass it describes the
                // previous entry, not the current one.
                hasSignalStrength = kvp.Value > 0;
            }

            // The span comes from signal strength only when at least one real reading was found.
            // Otherwise the elevation/azimuth epochs are used instead.
            if (min.HasValue && max.HasValue)
            {
                StartTime = min.Value;
                EndTime = max.Value;
                HasSignalStrength = true;
            }
            else
            {
                //get the times from the ElevationAzimuth
                IEnumerable<GPSTime> gpsTimes =
                    SatelliteData.ElevationAzimuth.Where(ea => ea.Epoch != GPSTime.MinValue)
                        .Select(ea => ea.Epoch);

                List<DateTime> dts = gpsTimes.Select(ea => ea.ToDateTime(DateTimeKind.Local)).ToList();

                // With no usable epochs, StartTime and EndTime keep their previous values (default
                // DateTime on first use), so Duration is zero and HasSignalStrength stays false.
                if (dts.Any())
                {
                    StartTime = dts.Min();
                    EndTime = dts.Max();
                }
            }

            // DurationString is computed only here. Setting StartTime or EndTime later does not
            // update it.
            DurationString = GNSSBaseViewModel.ToDurationString(Duration);
        }

        private void OnItemColorViewChanged(object sender, EventArgs e)
        {
            RaiseColorViewChanged();
        }

        private bool isIcon;

        private FastLazy<string> satelliteSystem;

        private readonly DomainItemViewModelContext _context;

        private string _durationString;

        private DateTime _endTime;

        private bool _hasSignalStrength;

        private readonly GNSSSatelliteId _id;

        private string _name;

        private readonly IIntervalOrTrackViewModel _parent;

        private readonly GNSSSatelliteData _satelliteData;

        private string _satelliteNumber;

        private DateTime _startTime;

        private readonly ITrackViewModel _track;

        #endregion Служебные Методы

        #endregion Public События и методы
    }
}
