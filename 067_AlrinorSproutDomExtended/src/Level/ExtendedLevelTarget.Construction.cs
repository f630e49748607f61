using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Extended.Level
{
    public sealed partial class ExtendedLevelTarget
    {
        /// <summary>
        /// Wraps a level target. With a line application, the target resolves to the line's start
        /// or end point where the line's first backsight or last foresight aims at it, and its
        /// measurements are those of the line's setups that aim at it; without one, the target's
        /// own technical point and no measurements.
        /// </summary>
        public ExtendedLevelTarget(ILevelTarget levelTarget, ILevelLineApplication levelLineApplication, IPerspective perspective)
            : base(perspective)
        {
            this.levelTarget = levelTarget ?? throw new ArgumentNullException(nameof(levelTarget));
            targetTechnicalPoint = new Lazy<ITechnicalPoint>(() => levelLineApplication is not null ? levelLineApplication.TargetTechnicalPoint(levelTarget) : levelTarget.TechnicalPoint);
            levelMeasurements = new Lazy<IEnumerable<ILevelMeasurement>>(() =>
                (levelLineApplication?.LevelSetups ?? Enumerable.Empty<ILevelSetup>())
                    .Where(setup => setup?.Measurements is not null)
                    .SelectMany(setup => setup.Measurements)
                    .Where(measurement => measurement.Target == levelTarget)
                    .ToList());
        }
    }
}
