using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using System;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Represents a class for managing grid representation of a GNSSInstrumentSetupEntity
    /// </summary>
    public sealed class GNSSInstrumentSetupEntityGridViewModel : CodeInfoGridViewModel
    {
        #region Fields
        private double antennaHeight;
        private DateTime dateTime;
        /// <summary>
        /// Created anew on each setup change, so a replaced setup never shows a conversion cached
        /// from the previous one.
        /// </summary>
        private FastLazy<ExtendedPosition> extendedPosition;
        private double centringError;
        private string dataSourceName;
        private double heightError;
        /// <summary>
        /// Lazy so the translation is looked up only when the column is shown.
        /// </summary>
        private FastLazy<string> pointRole;
        #endregion Fields

        public GNSSInstrumentSetupEntityGridViewModel(DomainItemViewModelContext context, IGNSSInstrumentSetup gnssInstrumentSetup, EntityRepresentation representation, string toolTip, DateTime dateTime)
            : base(context, (IDomainObject)gnssInstrumentSetup, representation, toolTip, dateTime)
        {
            SetSetup(gnssInstrumentSetup);
        }

        #region Properties

        /// <summary>
        /// Gets the Antenna height
        /// </summary>
        public double AntennaHeight
        {
            get => antennaHeight;
            private set
            {
                antennaHeight = value;
            }
        }

        /// <summary>
        /// Gets the CartesianX
        /// </summary>
        public double CartesianX => extendedPosition?.Value.CartesianX ?? double.NaN;

        /// <summary>
        /// Gets the CartesianY
        /// </summary>
        public double CartesianY => extendedPosition?.Value.CartesianY ?? double.NaN;

        /// <summary>
        /// Gets the CartesianZ
        /// </summary>
        public double CartesianZ => extendedPosition?.Value.CartesianZ ?? double.NaN;

        /// <summary>
        /// Gets the CentringError
        /// </summary>
        public double CentringError
        {
            get => centringError;
            private set
            {
                centringError = value;
            }
        }

        /// <summary>
        /// Gets the DataSource name
        /// </summary>
        public string DataSourceName
        {
            get => dataSourceName;
            private set
            {
                dataSourceName = value;
            }
        }

        /// <summary>
        /// Gets the DateTime
        /// </summary>
        public override DateTime DateTime => dateTime;

        /// <summary>
        /// Gets the ellipsoidal height
        /// </summary>
        public double EllipsoidalHeight => extendedPosition?.Value.EllipsoidalHeight ?? double.NaN;

        /// <summary>
        /// Gets the Easting
        /// </summary>
        public double FirstOrdinate => extendedPosition?.Value.FirstValue ?? double.NaN;

        /// <summary>
        /// Gets the geoid separation.
        /// </summary>
        public double GeoidSeparation => extendedPosition?.Value.GeoidSeparation ?? double.NaN;

        /// <summary>
        /// Gets the HeightError
        /// </summary>
        public double HeightError
        {
            get => heightError;
            private set
            {
                heightError = value;
            }
        }

        /// <summary>
        /// Gets the Latitude
        /// </summary>
        public double Latitude => extendedPosition?.Value.Latitude ?? double.NaN;

        /// <summary>
        /// Gets the Longitude
        /// </summary>
        public double Longitude => extendedPosition?.Value.Longitude ?? double.NaN;

        /// <summary>
        /// Gets the PointRole
        /// </summary>
        public string PointRole => pointRole.Value;

        /// <summary>
        /// Gets the Northing
        /// </summary>
        public double SecondOrdinate => extendedPosition?.Value.SecondValue ?? double.NaN;

        /// <summary>
        /// Gets the height
        /// </summary>
        public double ThirdOrdinate => extendedPosition?.Value.ThirdValue ?? double.NaN;

        /// <summary>
        /// Gets the WGS84CartesianX
        /// </summary>
        public double WGS84CartesianX => extendedPosition?.Value.WGS84CartesianX ?? double.NaN;

        /// <summary>
        /// Gets the WGS84CartesianY
        /// </summary>
        public double WGS84CartesianY => extendedPosition?.Value.WGS84CartesianY ?? double.NaN;

        /// <summary>
        /// Gets the WGS84CartesianZ
        /// </summary>
        public double WGS84CartesianZ => extendedPosition?.Value.WGS84CartesianZ ?? double.NaN;

        /// <summary>
        /// Gets the WGS84EllipsoidalHeight
        /// </summary>
        public double WGS84EllipsoidalHeight => extendedPosition?.Value.WGS84EllipsoidalHeight ?? double.NaN;

        /// <summary>
        /// Gets the WGS84Latitude
        /// </summary>
        public double WGS84Latitude => extendedPosition?.Value.WGS84Latitude ?? double.NaN;

        /// <summary>
        /// Gets the WGS84Longitude
        /// </summary>
        public double WGS84Longitude => extendedPosition?.Value.WGS84Longitude ?? double.NaN;
        #endregion Properties

        #region Methods

        /// <summary>
        /// Updates all fields after instrument setup has been modified
        /// </summary>
        /// <param name="modifiedGnssSetup">Modified Gnss setup</param>
        public void UpdateInstrumentSetup(GNSSInstrumentSetupEntity modifiedGnssSetup)
        {
            // The representation of the modified setup is passed along with it, so the row's
            // displayed code information follows the edit.
            ReplaceDomainObject(modifiedGnssSetup, modifiedGnssSetup.Representation());
        }

        /// <summary>
        /// Handles exchanging the objects.
        /// </summary>
        /// <param name="oldObject">The old object.</param>
        /// <param name="newObject">The new object.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The new setup is copied into the fields before the base handler runs, so anything
            // the base raises already sees the replaced values.
            SetSetup((IGNSSInstrumentSetup)newObject);
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        /// <summary>
        /// Sets the Data
        /// </summary>
        /// <param name="domainObject">Sets the data from a domain object</param>
        protected override void SetData(IDomainObject domainObject)
        {
            base.SetData(domainObject);
            // Objects that are not GNSS setups keep only what the base class set.
            if (!(domainObject is IGNSSInstrumentSetup gnssSetup))
            {
                return;
            }
            else
            {
                var technicalPoint = gnssSetup?.TechnicalPoint;

                if (technicalPoint == null)
                {
                    return;
                }
                else
                {
                    // The code kind is set as soon as a technical point exists, even if it has no
                    // abstract point to supply code instances.
                    FeatureCodeKind = CodeKind.GnssPoint;

                    // Without an abstract point the previous code instances are left unchanged.
                    if (technicalPoint.AbstractPoint == null)
                    {
                        return;
                    }

                    CodeInstances = technicalPoint.AbstractPoint.CodeInstances;
                }
            }
        }

        /// <summary>
        /// Sets the setup
        /// </summary>
        /// <param name="gnssInstrumentSetupEntity">GNSS instrument setup</param>
        private void SetSetup(IGNSSInstrumentSetup gnssInstrumentSetupEntity)
        {
            // SetData is called again here so that code kind and code instances are refreshed on
            // every replacement, not only at first binding.
            SetData((IDomainObject)gnssInstrumentSetupEntity);

            var technicalPoint = gnssInstrumentSetupEntity.TechnicalPoint;

            // A setup without a technical point gets an empty role rather than null, so PointRole
            // can always be read.
            pointRole = technicalPoint != null ? technicalPoint.PointRole.GetLazyTranslation() : FastLazy.Empty;

            // NaN is passed as the fallback for the antenna height, so the row shows no number
            // instead of a zero height.
            AntennaHeight = gnssInstrumentSetupEntity.TrueVerticalAntennaHeight(double.NaN);

            dateTime = gnssInstrumentSetupEntity.DateTime;

            var dataSource = gnssInstrumentSetupEntity.DataSource;

            DataSourceName = dataSource?.Name;

            // A setup without a technical point has no position; its coordinates then read as NaN.
            var position = technicalPoint?.Position;

            // The position is converted only when a coordinate property is first read, so rows
            // that are never displayed skip the conversion; position and data source are captured
            // now, but the perspective is read at that first access.
            extendedPosition = technicalPoint == null ? null : new FastLazy<ExtendedPosition>(() => { return new ExtendedPosition(position, dataSource, Context.DocumentContext.Perspective); });

            CentringError = gnssInstrumentSetupEntity.CenteringPositionAccuracy;

            HeightError = gnssInstrumentSetupEntity.CenteringHeightAccuracy;
        }
        #endregion
    }
}
