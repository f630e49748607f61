namespace Alrinor.Sprout.Geomatics.Tps
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geomatics.Contracts;
    using Alrinor.Sprout.Geomatics.Contracts.Tps;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// API for Geo TPS Application: the sets of angles.
    /// </summary>
    public sealed partial class SetsOfAngles : ISetsOfAngles
    {
        #region Variances

        /// <summary>
        /// Indicates the variance of an horizontal direction with one orientation and a distance of one meter.
        /// </summary>
        private double verbHz;

        /// <summary>
        /// Indicates the variance of zenith angle with one orientation and a distance of one meter.
        /// </summary>
        private double verbV;

        /// <summary>
        /// Indicates the variance of a distance with one orientation and a distance of one meter.
        /// </summary>
        private double verbSlDist;

        /// <summary>
        /// Indicates the variance of horizontal distance with one orientation and a distance of one meter.
        /// </summary>
        private double verbHDist;

        /// <summary>
        /// Indicates the variance of a height difference with one orientation and a distance of one meter.
        /// </summary>
        private double verbDh;
        #endregion

        #region Fields

        /// <summary>
        /// The TPS Application.
        /// </summary>
        private readonly ITPSSetsOfAnglesApplication application;

        /// <summary>
        /// Indicates available setup object.
        /// </summary>
        private ISetup setup;

        /// <summary>
        /// Indicates whether use face II (faceTwo).
        /// </summary>
        private bool useFaceTwo;

        /// <summary>
        /// Indicates whether a calculation had already been done.
        /// </summary>
        private bool isCalculated;
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SetsOfAngles" /> class.
        /// </summary>
        /// <param name="tpsInstrumentMeasurements">Indicates a collection of TPS instrument measurements.</param>
        /// <param name="tpsSetsOfAnglesParameter">Indicates an instance of the TPS sets of angles parameter.</param>
        public SetsOfAngles(IEnumerable<ITPSInstrumentMeasurement> tpsInstrumentMeasurements, 
            ITPSSetsOfAnglesParameter tpsSetsOfAnglesParameter) : this(tpsInstrumentMeasurements, tpsSetsOfAnglesParameter, 
            default(TPSSetsOfAnglesMethod))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetsOfAngles" /> class.
        /// </summary>
        /// <param name="tpsInstrumentMeasurements">Indicates a collection of TPS instrument measurements.</param>
        /// <param name="tpsSetsOfAnglesParameter">Indicates an instance of the TPS sets of angles parameter.</param>
        /// <param name="tpsSetsOfAnglesMethod">Indicates an instance of the Tps sets of angles method.</param>
        public SetsOfAngles(IEnumerable<ITPSInstrumentMeasurement> tpsInstrumentMeasurements, 
            ITPSSetsOfAnglesParameter tpsSetsOfAnglesParameter, TPSSetsOfAnglesMethod tpsSetsOfAnglesMethod) 
            : this(tpsInstrumentMeasurements, tpsSetsOfAnglesParameter, tpsSetsOfAnglesMethod, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetsOfAngles" /> class.
        /// </summary>
        /// <param name="tpsInstrumentMeasurements">Indicates a collection of TPS instrument measurements.</param>
        /// <param name="tpsSetsOfAnglesParameter">Indicates an instance of the TPS sets of angles parameter.</param>
        /// <param name="tpsSetsOfAnglesMethod">Indicates an instance of the Tps sets of angles method.</param>
        /// <param name="useFaceTwo">Indicates whether consider faceTwo.</param>
        public SetsOfAngles(IEnumerable<ITPSInstrumentMeasurement> tpsInstrumentMeasurements, 
            ITPSSetsOfAnglesParameter tpsSetsOfAnglesParameter, TPSSetsOfAnglesMethod tpsSetsOfAnglesMethod, bool useFaceTwo)
        {
            // Check values
            if (tpsInstrumentMeasurements == null)
            {
                throw new ArgumentNullException(
                    "tpsInstrumentMeasurements", 
                    string.Format(CultureInfo.InvariantCulture, "The value {0} must not be null.", "tpsInstrumentMeasurements"));
            }

            // The sequence is copied to a list once, so it is enumerated only here. The count
            // check and Update both work on that copy, not on a sequence that might yield
            // different items on a second pass.
            var tpsInstrumentMeasurementsList = tpsInstrumentMeasurements.ToList();
            // Only an empty collection is rejected; a single measurement passes this check.
            if (tpsInstrumentMeasurementsList.Count == 0)
            {
                throw new ArgumentException(
                    "tpsInstrumentMeasurements", 
                    string.Format(CultureInfo.InvariantCulture, "The value {0} must be at least 2.", "tpsInstrumentMeasurements"));
            }

            if (tpsSetsOfAnglesParameter == null)
            {
                throw new ArgumentNullException(
                    "tpsSetsOfAnglesParameter", 
                    string.Format(CultureInfo.InvariantCulture, "The value {0} must not be null.", "tpsSetsOfAnglesParameter"));
            }

            // The timestamp is local time taken when the object is built, not when the
            // measurements were made.
            var tpsSetsOfAnglesApplication = new TPSSetsOfAnglesApplication { Parameter = tpsSetsOfAnglesParameter, 
                DateTime = DateTime.Now };

            // The application must be assigned before Method is set, because Method writes into
            // application.Parameter. If Parameter were not reachable yet, the setter would return
            // without storing anything and the chosen method would be lost without an error.
            this.application = tpsSetsOfAnglesApplication;
            this.IsCalculated = false;
            this.Method = tpsSetsOfAnglesMethod;
            this.UseFaceTwo = useFaceTwo;

            // Update runs last, so it sees the final application, method and face II setting.
            this.Update(tpsInstrumentMeasurementsList);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetsOfAngles" /> class.
        /// </summary>
        /// <param name="tpsSetsOfAnglesApplication">Indicates an instance of a TPS Sets Of Angles Application object.</param>
        /// <param name="tpsSetsOfAnglesMethod">Indicates an instance of a TPS Sets Of Angles Method object.</param>
        public SetsOfAngles(ITPSSetsOfAnglesApplication tpsSetsOfAnglesApplication, TPSSetsOfAnglesMethod tpsSetsOfAnglesMethod)
        {
            // Unlike the other constructor, this one checks the application before touching it.
            // Any exception still leaves the object unconstructed.
            if (tpsSetsOfAnglesApplication == null)
            {
                throw new ArgumentNullException("tpsSetsOfAnglesApplication");
            }

            this.application = tpsSetsOfAnglesApplication;
            // Targets that are not result targets are dropped from the passed-in application
            // itself, so the caller's object changes too. This runs before the parameter null
            // check below, so the removal has already happened even when that check throws.
            this.application.Targets.RemoveAll(x => !x.Observations.Any());

            if (tpsSetsOfAnglesApplication.Parameter == null)
            {
                throw new ArgumentNullException(
                    string.Format(CultureInfo.InvariantCulture, "The value {0} must not be null.", tpsSetsOfAnglesApplication.Parameter));
            }

            // A newly built object never counts as calculated, even if the stored application
            // already carries result values. The precision properties therefore return NaN until
            // IsCalculated is set again.
            this.IsCalculated = false;

            this.Method = tpsSetsOfAnglesMethod;
            // Face II use comes from the stored application here, not from the default of true
            // that the measurement-based constructors pass. A reloaded session therefore keeps its
            // earlier choice.
            this.UseFaceTwo = TPSSetsOfAnglesNumerics.GetIsUsingFaceTwo(this.application);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the horizontal angle face difference tolerance.
        /// </summary>
        public double ToleranceHorizontalAngleFaceDifference
        {
            get
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    // NaN marks a missing parameter set, so a caller can tell "no value" apart
                    // from a zero tolerance. Because NaN compares false with everything, any
                    // tolerance test against it also fails.
                    return double.NaN;
                }

                return this.application.Parameter.HorizontalAngleFaceDifference;
            }

            set
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    // Without a parameter set the assignment is dropped silently, and reading the
                    // property afterwards still returns NaN.
                    return;
                }

                this.application.Parameter.HorizontalAngleFaceDifference = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical angle face difference tolerance.
        /// </summary>
        public double ToleranceVerticalAngleFaceDifference
        {
            get
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    // NaN marks a missing parameter set, the same as for the other tolerances.
                    return double.NaN;
                }

                return this.application.Parameter.VerticalAngleFaceDifference;
            }

            set
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    return;
                }

                this.application.Parameter.VerticalAngleFaceDifference = value;
            }
        }

        /// <summary>
        /// Gets or sets the slope distance face difference tolerance.
        /// </summary>
        public double ToleranceSlopeDistanceFaceDifference
        {
            get
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    // NaN marks a missing parameter set, the same as for the other tolerances.
                    return double.NaN;
                }

                return this.application.Parameter.SlopeDistanceFaceDifference;
            }

            set
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    return;
                }

                this.application.Parameter.SlopeDistanceFaceDifference = value;
            }
        }

        /// <summary>
        /// Gets or sets the horizontal angle residual tolerance.
        /// </summary>
        public double ToleranceHorizontalAngleResidual
        {
            get
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    // NaN marks a missing parameter set, the same as for the other tolerances.
                    return double.NaN;
                }

                return this.application.Parameter.HorizontalAngleResidual;
            }

            set
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    return;
                }

                this.application.Parameter.HorizontalAngleResidual = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical angle residual tolerance.
        /// </summary>
        public double ToleranceVerticalAngleResidual
        {
            get
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    // NaN marks a missing parameter set, the same as for the other tolerances.
                    return double.NaN;
                }

                return this.application.Parameter.VerticalAngleResidual;
            }

            set
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    return;
                }

                this.application.Parameter.VerticalAngleResidual = value;
            }
        }

        /// <summary>
        /// Gets or sets slope distance residual tolerance.
        /// </summary>
        public double ToleranceSlopeDistanceResidual
        {
            get
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    // NaN marks a missing parameter set, the same as for the other tolerances.
                    return double.NaN;
                }

                return this.application.Parameter.SlopeDistanceResidual;
            }

            set
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    return;
                }

                this.application.Parameter.SlopeDistanceResidual = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use faceTwo.
        /// </summary>
        public bool UseFaceTwo
        {
            get
            {
                // Face II use is kept on this object only; it is not written back into the
                // application.
                return this.useFaceTwo;
            }

            set
            {
                this.useFaceTwo = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the TPS Sets of Angles method.
        /// </summary>
        public TPSSetsOfAnglesMethod Method
        {
            get
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    // Without a parameter set the method reads as Undefined, whatever value was
                    // assigned before.
                    return default(TPSSetsOfAnglesMethod);
                }

                // The method lives in the parameter set, so it is shared with anything else that
                // holds the same parameter object.
                return this.application.Parameter.Method;
            }

            set
            {
                // Check values
                if (this.application == null || this.application.Parameter == null)
                {
                    return;
                }

                this.application.Parameter.Method = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a calculation had already been done.
        /// </summary>
        public bool IsCalculated
        {
            get
            {
                return this.isCalculated;
            }

            // Only code inside this class can mark a calculation as done.
            private set
            {
                this.isCalculated = value;
            }
        }

        /// <summary>
        /// Gets the TPS Application.
        /// </summary>
        public ITPSSetsOfAnglesApplication Application
        {
            get
            {
                return this.application;
            }
        }

        /// <summary>
        /// Gets the standard deviation of the averages horizontal angles in units.
        /// </summary>
        public double SdAvgHorizontalAngle
        {
            get
            {
                // Check values
                if (this.application == null)
                {
                    return double.NaN;
                }

                // Stored results are shown only after a calculation on this object. Before that
                // the application's values are hidden behind NaN, even if they are filled in.
                if (this.IsCalculated)
                {
                    return this.application.SdAvgHorizontalAngle;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the standard deviation of the averages vertical angles in units.
        /// </summary>
        public double SdAvgVerticalAngle
        {
            get
            {
                // Check values
                if (this.application == null)
                {
                    return double.NaN;
                }

                if (this.IsCalculated)
                {
                    // The same rule applies: NaN until calculated.
                    return this.application.SdAvgVerticalAngle;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the standard deviation of the averages slope distances in units.
        /// </summary>
        public double SdAvgSlopeDistance
        {
            get
            {
                // Check values
                if (this.application == null)
                {
                    return double.NaN;
                }

                if (this.IsCalculated)
                {
                    // The same rule applies: NaN until calculated.
                    return this.application.SdAvgSlopeDistance;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the standard deviation (SD) of the horizontal directions after calculation in units.
        /// </summary>
        public double SdHorizontalAngle
        {
            get
            {
                // Check values
                if (this.application == null)
                {
                    return double.NaN;
                }

                if (this.IsCalculated)
                {
                    // The same rule applies: NaN until calculated.
                    return this.application.SdHorizontalAngle;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the standard deviation (SD) of the zenith angles after calculation in units.
        /// </summary>
        public double SdVerticalAngle
        {
            get
            {
                // Check values
                if (this.application == null)
                {
                    return double.NaN;
                }

                if (this.IsCalculated)
                {
                    // The same rule applies: NaN until calculated.
                    return this.application.SdVerticalAngle;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the standard deviation (SD) of the slope distance after calculation in unites.
        /// </summary>
        public double SdSlopeDistance
        {
            get
            {
                // Check values
                if (this.application == null)
                {
                    return double.NaN;
                }

                if (this.IsCalculated)
                {
                    // The same rule applies: NaN until calculated.
                    return this.application.SdSlopeDistance;
                }

                return double.NaN;
            }
        }
        
        /// <summary>
        /// Gets a value indicating the count of the active targets.
        /// </summary>
        public int CountActiveTargets
        {
            get
            {
                // There is no null check here, unlike the other properties. Every constructor
                // either assigns the readonly application or throws, so it cannot be null here.
                return TPSSetsOfAnglesNumerics.CountActiveTargets(this.application);
            }
        }

        /// <summary>
        /// Gets a value indicating the count of the active sets.
        /// </summary>
        public int CountActiveSets
        {
            get
            {
                return TPSSetsOfAnglesNumerics.CountActiveSets(this.application);
            }
        }

        /// <summary>
        /// Gets the Setup assigned to the application object.
        /// </summary>
        public ISetup Setup
        {
            get
            {
                // Check values
                if (this.application == null)
                {
                    return null;
                }

                // The first non-null setup is cached and returned from then on, so a later change
                // to application.Setup is not seen. A null result is not cached and is asked for
                // again on each read.
                if (this.setup != null)
                {
                    return this.setup;
                }

                // The cast throws if the application's setup is not an ISetup.
                this.setup = (ISetup)this.application.Setup();
                return this.setup;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets a value indicating whether the target is active (on DOM level).
        /// </summary>
        /// <param name="targetId">The id of the <see cref="ITPSSetsOfAnglesTarget"/>.</param>
        /// <returns>
        /// If exist return value otherwise false.
        /// </returns>
        public bool IsTargetActive(string targetId)
        {
            // An unknown or missing id gives false rather than an exception.
            var target = this.GetTarget(targetId);
            if (target == null)
            {
                return false;
            }

            return target.IsActive;
        }

        /// <summary>
        /// Gets a value indicating whether the set is active (on DOM level).
        /// </summary>
        /// <param name="setId">The id of the Set.</param>
        /// <returns>
        /// If <value>true</value> set is active otherwise false.
        /// </returns>
        public bool IsSetActive(int setId)
        {
            if (this.application == null)
            {
                return false;
            }

            // A negative id would make the list indexer throw, so it is answered as inactive
            // first.
            if (setId < 0)
            {
                return false;
            }

            // The id is a position in Sets, not a stored identifier. For example, with 3 sets, ids
            // 0 to 2 are valid and 3 returns false.
            if (this.application.Sets.Count <= setId)
            {
                return false;
            }

            // A set counts as active only if at least one observation is both active and
            // countable. A set with no observations is therefore inactive.
            return this.application.Sets[setId].Observations.Any(x => x.IsActive && !TPSSetsOfAnglesNumerics.IsDivision(x));
        }
        #endregion
    }
}
