/*
 * Pairs a GNSS measurement with its position, data source name, point id and translated point
 * role. The data source name is copied at construction and is null when there is no data source.
 * The position wrapper, id and role are deferred through FastLazy and built from the constructor
 * arguments their lambdas capture.
 */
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

        /// <summary>
        /// Wraps a chain measurement with its computed position: the point id and the translated point
        /// role (RTK or post-processed rules) are worked out on first read.
        /// </summary>
        public ExtendedGNSSMeasurement(IGNSSMeasurement gnssMeasurement, IPosition position, bool isRTK, IDataSource dataSource, IPerspective perspective)
            : base(perspective)
        {
            this.gnssMeasurement = gnssMeasurement ?? throw new System.ArgumentNullException(nameof(gnssMeasurement));
            this.dataSourceName = dataSource?.Name;
            this.extendedPosition = new FastLazy<ExtendedPosition>(() => new ExtendedPosition(position, dataSource, perspective));
            this.name = new FastLazy<string>(() => gnssMeasurement.CreatePointId());
            // isRTK is captured here and chooses the rules EstablishPointRole applies;
            // GetTranslation then turns that role into its translated string.
            this.pointRole = new FastLazy<string>(() => gnssMeasurement.EstablishPointRole(isRTK).GetTranslation());
        }

        public string DataSourceName => this.dataSourceName;

        public IGNSSMeasurement GnssMeasurement => this.gnssMeasurement;

        public string Name => this.name.Value;

        public string PointRole => this.pointRole.Value;

        public ExtendedPosition Position => this.extendedPosition.Value;
    }
}
