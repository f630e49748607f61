/*
 * Holds a fixed base date and an editable offset, and exposes their sum as AbsoluteDateTime. A
 * changed TimeOffset raises change notifications for both properties and then an errors-changed
 * event, so bindings to the derived value also refresh.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    /// <summary>
    /// Presentation Model for the <see cref="ChangeTimeOffsetView"/>.
    /// </summary>
    internal class ChangeTimeOffsetViewModel : ChangeScreen
    {
        #region Fields

        private TimeSpan timeOffset;

        private readonly DateTime dateTime;

        #endregion

        #region Constructors and Destructors

        internal ChangeTimeOffsetViewModel(DateTime dateTime, TimeSpan timeOffset)
        {
            this.dateTime = dateTime;
            this.timeOffset = timeOffset;
        }

        #endregion

        #region  Properties

        /// <summary>
        /// Gets AbsoluteDateTime.
        /// </summary>
        public DateTime AbsoluteDateTime
        {
            get
            {
                // Computed on each read instead of stored, so it always matches the current
                // offset; for example, a base of 10:00 with an offset of -1:30 gives 08:30.
                return DateTime.Add(this.timeOffset);
            }
        }

        public DateTime DateTime { get { return dateTime; } }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the time offset.
        /// </summary>
        public TimeSpan TimeOffset
        {
            get
            {
                return timeOffset;
            }

            set
            {
                // Assigning an equal value returns early, so no notification or errors-changed
                // event fires.
                if (timeOffset.Equals(value))
                {
                    return;
                }

                timeOffset = value;
                NotifyOfPropertyChange(() => TimeOffset);
                NotifyOfPropertyChange(() => AbsoluteDateTime);

                RaiseErrorsChanged("TimeOffset");
            }
        }

        #endregion
    }
}
