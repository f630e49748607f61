using System.Configuration;

using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Utility;

using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Persistence.Settings
{
    /// <summary>
    /// Tps settings.
    /// </summary>
    [SettingsProvider(typeof(SproutConfigurationProvider))]
    public sealed class TPSSettings : PersistenceSettingBase
    {
        /// <summary>
        /// This field is assigned once, in the static constructor. It holds the synchronized
        /// wrapper rather than the raw instance.
        /// </summary>
        private static TPSSettings defaultInstance;

        /// <summary>
        /// This field is assigned once, in the static constructor, and is exposed only through the
        /// internal Template property.
        /// </summary>
        private static TPSSettings templateInstance;

        /// <summary>
        /// Instances built here are bound to the given persistence catalog and carry the read-only
        /// flag into the base class. They are independent of Default and Template.
        /// </summary>
        public TPSSettings(IPersistenceCatalog persistenceCatalog, bool readOnly)
            : base(persistenceCatalog, readOnly)
        {
        }

        /// <summary>
        /// This constructor is used only by the static constructor to create the default and
        /// template instances.
        /// </summary>
        private TPSSettings()
        {
        }

        /// <summary>
        /// Default is the settings instance known as TPS.
        /// </summary>
        public static TPSSettings Default
        {
            get
            {
                // Default returns the synchronized wrapper created in the static constructor, so
                // every caller shares the same instance.
                return TPSSettings.defaultInstance;
            }
        }

        #region properties
        /// <summary>
        /// Gets or sets a value indicating whether to apply computed scale while transformed to local coordinates.
        /// </summary> 
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("false")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public bool ApplyComputedScale
        {
            // Each property reads and writes the settings store through the indexer, using a key
            // identical to the property name. Renaming a property without renaming its key string
            // breaks the lookup. The cast throws an InvalidCastException if the stored value is of
            // a different type.
            get { return (bool)this["ApplyComputedScale"]; }
            set { this["ApplyComputedScale"] = value; }
        }

        /// <summary>
        /// The setting for Traverse angle balancing.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("Equally")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod AngleBalance
        {
            // The default "Equally" is converted from its string form into the enum value, so it
            // must remain a valid member name of TPSTraverseBalanceMethod. Renaming that enum
            // member breaks the default.
            get { return (Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod)this["AngleBalance"]; }
            set { this["AngleBalance"] = value; }
        }

        /// <summary>
        /// The setting for angular error.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("7.27221E-05")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double ErrorPerAngleValue
        {
            get { return (double)this["ErrorPerAngleValue"]; }
            set { this["ErrorPerAngleValue"] = value; }
        }

        /// <summary>
        /// The setting for linear error.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0.01")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double ErrorPerDistanceValue
        {
            get { return (double)this["ErrorPerDistanceValue"]; }
            set { this["ErrorPerDistanceValue"] = value; }
        }

        /// <summary>
        /// The setting for height balancing.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("NoDistribution")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod HeightBalance
        {
            // The default "NoDistribution" must be a member name of TPSTraverseBalanceMethod. It
            // is the same enum type used for AngleBalance, even though the default differs.
            get { return (Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod)this["HeightBalance"]; }
            set { this["HeightBalance"] = value; }
        }

        /// <summary>
        /// The setting for traverse adjustment method.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("CompassRule")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseAdjustmentMethod TraverseAdjustmentMethod
        {
            // The default "CompassRule" must be a member name of TPSTraverseAdjustmentMethod.
            get { return (Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseAdjustmentMethod)this["TraverseAdjustmentMethod"]; }
            set { this["TraverseAdjustmentMethod"] = value; }
        }

        /// <summary>
        /// The setting for threshold of distance difference.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0.01")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double DistanceDifference
        {
            get { return (double)this["DistanceDifference"]; }
            set { this["DistanceDifference"] = value; }
        }

        /// <summary>
        /// The setting for enabling the check of maximal 1D error.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("true")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public bool IsMax1DErrorEnabled
        {
            get { return (bool)this["IsMax1DErrorEnabled"]; }
            set { this["IsMax1DErrorEnabled"] = value; }
        }

        /// <summary>
        /// The setting for enabling the check of maximal 2D error.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("true")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public bool IsMax2DErrorEnabled
        {
            get { return (bool)this["IsMax2DErrorEnabled"]; }
            set { this["IsMax2DErrorEnabled"] = value; }
        }

        /// <summary>
        /// The setting for enabling the check of station difference.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("true")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public bool IsStationDifferenceEnabled
        {
            get { return (bool)this["IsStationDifferenceEnabled"]; }
            set { this["IsStationDifferenceEnabled"] = value; }
        }

        /// <summary>
        /// The setting for listing of traverse data in review dialog.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("true")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public bool IsTraverseDataReviewEnabled
        {
            get { return (bool)this["IsTraverseDataReviewEnabled"]; }
            set { this["IsTraverseDataReviewEnabled"] = value; }
        }

        /// <summary>
        /// The setting for listing of angle report in review dialog.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("true")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public bool MaxAngleErrorF
        {
            get { return (bool)this["MaxAngleErrorF"]; }
            set { this["MaxAngleErrorF"] = value; }
        }

        /// <summary>
        /// The setting for listing of error ellipse in review dialog.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("true")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public bool MaxCrossErrorF
        {
            get { return (bool)this["MaxCrossErrorF"]; }
            set { this["MaxCrossErrorF"] = value; }
        }

        /// <summary>
        /// The setting for threshold of error in height.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0.01")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double MaxHeightErrorPerTraverseStation
        {
            get { return (double)this["MaxHeightErrorPerTraverseStation"]; }
            set { this["MaxHeightErrorPerTraverseStation"] = value; }
        }

        /// <summary>
        /// The setting for listing of length report in review dialog.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("true")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public bool MaxLengthErrorF
        {
            get { return (bool)this["MaxLengthErrorF"]; }
            set { this["MaxLengthErrorF"] = value; }
        }

        /// <summary>
        /// The setting for threshold of station difference in Easting.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0.01")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double MaxStationDifferenceEasting
        {
            get { return (double)this["MaxStationDifferenceEasting"]; }
            set { this["MaxStationDifferenceEasting"] = value; }
        }

        /// <summary>
        /// The setting for threshold of station difference in Height.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0.01")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double MaxStationDifferenceHeight
        {
            get { return (double)this["MaxStationDifferenceHeight"]; }
            set { this["MaxStationDifferenceHeight"] = value; }
        }

        /// <summary>
        /// The setting for threshold of station difference in Northing.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0.01")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double MaxStationDifferenceNorthing
        {
            get { return (double)this["MaxStationDifferenceNorthing"]; }
            set { this["MaxStationDifferenceNorthing"] = value; }
        }

        /// <summary>
        /// The setting for threshold of minimal accuracy 1D.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("10000")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double MinAccuracy1D
        {
            // The default of 10000 is a separate value from the 0.01 length tolerances. It is
            // passed unchanged into the sets-of-angles parameter as MaxAccuracy1D.
            get { return (double)this["MinAccuracy1D"]; }
            set { this["MinAccuracy1D"] = value; }
        }

        /// <summary>
        /// The setting for threshold of minimal accuracy 2D.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("10000")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double MinAccuracy2D
        {
            // The default of 10000 is passed unchanged into the sets-of-angles parameter as
            // MaxAccuracy2D.
            get { return (double)this["MinAccuracy2D"]; }
            set { this["MinAccuracy2D"] = value; }
        }

        /// <summary>
        /// The setting for the accuracy of residuals in horizontal angle.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("7.27221E-05")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double ResidualsHorizontalAngle
        {
            get { return (double)this["ResidualsHorizontalAngle"]; }
            set { this["ResidualsHorizontalAngle"] = value; }
        }

        /// <summary>
        /// The setting for the accuracy of residuals in slope distance.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0.01")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double ResidualsSlopeDistance
        {
            get { return (double)this["ResidualsSlopeDistance"]; }
            set { this["ResidualsSlopeDistance"] = value; }
        }

        /// <summary>
        /// The setting for the accuracy of residuals in vertical angle.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("7.27221E-05")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double ResidualsVerticalAngle
        {
            get { return (double)this["ResidualsVerticalAngle"]; }
            set { this["ResidualsVerticalAngle"] = value; }
        }

        /// <summary>
        /// The setting for the accuracy of residuals in horizontal angle for sets of angles process.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("7.27221E-05")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double SetsOfAnglesResidualsHorizontalAngle
        {
            get { return (double)this["SetsOfAnglesResidualsHorizontalAngle"]; }
            set { this["SetsOfAnglesResidualsHorizontalAngle"] = value; }
        }

        /// <summary>
        /// The setting for the accuracy of residuals in slope distance for sets of angles process.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0.01")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double SetsOfAnglesResidualsSlopeDistance
        {
            get { return (double)this["SetsOfAnglesResidualsSlopeDistance"]; }
            set { this["SetsOfAnglesResidualsSlopeDistance"] = value; }
        }

        /// <summary>
        /// The setting for the accuracy of residuals in vertical angle for sets of angles process.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("7.27221E-05")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double SetsOfAnglesResidualsVerticalAngle
        {
            get { return (double)this["SetsOfAnglesResidualsVerticalAngle"]; }
            set { this["SetsOfAnglesResidualsVerticalAngle"] = value; }
        }

        /// <summary>
        /// The setting for the accuracy of face difference in horizontal angle.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("7.27221E-05")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double SetsOfAnglesFaceDifferenceHorizontalAngle
        {
            get { return (double)this["SetsOfAnglesFaceDifferenceHorizontalAngle"]; }
            set { this["SetsOfAnglesFaceDifferenceHorizontalAngle"] = value; }
        }

        /// <summary>
        /// The setting for the accuracy of face difference in slope distance.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0.01")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double SetsOfAnglesFaceDifferenceSlopeDistance
        {
            get { return (double)this["SetsOfAnglesFaceDifferenceSlopeDistance"]; }
            set { this["SetsOfAnglesFaceDifferenceSlopeDistance"] = value; }
        }

        /// <summary>
        /// The setting for the accuracy of face difference in vertical angle.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("7.27221E-05")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double SetsOfAnglesFaceDifferenceVerticalAngle
        {
            get { return (double)this["SetsOfAnglesFaceDifferenceVerticalAngle"]; }
            set { this["SetsOfAnglesFaceDifferenceVerticalAngle"] = value; }
        }

        /// <summary>
        /// The setting for listing of sets of angles data in review dialog.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("true")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public bool IsSetsOfAnglesDataReviewEnabled
        {
            get { return (bool)this["IsSetsOfAnglesDataReviewEnabled"]; }
            set { this["IsSetsOfAnglesDataReviewEnabled"] = value; }
        }

        /// <summary>
        /// The setting for limit horizontal distance for averaging of two observations.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0.1")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double AveragingLimitHorizontalDistance
        {
            // This limit reaches only the sets-of-angles parameter. The traverse parameter turns
            // averaging off.
            get { return (double)this["AveragingLimitHorizontalDistance"]; }
            set { this["AveragingLimitHorizontalDistance"] = value; }
        }

        /// <summary>
        /// The setting for limit vertical distance for averaging of two observations.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0.1")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public double AveragingLimitVerticalDistance
        {
            get { return (double)this["AveragingLimitVerticalDistance"]; }
            set { this["AveragingLimitVerticalDistance"] = value; }
        }

        /// <summary>
        /// The setting to use weights for averaging of two observations.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("true")]
        [Alrinor.Sprout.Configuration.SettingKind(SettingKind.Coordinate)]
        public bool AveragingUseWeights
        {
            // This flag reaches only the sets-of-angles parameter.
            get { return (bool)this["AveragingUseWeights"]; }
            set { this["AveragingUseWeights"] = value; }
        }
        #endregion

        /// <summary>
        /// Gets TPS settings defaults.
        /// </summary>
        internal static TPSSettings Template
        {
            get
            {
                // Template returns the unsynchronized instance created in the static constructor.
                // It is kept apart from Default so that default values can be read without
                // touching user-scoped changes made through Default.
                return TPSSettings.templateInstance;
            }
        }

        /// <summary>
        /// Gets a TPS parameter for sets of angles process.
        /// </summary>
        /// <param name="tpsSettings">TPS settings to be used.</param>
        /// <returns>TPS sets of angles parameter.</returns>
        public static TPSSetsOfAnglesParameter CreateSetsOfAnglesParameter(TPSSettings tpsSettings)
        {
            // The settings argument is read without a null check, so passing null throws a
            // NullReferenceException at the first member access. Every value is read once, at call
            // time, so later changes to the settings do not reach an already built parameter.
            var tpsSetsOfAnglesParameter = new TPSSetsOfAnglesParameter()
            {
                MaxAccuracy1D = tpsSettings.MinAccuracy1D,
                MaxAccuracy2D = tpsSettings.MinAccuracy2D,
                HorizontalAngleAccuracy = tpsSettings.ResidualsHorizontalAngle,
                SlopeDistanceAccuracy = tpsSettings.ResidualsSlopeDistance,
                VerticalAngleAccuracy = tpsSettings.ResidualsVerticalAngle,
                AveragingLimitHorizontalDistance = tpsSettings.AveragingLimitHorizontalDistance,
                AveragingLimitVerticalDistance = tpsSettings.AveragingLimitVerticalDistance,
                AveragingUseWeights = tpsSettings.AveragingUseWeights,
                HorizontalFaceAccuracy = tpsSettings.SetsOfAnglesFaceDifferenceHorizontalAngle,
                SlopeFaceAccuracy = tpsSettings.SetsOfAnglesFaceDifferenceSlopeDistance,
                VerticalFaceAccuracy = tpsSettings.SetsOfAnglesFaceDifferenceVerticalAngle,
                HorizontalAccuracy = tpsSettings.SetsOfAnglesResidualsHorizontalAngle,
                SlopeAccuracy = tpsSettings.SetsOfAnglesResidualsSlopeDistance,
                VerticalAccuracy = tpsSettings.SetsOfAnglesResidualsVerticalAngle
            };

            return tpsSetsOfAnglesParameter;
        }

        /// <summary>
        /// Gets a TPS parameter for traverse.
        /// </summary>
        /// <param name="tpsSettings">TPS settings to be used.</param>
        /// <returns>TPS parameter.</returns>
        public static TPSTraverseParameter CreateTraverseParameter(TPSSettings tpsSettings)
        {
            // The settings argument is dereferenced without a null check, so passing null throws a
            // NullReferenceException.
            var tpsParam = new TPSTraverseParameter()
            {
                CreateSetsOfAngles = false, 
                DoAveraging = false,
                SetsOfAnglesMethod = TPSSetsOfAnglesMethod.Faces,
                AngleBalanceMethod = tpsSettings.AngleBalance,
                HeightBalanceMethod = tpsSettings.HeightBalance,
                AdjustmentMethod = tpsSettings.TraverseAdjustmentMethod
            };

            return tpsParam;
        }

        static TPSSettings()
        {
            // The default instance is wrapped with Synchronized, so reads and writes through
            // Default are serialized across threads. Code that needs shared, thread-safe access
            // should use Default, not a fresh instance.
            defaultInstance = (TPSSettings)Synchronized(new TPSSettings());
            // The template instance is not wrapped and is never handed out through Default. It is
            // reachable only inside this assembly through Template, and it is meant to serve the
            // declared default values rather than a user's stored values.
            templateInstance = new TPSSettings();
        }
    }
}
