/*
 * Keeps one shared application life stage, starting at StartingUp, and raises a property-change
 * notice on every set so bound views can react.
 */
using Caliburn.Micro;

namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// Holds the application's life stage and tells listeners when it changes.
    /// </summary>
    public sealed class ApplicationManager : PropertyChangedBase
    {
        /// <summary>
        /// Built once at type initialization; the private constructor makes this the only instance.
        /// </summary>
        private static readonly ApplicationManager instance = new ApplicationManager();

        private AppState applicationState = AppState.StartingUp;

        private ApplicationManager()
        {
        }

        public static ApplicationManager Instance
        {
            get { return instance; }
        }

        public AppState ApplicationState
        {
            get
            {
                return this.applicationState;
            }

            set
            {
                this.applicationState = value;
                // Raised even when the new value equals the old one.
                this.NotifyOfPropertyChange(() => this.ApplicationState);
            }
        }
    }
}
