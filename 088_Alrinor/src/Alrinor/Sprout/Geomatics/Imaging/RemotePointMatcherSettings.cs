/*
 * Option bag for the remote point matcher, with public settable properties and built-in defaults.
 * The matcher copies an instance through the internal copy constructor and then corrects its copy.
 * Nullable limits left null make the matcher use its own built-in values.
 */
namespace Alrinor.Sprout.Geomatics.Imaging
{
    public sealed class RemotePointMatcherSettings
    {
        /// <summary>
        /// Shared defaults. The matcher uses it when it is given null settings, and reads fallback
        /// values from it.
        /// </summary>
        internal static readonly RemotePointMatcherSettings Default =
            new RemotePointMatcherSettings();

        private bool estimateStandardDeviation;
        
        private int? maxImages;
        private int maxAutomaticImageObservations;
        private int? maxImageObservationVotes;
        private bool optimize;
        private double maxReprojectionError;
        private double maxRelativeReprojectionError;

        /// <summary>
        /// Copies every field, so the matcher can change its copy without affecting the source.
        /// </summary>
        internal RemotePointMatcherSettings (RemotePointMatcherSettings other)
        {
            this.optimize = other.optimize;
            this.maxImages = other.maxImages;
            this.maxAutomaticImageObservations = other.maxAutomaticImageObservations;
            this.maxImageObservationVotes = other.maxImageObservationVotes;
            this.estimateStandardDeviation = other.estimateStandardDeviation;
            this.maxReprojectionError = other.maxReprojectionError;
            this.maxRelativeReprojectionError = other.maxRelativeReprojectionError;
        }

        /// <summary>
        /// MaxImages and MaxImageObservationVotes stay null here, so the matcher's own values of 14
        /// and 5 apply.
        /// </summary>
        public RemotePointMatcherSettings ()
        {
            this.optimize = true;
            this.maxAutomaticImageObservations = 4;
            this.estimateStandardDeviation = true;
            this.maxReprojectionError = 2.5;
            this.maxRelativeReprojectionError = 0.0013020833333333333;
        }

        public bool Optimize
        {
            get
            {
                return this.optimize;
            }

            set
            {
                this.optimize = value;
            }
        }

        /// <summary>
        /// Null leaves the matcher's own limit of 14 in place. The matcher overwrites its copy with
        /// int.MaxValue for TPS-oriented groups.
        /// </summary>
        public int? MaxImages
        {
            get
            {
                return this.maxImages;
            }

            set
            {
                this.maxImages = value;
            }
        }

        /// <summary>
        /// The matcher replaces values below 2 with the default of 4. It passes this value to Take,
        /// so it caps the number of automatic observations.
        /// </summary>
        public int MaxAutomaticImageObservations
        {
            get
            {
                return this.maxAutomaticImageObservations;
            }

            set
            {
                this.maxAutomaticImageObservations = value;
            }
        }

        /// <summary>
        /// Null leaves the matcher's own limit of 5 in place.
        /// </summary>
        public int? MaxImageObservationVotes
        {
            get
            {
                return this.maxImageObservationVotes;
            }

            set
            {
                this.maxImageObservationVotes = value;
            }
        }

        public bool EstimateStandardDeviation
        {
            get
            {
                return this.estimateStandardDeviation;
            }

            set
            {
                this.estimateStandardDeviation = value;
            }
        }

        /// <summary>
        /// The matcher replaces NaN, infinite and non-positive values with 2.5, and raises the
        /// value to at least 10 for TPS-oriented groups.
        /// </summary>
        public double MaxReprojectionError
        {
            get
            {
                return this.maxReprojectionError;
            }

            set
            {
                this.maxReprojectionError = value;
            }
        }

        public double MaxRelativeReprojectionError
        {
            get
            {
                return this.maxRelativeReprojectionError;
            }

            set
            {
                this.maxRelativeReprojectionError = value;
            }
        }
    }
}
