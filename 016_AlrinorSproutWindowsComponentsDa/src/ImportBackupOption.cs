namespace Alrinor.Sprout.Windows.Components.Data
{
    using Caliburn.Micro;
    using global::Alrinor.Sprout.Windows.Components.Data.Properties;

    /// <summary>
    /// The ImportBackupOption's object
    /// </summary>
    public class ImportBackupOption : PropertyChangedBase
    {
        /// <summary>
        /// Indicate whether the select is backup
        /// </summary>
        private bool backup;

        /// <summary>
        /// Gets or sets a value indicating whether backup.
        /// </summary>
        /// <value>
        ///   <c>true</c> if backup; otherwise, <c>false</c>.
        /// </value>
        public bool Backup
        {
            get
            {
                return this.backup;
            }

            set
            {
                this.backup = value;
                // A change is raised on every set, even when the value is unchanged, so bound
                // views always refresh.
                this.NotifyOfPropertyChange(() => this.Backup);
            }
        }
    }
}
