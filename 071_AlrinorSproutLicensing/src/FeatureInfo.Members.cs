using System;

namespace Alrinor.Sprout.Licensing
{
    public sealed partial class FeatureInfo : IDisposable
    {
        /// <summary>The licence handle; disposing the info releases the licence.</summary>
        private IDisposable handle;

        internal FeatureInfo(IDisposable handle, FeatureDefinition featureDefinition)
            : this(featureDefinition)
        {
            this.handle = handle;
        }

        /// <summary>
        /// An info for <paramref name="featureDefinition"/> checked out on the same handle as
        /// <paramref name="inner"/>, whose licence is that of <paramref name="parent"/>.
        /// </summary>
        internal FeatureInfo(IDisposable handle, FeatureDefinition featureDefinition, FeatureDefinition parent, FeatureInfo inner)
            : this(handle, featureDefinition)
        {
            this.Parent = parent;
            this.Inner = inner;
        }

        public FeatureDefinition Parent { get; private set; }

        public FeatureInfo Inner { get; private set; }

        /// <summary>The licence's end date, that is its expiration date.</summary>
        public DateTime? EndDate
        {
            get { return this.ExpirationDate; }
        }

        public bool IsDemoLicense()
        {
            return string.Equals(this.LicenseType, "demo", StringComparison.OrdinalIgnoreCase);
        }

        public void Dispose()
        {
            IDisposable h = this.handle;
            this.handle = null;
            if (h != null)
            {
                h.Dispose();
            }
        }
    }
}
