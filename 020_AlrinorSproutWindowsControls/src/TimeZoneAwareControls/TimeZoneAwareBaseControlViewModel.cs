namespace Alrinor.Sprout.Windows.Controls.TimeZoneAwareControls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using NLog;
    using Persistence;
    using Persistence.Settings;
    using Utility.Events;

    /// <summary>
    /// This class provides data to the view associated with the TimeZoneAwareBaseControl.
    /// </summary>
    public class TimeZoneAwareBaseControlViewModel : Caliburn.Micro.PropertyChangedBase, IWeakEventListener<ProjectDeactivatingEventArgs>, IWeakEventListener<ProjectActivatedEventArgs>, IDisposable, IWeakEventListener<Configuration.SettingsSavedEventArgs<ProjectSettings>>
    {
        #region Fields
        /// <summary>
        ///  Logger instance
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///  stores the datetime that is passed to the constructor
        /// </summary>
        private DateTime localDateTime;

        /// <summary>
        /// is ControlViewModel disposed
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// stores weather the control should be editable
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// Stores the datetime value that is displayed in Control
        /// </summary>
        private DateTime value;

        /// <summary>
        /// stores the precision
        /// </summary>
        private int precision;

        /// <summary>
        /// stores weather the control should use local time or utc time
        /// </summary>
        private DateTimeKind kind;

        /// <summary>
        /// stores the timezone that should be used for conversion the DateTime
        /// </summary>
        private TimeZoneInfo timeZone;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeZoneAwareBaseControlViewModel"/> class.
        /// </summary>
        /// <param name="value">The value to be associated with the view.</param>
        /// <param name="isReadOnly">if editable</param>
        public TimeZoneAwareBaseControlViewModel(DateTime value = default(DateTime), bool isReadOnly = true)
            : base()
        {
            // The incoming value is kept as given; conversion into the project time zone only
            // happens in RefreshUnitAndPrecision, which needs precision and kind in place first.
            this.value = value;
            logger.Info("DateTime value: {0}", value);
            this.isReadOnly = isReadOnly;
            // LocalDateTime starts equal to Value so that the first refresh can detect a
            // difference and report it.
            this.localDateTime = this.value;
            // RefreshControl runs before the listeners are added, so a project event raised during
            // construction cannot reach a half-built instance.
            this.RefreshControl(ProjectManager.Singleton.ProjectSettings);
            EventManager<ProjectActivatedEventArgs>.AddListener(this);
            EventManager<Configuration.SettingsSavedEventArgs<ProjectSettings>>.AddListener(this);
            EventManager<ProjectDeactivatingEventArgs>.AddListener(this);
        }
        #endregion

        #region Properties

        /// <summary>
        /// gets the contentFormat for the Precision
        /// </summary>
        public string ContentFormat
        {
            get
            {
                // Precision counts digits from seconds down, with 3 or more adding fraction
                // digits: 3 gives "yyyy/MM/dd HH:mm:ss." with no 'f', 5 gives "ss.ff". Below 3 no
                // dot is shown.
                return this.precision >= 3 ? "yyyy/MM/dd HH:mm:ss." + string.Empty.PadRight(this.precision - 3, 'f') : "yyyy/MM/dd HH:mm:ss";
            }
        }

        /// <summary>
        /// enables the control
        /// </summary>
        public bool IsEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the values can be changed
        /// </summary>
        public bool IsReadOnly
        {
            get { return this.isReadOnly; }
            set { this.isReadOnly = value; }
        }

        /// <summary>
        /// Gets or sets LocalDateTime
        /// </summary>
        public DateTime LocalDateTime
        {
            get { return this.localDateTime; }
            set { this.localDateTime = value; }
        }

        /// <summary>
        /// Gets or sets Precision
        /// </summary>
        public int Precision
        {
            get { return this.precision; }
            set { this.precision = value; }
        }

        /// <summary>
        /// Gets or sets Value
        /// </summary>
        public DateTime Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Gets or sets DateTimeKind
        /// </summary>
        protected DateTimeKind SourceKind
        {
            get { return this.kind; }
            set { this.kind = value; }
        }

        /// <summary>
        /// Gets or sets TimeZoneInfo
        /// </summary>
        protected TimeZoneInfo TimeZone
        {
            get { return this.timeZone; }
            set { this.timeZone = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This method is executed when the project gets activated.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="message">The project settings.</param>
        public void Listen(object sender, ProjectActivatedEventArgs message)
        {
            // Activation and deactivation both re-read the settings singleton and always raise
            // change notifications, even if nothing differs.
            this.RefreshControl(ProjectManager.Singleton.ProjectSettings);
        }

        /// <summary>
        /// This method is executed when the project gets deactivated.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="message">The project settings.</param>
        public void Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            this.RefreshControl(ProjectManager.Singleton.ProjectSettings);
        }

        /// <summary>
        /// This method is executed when the settings got saved.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="message">The project settings.</param>
        public void Listen(object sender, Configuration.SettingsSavedEventArgs<ProjectSettings> message)
        {
            // Unlike the project events, a settings save raises notifications only when a
            // precision or value actually changed, avoiding needless rebinding on unrelated saves.
            bool refreshed = this.RefreshUnitAndPrecision(ProjectManager.Singleton.ProjectSettings);
            if (refreshed)
            {
                this.NotifyOfPropertyChange(() => this.Value);
                this.NotifyOfPropertyChange(() => this.LocalDateTime);
                this.NotifyOfPropertyChange(() => this.Precision);
            }
        }

        /// <summary>
        /// This method is used to set b the value of a.
        /// And if the value is different then "refresh" is set to true.
        /// </summary>
        /// <typeparam name="T">The type of the value</typeparam>
        /// <param name="a">Value a</param>
        /// <param name="b">Value b</param>
        /// <param name="refreshed">Refreshed state.</param>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "Reviewed. Suppression is OK here.")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#", Justification = "Reviewed. Suppression is OK here.")]
        protected static void Refresh<T>(ref T a, T b, ref bool refreshed)
        {
            // Uses Equals on a boxed value; for DateTime this compares ticks only, so a change in
            // Kind alone does not count as a change.
            if (!a.Equals(b))
            {
                refreshed = true;
                a = b;
            }
        }

        /// <summary>
        /// This method is used to dispose the instance.
        /// </summary>
        /// <param name="disposing">Defines if it has to be disposed what things.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls are ignored after the first, so listeners are removed at most
            // once.
            if (!this.isDisposed)
            {
                // Listeners are removed only on an explicit Dispose; the weak event manager is
                // what keeps a finalized instance from being held.
                if (disposing)
                {
                    EventManager<ProjectActivatedEventArgs>.RemoveListener(this);
                    EventManager<Configuration.SettingsSavedEventArgs<ProjectSettings>>.RemoveListener(this);
                    EventManager<ProjectDeactivatingEventArgs>.RemoveListener(this);
                }

                this.isDisposed = true;
            }
        }

        /// <summary>
        /// This method is used to refresh the control from the project settings.
        /// </summary>
        /// <param name="projectSettings">The new project settings.</param>
        protected void RefreshControl(ProjectSettings projectSettings)
        {
            // The returned change flag is ignored here because the refresh always notifies the
            // view.
            this.RefreshUnitAndPrecision(projectSettings);
            this.NotifyOfPropertyChange(() => this.Value);
            this.NotifyOfPropertyChange(() => this.LocalDateTime);
            this.NotifyOfPropertyChange(() => this.Precision);
        }

        /// <summary>
        /// This method is used to refresh the values.
        /// </summary>
        /// <param name="projectSettings">The current project settings.</param>
        /// <returns>A bool indicating weather there were any changes.</returns>
        protected bool RefreshUnitAndPrecision(ProjectSettings projectSettings)
        {
            bool refreshed = false;
            // Value is staged in a copy so that LocalDateTime is derived from the old Value before
            // Value itself is replaced.
            DateTime tempValue = this.value;
            // Precision is refreshed first so a precision-only change still sets the flag even
            // when the date is unchanged.
            Refresh(ref this.precision, projectSettings.UnitSettings.DateTimePrecision, ref refreshed);
            if (this.SourceKind.Equals(DateTimeKind.Local))
            {
                Refresh(ref this.localDateTime, Convert.ToDateTime(this.value).ToLocal(), ref refreshed);
                TimeZoneInfo projectTimeZone = projectSettings.GetProjectTimeZoneInfo();
                // Converts into the project time zone taken from the settings passed in, not from
                // the stored TimeZone property.
                Refresh(ref tempValue, this.value.Kind == DateTimeKind.Unspecified ? this.value : TimeZoneInfo.ConvertTime(Convert.ToDateTime(this.value), projectTimeZone), ref refreshed);
            }
            else
            {
                // Two successive refreshes of localDateTime: the second overwrites the first, and
                // either one differing sets the flag. This path uses the stored TimeZone for the
                // second refresh only when one is set.
                Refresh(ref this.localDateTime, Convert.ToDateTime(this.value), ref refreshed);
                if (this.timeZone != null)
                {
                    Refresh(ref this.localDateTime, TimeZoneInfo.ConvertTime(Convert.ToDateTime(this.value), this.timeZone), ref refreshed);
                }
            }
            // Value is committed last; only the Local path changes tempValue, so otherwise Value
            // is left as it was.
            Refresh(ref this.value, tempValue, ref refreshed);
            return refreshed;
        }

        /// <summary>
        /// Updates the values for the view
        /// </summary>
        /// <param name="value"> value to be updated</param>
        protected void UpdateValue(DateTime value)
        {
            logger.Info("Converting the DateTimeKind {0} of the value . Value :{1} ", value.Kind, value);
            if (this.SourceKind.Equals(DateTimeKind.Local))
            {
                // Local kind: LocalDateTime holds the machine-local view and Value holds the time
                // in the stored zone, the reverse of the other branch.
                this.LocalDateTime = Convert.ToDateTime(value).ToLocal();
                this.Value = TimeZoneInfo.ConvertTime(Convert.ToDateTime(value), this.timeZone);
                return;
            }

            // Non-Local kind: Value is stored unchanged and only LocalDateTime is converted. No
            // change notification is raised here; callers must notify the view themselves.
            this.Value = value;
            this.LocalDateTime = TimeZoneInfo.ConvertTime(Convert.ToDateTime(value), this.timeZone);
        }
        #endregion
    }
}
