/*
 * Wraps a level target for a perspective and exposes its level measurements and target technical
 * point through lazy fields, so each is evaluated at most once, on first property read.
 */
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Extended.Level
{
    public sealed partial class ExtendedLevelTarget : ExtendedDomainObject
    {
        private readonly ILevelTarget levelTarget;
        private readonly Lazy<ITechnicalPoint> targetTechnicalPoint;
        private readonly Lazy<IEnumerable<ILevelMeasurement>> levelMeasurements;

        /// <summary>
        /// Chains to the three-argument constructor with null as its second argument.
        /// </summary>
        public ExtendedLevelTarget(ILevelTarget levelTarget, IPerspective perspective)
            : this(levelTarget, null, perspective)
        {
        }

        public IEnumerable<ILevelMeasurement> LevelMeasurements => levelMeasurements.Value;

        public ITechnicalPoint TargetTechnicalPoint => targetTechnicalPoint.Value;
    }
}
