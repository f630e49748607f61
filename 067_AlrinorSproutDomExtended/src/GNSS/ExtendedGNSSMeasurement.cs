namespace Alrinor.Sprout.Dom.Extended.GNSS
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;

    // ReSharper disable once InconsistentNaming
    public class ExtendedGNSSMeasurement : ExtendedDomainObject
    {
        private readonly FastLazy<ExtendedPosition> extendedPosition;
        private readonly FastLazy<string> name;
        private readonly FastLazy<string> pointRole;
        private readonly string dataSourceName;
        private readonly IGNSSMeasurement gnssMeasurement;

        public string DataSourceName => this.dataSourceName;

        public IGNSSMeasurement GnssMeasurement => this.gnssMeasurement;

        public string Name => this.name.Value;

        public string PointRole => this.pointRole.Value;

        public ExtendedPosition Position => this.extendedPosition.Value;
    }
}
