namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Workspace.Session;
    using Alrinor.Sprout.Utility.Events;

    using Caliburn.Micro;

    /// <summary>
    /// Base model for view models representing angle, area or length values.
    /// </summary>
    public abstract class UnitAwareBaseControlViewModel : PropertyChangedBase, IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>, IDisposable
    {
        /// <summary>
        /// The project session.
        /// </summary>
        private readonly Session session;

        /// <summary>
        /// The value.
        /// </summary>
        private double value;

        /// <summary>
        /// The read only flag.
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// True if the unit or precision changed on the last refresh.
        /// </summary>
        private bool refreshed;

        /// <summary>
        /// The last value the form field showed.
        /// </summary>
        private double lastValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitAwareBaseControlViewModel" /> class.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="isReadOnly">
        /// A flag indicating the readonly state.
        /// </param>
        [DebuggerStepThrough]
        protected UnitAwareBaseControlViewModel(double value = double.NaN, bool isReadOnly = true)
        {
            // Value defaults to NaN. Because NaN never equals itself, the first assignment of NaN
            // to Value still counts as a change, and so does every later one.
            this.value = value;
            this.isReadOnly = isReadOnly;
            // The session is captured once, at construction. A later change to Session.Current
            // does not affect this instance, and IsReadOnly keeps reading settings from the
            // captured session.
            this.session = SessionManager.Instance.ActiveSession;
        }

        /// <summary>
        /// Gets a flag indicating if the control is enabled.
        /// </summary>
        public bool IsEnabled
        {
            [DebuggerStepThrough]
            get
            {
                // IsEnabled is notified together with IsReadOnly, and again through the Refresh
                // that RefreshControl issues.
                return !this.IsReadOnly;
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating the readonly state.
        /// </summary>
        public bool IsReadOnly
        {
            [DebuggerStepThrough]
            get
            {
                return this.isReadOnly;
            }

            [DebuggerStepThrough]
            set
            {
                if (this.isReadOnly != value)
                {
                    this.isReadOnly = value;
                    this.NotifyOfPropertyChange(() => this.IsReadOnly);
                    this.NotifyOfPropertyChange(() => this.IsEnabled);
                    // Only the change to editable pulls fresh settings. A read-only control keeps
                    // whatever unit and precision it last had until a settings-saved message
                    // arrives.
                    if (value == false)
                    {
                        // RefreshControl refreshes every property when it finds a unit or
                        // precision change.
                        this.RefreshControl(this.session.ProjectManager.ActiveProject.ProjectSettings.Current);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value represented by this control.
        /// </summary>
        public double Value
        {
            [DebuggerStepThrough]
            get
            {
                return this.value;
            }

            [DebuggerStepThrough]
            set
            {
                // Equal values are ignored, so LastValue only ever holds a value that really
                // differed from the current one. For example, setting 2 then 2 keeps LastValue at
                // whatever came before the first 2.
                if (this.value != value)
                {
                    // LastValue must be captured before the field is overwritten, otherwise it
                    // would equal the new value.
                    this.LastValue = this.value;
                    this.value = value;
                    this.NotifyOfPropertyChange(() => this.Value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the last value of this control.
        /// </summary>
        protected double LastValue
        {
            [DebuggerStepThrough]
            get
            {
                return this.lastValue;
            }

            [DebuggerStepThrough]
            set
            {
                this.lastValue = value;
            }
        }

        /// <summary>
        /// This will refresh the unit and precision info.
        /// </summary>
        /// <param name="projectSettings">
        /// The project settings.
        /// </param>
        /// <returns>
        /// True if the control changed.
        /// </returns>
        protected abstract bool RefreshUnitAndPrecision(ProjectSettings projectSettings);

        /// <inheritdoc />
        [DebuggerStepThrough]
        public void Dispose()
        {
            // Nothing is released here. The class has no finalizer to suppress, and it does not
            // stop listening for settings-saved messages.
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc/>
        [DebuggerStepThrough]
        public void Listen(object sender, ISettingsChangedEventArgs<ProjectSettings> message)
        {
            // Each save applies the new settings. The view only refreshes when a unit or precision
            // actually changed.
            this.RefreshControl(message.NewSettings);
        }

        /// <summary>
        /// Refreshes two variables and calls on the caller to set the refreshed flag to true if a and b are not equal.
        /// </summary>
        /// <param name="a">
        /// Reference to a.
        /// </param>
        /// <param name="b">
        /// The b.
        /// </param>
        /// <param name="refreshed">
        /// A flag indicating if this has been refreshed.
        /// </param>
        /// <typeparam name="T">
        /// Any type, both a and b will be this type.
        /// </typeparam>
        [DebuggerStepThrough]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#", Justification = "Reviewed. Suppression is OK here.")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "Reviewed. Suppression is OK here.")]
        protected static void Refresh<T>(ref T a, T b, ref bool refreshed)
        {
            // a must not be null for reference types, or Equals throws. refreshed is only ever set
            // to true, never reset, so several calls can share one flag and report whether any of
            // them changed.
            if (a.Equals(b))
            {
                return;
            }

            a = b;
            refreshed = true;
        }

        /// <summary>
        /// Refresh the control.
        /// </summary>
        /// <param name="projectSettings">
        /// The project settings.
        /// </param>
        [DebuggerStepThrough]
        protected void RefreshControl(ProjectSettings projectSettings)
        {
            // The flag is overwritten on each refresh. It reflects only the most recent settings,
            // not any earlier change.
            this.refreshed = this.RefreshUnitAndPrecision(projectSettings);

            if (this.refreshed)
            {
                // Refresh raises change notification for every property, so derived getters such
                // as IsEnabled, Unit and IsDMSVisible are re-read.
                this.Refresh();
            }
        }
    }
}
