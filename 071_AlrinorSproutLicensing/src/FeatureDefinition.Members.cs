using System;

namespace Alrinor.Sprout.Licensing
{
    public sealed partial class FeatureDefinition
    {
        /// <summary>
        /// A definition whose licence is only asked for when the program needs it (on demand).
        /// </summary>
        internal FeatureDefinition(string name, DateTime versionDate, string displayName, bool onDemand)
            : this(name, versionDate, displayName)
        {
            this.OnDemand = onDemand;
        }

        public bool OnDemand { get; private set; }

        /// <summary>
        /// Marks the maintenance feature, whose licence end date is the maintenance end date.
        /// </summary>
        public bool IsMaintenance { get; set; }

        /// <summary>
        /// The name under which the licence server knows the feature.
        /// </summary>
        internal string GetLicenseName()
        {
            return this.Name;
        }
    }
}
