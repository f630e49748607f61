namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using Caliburn.Micro;

    /// <summary>
    /// The progress view model. This holds the files (export/import) with their progress.
    /// </summary>
    public class ProgressViewModel : Screen, IProgress<int>
    {
        /// <summary>
        /// The files.
        /// </summary>
        private readonly BindableCollection<ProgressFileViewModel> files;

        /// <summary>
        /// The progress bar value.
        /// </summary>
        private int progressBarValue;

        /// <summary>
        /// A value indicating whether the progress bar should be shown on the progress screen
        /// </summary>
        private bool showProgressBar;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressViewModel"/> class.
        /// </summary>
        public ProgressViewModel()
        {
            // Starts with no files; items can still be added later because the collection is
            // shared through Files.
            this.files = new BindableCollection<ProgressFileViewModel>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressViewModel"/> class.
        /// </summary>
        /// <param name="fileNames"> The file names. </param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="fileNames"/> is <see langword="null"/>.</exception>
        public ProgressViewModel(IEnumerable<FileViewModel> fileNames)
        {
            if (fileNames == null)
            {
                throw new ArgumentNullException(@"fileNames");
            }

            // Each file is wrapped once here; the collection is never replaced afterwards, so
            // views can bind to Files for the screen's lifetime. An empty sequence gives an empty
            // list.
            this.files = new BindableCollection<ProgressFileViewModel>(fileNames.Select(f => new ProgressFileViewModel(f)));
        }

        /// <summary>
        /// Gets the files.
        /// </summary>
        public BindableCollection<ProgressFileViewModel> Files => this.files;

        /// <summary>
        /// Gets the progress bar opacity.
        /// </summary>
        public double ProgressBarOpacity => this.ShowProgressBar ? 1.0d : 0.0d;

        /// <summary>
        /// Gets or sets the progress bar value.
        /// </summary>
        public int ProgressBarValue
        {
            get => this.progressBarValue;

            set
            {
                // Equal values return early, so frequent identical reports cause no view updates.
                if (value == this.progressBarValue)
                {
                    return;
                }

                this.progressBarValue = value;
                this.NotifyOfPropertyChange(@"ProgressBarValue");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the progress bar should be shown on the progress screen
        /// </summary>
        public bool ShowProgressBar
        {
            get => this.showProgressBar;

            set
            {
                // Skipping an unchanged value keeps repeated assignments from raising change
                // events, so ShowProgressBar and ProgressBarOpacity are only raised on a real
                // toggle.
                if (value.Equals(this.showProgressBar))
                {
                    return;
                }

                this.showProgressBar = value;
                this.NotifyOfPropertyChange(@"ShowProgressBar");
                // ProgressBarOpacity has no setter of its own, so bindings only learn that it
                // changed from this call; leave it out and the bar never appears or hides.
                this.NotifyOfPropertyChange(@"ProgressBarOpacity");
            }
        }

        /// <summary>
        /// Updates the ProgressBarValue.
        /// </summary>
        /// <param name="value">
        /// The integer to set the progress bar to.
        /// </param>
        public void Report(int value)
        {
            // Report only forwards to the setter, so a repeated value raises no change event, and
            // the value is not clamped: whatever the caller reports, negative or above the bar's
            // range, is stored as is.
            this.ProgressBarValue = value;
        }
    }
}
