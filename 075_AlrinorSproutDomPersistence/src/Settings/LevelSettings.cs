using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    /// <summary>
    /// This class holds some general level settings.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelSettingsMetadata))]
    public class LevelSettings : PersistenceSettings, ILevelSettings, IMetadataProvider, IEquatable<ILevelSettings>, IEquatable<LevelSettings>
    {
        private static readonly LevelSettings DefaultSettingsField = new LevelSettings().AsReadOnly();
        private static EqualsBuilder<LevelSettings> EqualsBuilder = new EqualsBuilder<LevelSettings>()
            .Include(lhs => lhs.BalanceMethod)
            .Include(lhs => lhs.MaxLevelLineError)
            .Include(lhs => lhs.MaxLevelLineErrorParameterA)
            .Include(lhs => lhs.MaxLevelLineErrorParameterB)
            .Include(lhs => lhs.MaxHeightErrorPerStation)
            .Include(lhs => lhs.MaxDistanceBalance)
            .Include(lhs => lhs.MaxDoubleObservationDifference)
            .Include(lhs => lhs.MaxStationDifference)
            .Include(lhs => lhs.MaxSightDistance)
            .Include(lhs => lhs.MinGroundClearance)
            .Include(lhs => lhs.MaxStakeoutDifference)
            .Include(lhs => lhs.MaxHeightSpread)
            .Include(lhs => lhs.MaxFixedHeightDifference)
            .Include(lhs => lhs.ExpansionCoefficient)
            .Include(lhs => lhs.Temperature)
            .Include(lhs => lhs.CalibrationTemperature)
            .Compile();
        private static HashCodeBuilder<LevelSettings> HashCodeBuilder = new HashCodeBuilder<LevelSettings>()
            .Include(lhs => lhs.BalanceMethod)
            .Include(lhs => lhs.MaxLevelLineError)
            .Include(lhs => lhs.MaxLevelLineErrorParameterA)
            .Include(lhs => lhs.MaxLevelLineErrorParameterB)
            .Include(lhs => lhs.MaxHeightErrorPerStation)
            .Include(lhs => lhs.MaxDistanceBalance)
            .Include(lhs => lhs.MaxDoubleObservationDifference)
            .Include(lhs => lhs.MaxStationDifference)
            .Include(lhs => lhs.MaxSightDistance)
            .Include(lhs => lhs.MinGroundClearance)
            .Include(lhs => lhs.MaxStakeoutDifference)
            .Include(lhs => lhs.MaxHeightSpread)
            .Include(lhs => lhs.MaxFixedHeightDifference)
            .Include(lhs => lhs.ExpansionCoefficient)
            .Include(lhs => lhs.Temperature)
            .Include(lhs => lhs.CalibrationTemperature)
            .Compile();

        public static LevelSettings Default => DefaultSettingsField;

        public override string SettingsKey => "Alrinor.Sprout.Dom.Persistence/Level";

        public static LevelLineParameter CreateLevelLineParameter(LevelSettings levelSettings)
        {
            if (levelSettings == null)
                throw new ArgumentNullException(nameof(levelSettings));
            var levelLineParameter = new LevelLineParameter();
            levelLineParameter.MaxLevelLineTolerance = levelSettings.MaxLevelLineError;
            levelLineParameter.MaxLevelLineToleranceParameterA = levelSettings.MaxLevelLineErrorParameterA;
            levelLineParameter.MaxLevelLineToleranceParameterB = levelSettings.MaxLevelLineErrorParameterB;
            levelLineParameter.UseLevelLineTolerance = true;
            levelLineParameter.MaxHeightError = levelSettings.MaxHeightErrorPerStation;
            levelLineParameter.UseHeightError = true;
            levelLineParameter.MaxDistanceBalance = levelSettings.MaxDistanceBalance;
            levelLineParameter.UseDistanceBalance = true;
            levelLineParameter.MaxDoubleObservationDifference = levelSettings.MaxDoubleObservationDifference;
            levelLineParameter.UseDoubleObservationDifference = true;
            levelLineParameter.MaxStationDifference = levelSettings.MaxStationDifference;
            levelLineParameter.UseStationDifference = true;
            levelLineParameter.MaxSightDistance = levelSettings.MaxSightDistance;
            levelLineParameter.UseSightDistance = true;
            levelLineParameter.MinGroundClearance = levelSettings.MinGroundClearance;
            levelLineParameter.UseGroundClearance = true;
            levelLineParameter.MaxStakeoutDifference = levelSettings.MaxStakeoutDifference;
            levelLineParameter.UseStakeoutDifference = true;
            levelLineParameter.MaxHeightSpread = levelSettings.MaxHeightSpread;
            levelLineParameter.UseHeightSpread = true;
            levelLineParameter.MaxFixedHeightDifference = levelSettings.MaxFixedHeightDifference;
            levelLineParameter.UseFixedHeightDifference = true;
            levelLineParameter.LevelStaffCorrection = new LevelStaffCorrection()
            {
                ExpansionCoefficient = levelSettings.ExpansionCoefficient,
                Temperature = levelSettings.Temperature,
                CalibrationTemperature = levelSettings.CalibrationTemperature
            };
            levelLineParameter.UseLevelStaffCorrection = false;
            levelLineParameter.BalanceMethod = levelSettings.BalanceMethod;
            return levelLineParameter;
        }

        [DataMember(Name = "bm")]
        private LevelLineBalanceMethod balanceMethod;
        [DataMember(Name = "mlle")]
        private double maxLevelLineError;
        [DataMember(Name = "mllepa")]
        private double maxLevelLineErrorParameterA;
        [DataMember(Name = "mllepb")]
        private double maxLevelLineErrorParameterB;
        [DataMember(Name = "mhe")]
        private double maxHeightErrorPerStation;
        [DataMember(Name = "mdb")]
        private double maxDistanceBalance;
        [DataMember(Name = "mdod")]
        private double maxDoubleObservationDifference;
        [DataMember(Name = "mstd")]
        private double maxStationDifference;
        [DataMember(Name = "msd")]
        private double maxSightDistance;
        [DataMember(Name = "mgc")]
        private double minGroundClearance;
        [DataMember(Name = "mskd")]
        private double maxStakeoutDifference;
        [DataMember(Name = "mhs")]
        private double maxHeightSpread;
        [DataMember(Name = "mfhd")]
        private double maxFixedHeightDifference;
        [DataMember(Name = "ec")]
        private double expansionCoefficient;
        [DataMember(Name = "mt")]
        private double temperature;
        [DataMember(Name = "ct")]
        private double calibrationTemperature;
        
        /// <summary>
        /// Create a new instance of <see cref="LevelSettings"/>.
        /// </summary>
        public LevelSettings()
        {
            this.balanceMethod = LevelLineBalanceMethod.LeastSquares;
            this.maxLevelLineError = 0.005;
            this.maxLevelLineErrorParameterA = 0.002;
            this.maxLevelLineErrorParameterB = 0.005;
            this.maxHeightErrorPerStation = 0.0005;
            this.maxDistanceBalance = 10;
            this.maxDoubleObservationDifference = 0.001;
            this.maxStationDifference = 0.0003;
            this.maxSightDistance = 40;
            this.minGroundClearance = 0.5;
            this.maxStakeoutDifference = 0.005;
            this.maxHeightSpread = 0.02;
            this.maxFixedHeightDifference = 0.01;
            this.expansionCoefficient = 10;
            this.temperature = 298.1;
            this.calibrationTemperature = 293.1;
        }

        /// <summary>
        /// Create a new instance of <see cref="LevelSettings"/>.
        /// </summary>
        public LevelSettings(LevelSettings other)
        {
            this.balanceMethod = LevelLineBalanceMethod.LeastSquares;
            this.maxLevelLineError = 0.005;
            this.maxLevelLineErrorParameterA = 0.002;
            this.maxLevelLineErrorParameterB = 0.005;
            this.maxHeightErrorPerStation = 0.0005;
            this.maxDistanceBalance = 10;
            this.maxDoubleObservationDifference = 0.001;
            this.maxStationDifference = 0.0003;
            this.maxSightDistance = 40;
            this.minGroundClearance = 0.5;
            this.maxStakeoutDifference = 0.005;
            this.maxHeightSpread = 0.02;
            this.maxFixedHeightDifference = 0.01;
            this.expansionCoefficient = 10;
            this.temperature = 298.1;
            this.calibrationTemperature = 293.1;
            CloneFrom(other);
        }

        /// <summary>
        ///  Gets or sets the LevelLineBalanceMethod.
        /// </summary>
        public LevelLineBalanceMethod BalanceMethod
        {
            get => this.balanceMethod;
            set
            {
                ThrowIfReadOnly();
                this.balanceMethod = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum level line tolerance [m].
        /// </summary>
        public double MaxLevelLineError
        {
            get => this.maxLevelLineError;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxLevelLineError = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameter A of the level line tolerance formula (delta = a * sqrt(l + b), where l is the length of the line in km).
        /// </summary>
        public double MaxLevelLineErrorParameterA
        {
            get => this.maxLevelLineErrorParameterA;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxLevelLineErrorParameterA = value; 
            }
        }

        /// <summary>
        /// Gets or sets the parameter B of the level line tolerance formula (delta = a * sqrt(l + b), where l is the length of the line in km).
        /// </summary>
        public double MaxLevelLineErrorParameterB
        {
            get => this.maxLevelLineErrorParameterB;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxLevelLineErrorParameterB = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum height error per station [m].
        /// </summary>
        public double MaxHeightErrorPerStation
        {
            get => this.maxHeightErrorPerStation;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxHeightErrorPerStation = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum distance balance per station [m].
        /// </summary>
        public double MaxDistanceBalance
        {
            get => this.maxDistanceBalance;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxDistanceBalance = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum difference of two observations from one station to the same staff point [m].
        /// </summary>
        public double MaxDoubleObservationDifference
        {
            get => this.maxDoubleObservationDifference;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxDoubleObservationDifference = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum height difference between the start and end height of a setup [m].
        /// </summary>
        public double MaxStationDifference
        {
            get => this.maxStationDifference;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxStationDifference = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum sight distance per station [m].
        /// </summary>
        public double MaxSightDistance
        {
            get => this.maxSightDistance;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxSightDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum ground clearance [m].
        /// </summary>
        public double MinGroundClearance
        {
            get => this.minGroundClearance;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.minGroundClearance = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum difference of staff height between a tie point and a temporary bench mark [m].
        /// </summary>
        public double MaxStakeoutDifference
        {
            get => this.maxStakeoutDifference;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxStakeoutDifference = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum distance between two points on different staffs measured from the same station [m].
        /// </summary>
        public double MaxHeightSpread
        {
            get => this.maxHeightSpread;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxHeightSpread = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum height difference between fixed height points in a level line [m].
        /// </summary>
        public double MaxFixedHeightDifference
        {
            get => this.maxFixedHeightDifference;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxFixedHeightDifference = value;
            }
        }

        /// <summary>
        /// Gets or sets the expansion coefficient for level staff correction [1.0e-6/K].
        /// </summary>
        public double ExpansionCoefficient
        {
            get => this.expansionCoefficient;
            set
            {
                ThrowIfReadOnly();
                IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.1);
                IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 50);
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.expansionCoefficient = value;
            }
        }

        /// <summary>
        /// Gets or sets the temperature for level staff correction [K].
        /// </summary>
        public double Temperature
        {
            get => this.temperature;
            set
            {
                ThrowIfReadOnly();
                this.temperature = value;
            }
        }

        /// <summary>
        /// Gets or sets the calibration temperature for level staff correction [K].
        /// </summary>
        public double CalibrationTemperature
        {
            get => this.calibrationTemperature;
            set
            {
                ThrowIfReadOnly();
                this.calibrationTemperature = value;
            }
        }

        /// <inheritdoc/>
        public bool Equals(LevelSettings other)
        {
            if (!base.Equals((PersistenceSettings)other))
                return false;

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as LevelSettings);
        }

        /// <inheritdoc/>
        public bool Equals(ILevelSettings other)
        {
            return LevelSettingsMetadata.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Makes this read-only.
        /// </summary>
        /// <returns>This <see cref="LevelSettings"/> instance.</returns>
        public LevelSettings AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this constant.
        /// </summary>
        /// <returns>This <see cref="LevelSettings"/> instance.</returns>
        public LevelSettings AsConstant()
        {
            MakeConstant(); 
            return this;
        }
    }
}
