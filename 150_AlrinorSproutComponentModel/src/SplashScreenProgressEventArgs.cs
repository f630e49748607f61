namespace Alrinor.Sprout.ComponentModel
{
    using System;

    /// <summary>
    /// Event Arguments for splash screen progress
    /// </summary>
    public sealed class SplashScreenProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Represents a SplashScreenProgressEventArgs with step 1.
        /// </summary>
        public static readonly SplashScreenProgressEventArgs Default = new SplashScreenProgressEventArgs(1);

        /// <summary>
        /// Both fields are read-only, so the shared Default instance cannot be changed by any
        /// receiver.
        /// </summary>
        private readonly string description;
        private readonly int progressStep;

        /// <summary>
        /// Initializes a new instance of the <see cref="SplashScreenProgressEventArgs"/> class.
        /// </summary>
        public SplashScreenProgressEventArgs()
            : this(1, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SplashScreenProgressEventArgs"/> class.
        /// </summary>
        /// <param name="progressStep">The progress step.</param>
        public SplashScreenProgressEventArgs(int progressStep)
            : this(progressStep, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SplashScreenProgressEventArgs"/> class.
        /// </summary>
        /// <param name="progressStep">The progress step.</param>
        /// <param name="description">The description.</param>
        /// <exception cref="System.ArgumentException">Stepcount must by greather than 0. - progressStep</exception>
        public SplashScreenProgressEventArgs(int progressStep, string description)
        {
            // Zero and negative steps are rejected; for example, new
            // SplashScreenProgressEventArgs(0) throws, while the parameterless and Default
            // instances use a step of 1.
            if (progressStep <= 0)
            {
                throw new ArgumentException("Stepcount must by greather than 0.", "progressStep");
            }

            this.progressStep = progressStep;
            this.description = description;
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        ///
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get { return this.description; }
        }

        /// <summary>
        /// Gets the progress step.
        /// </summary>
        ///
        /// <value>
        /// The progress step.
        /// </value>
        public int ProgressStep
        {
            get { return this.progressStep; }
        }
    }
}
