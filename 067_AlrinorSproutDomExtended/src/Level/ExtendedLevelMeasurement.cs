/*
 * Wraps a level measurement for a perspective and exposes its target technical point and a level
 * staff correction info string, each computed once on first read. When a level line application is
 * supplied, both values come from it. Otherwise the point comes from the measurement itself and
 * the info is empty.
 */
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Workspace;
using System;

namespace Alrinor.Sprout.Dom.Extended.Level
{
    public sealed class ExtendedLevelMeasurement : ExtendedDomainObject
    {
        private readonly ILevelMeasurement levelMeasurement;
        private readonly Lazy<ITechnicalPoint> targetTechnicalPoint;
        private readonly Lazy<String> useLevelStaffCorrectionInfo;

        /// <summary>
        /// Passes no line application, so TargetTechnicalPoint uses the measurement's own point and
        /// UseLevelStaffCorrectionInfo is an empty string.
        /// </summary>
        public ExtendedLevelMeasurement(ILevelMeasurement levelMeasurement, IPerspective perspective)
            : this(levelMeasurement, null, perspective)
        {
        }

        public ExtendedLevelMeasurement(ILevelMeasurement levelMeasurement, ILevelLineApplication? levelLineApplication, IPerspective perspective)
            : base(perspective)
        {
            this.levelMeasurement = levelMeasurement ?? throw new ArgumentNullException(nameof(levelMeasurement));

            // The closure captures the optional line application. The choice between the two
            // sources is made on first access, not at construction.
            targetTechnicalPoint = new Lazy<ITechnicalPoint>(() => levelLineApplication is not null ? levelLineApplication.TargetTechnicalPoint(levelMeasurement) : levelMeasurement.TargetTechnicalPoint());
            useLevelStaffCorrectionInfo = new Lazy<String>(() => levelLineApplication is not null ? levelLineApplication.GetLevelStaffCorrectionInfo() : String.Empty);
        }

        public ITechnicalPoint TargetTechnicalPoint => targetTechnicalPoint.Value;

        public String UseLevelStaffCorrectionInfo => useLevelStaffCorrectionInfo.Value;
    }
}
