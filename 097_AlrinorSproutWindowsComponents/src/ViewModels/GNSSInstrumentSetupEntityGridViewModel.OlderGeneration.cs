/*
 * Exposes one GNSS instrument setup entity to a grid as read-only, display-ready values. Each
 * property getter reads the wrapped entity on every call, so the grid always shows the entity's
 * current state. Angles are turned into decimal degrees before display, and the point role is
 * turned into text. UpdateInstrumentSetup is the only path that writes back into the entity. When
 * the base class swaps in a new domain object, the setup is applied before the base handling runs.
 */
#region Using directive

using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout;
#endregion

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public sealed class GNSSInstrumentSetupEntityGridViewModel : CodeInfoGridViewModel
    {
        #region properties

        public double AntennaHeight { get { return entity.AntennaHeight; } }
        public double CartesianX { get { return entity.CartesianX; } }
        public double CartesianY { get { return entity.CartesianY; } }
        public double CartesianZ { get { return entity.CartesianZ; } }
        public double Easting { get { return entity.Easting; } }
        public double EllipsoidalHeight { get { return entity.EllipsoidalHeight; } }
        public double GeoidSeparation { get { return entity.GeoidSeparation; } }
        /// <summary>
        /// The entity holds latitude and longitude as angle values; AsDecimalAngle turns each one
        /// into a plain double that the grid can bind and format.
        /// </summary>
        public double Latitude { get { return entity.Latitude.AsDecimalAngle(); } }
        public double Longitude { get { return entity.Longitude.AsDecimalAngle(); } }
        public double Northing { get { return entity.Northing; } }
        public double OrthometricHeight { get { return entity.OrthometricHeight; } }
        public double WGS84CartesianX { get { return entity.WGS84CartesianX; } }
        public double WGS84CartesianY { get { return entity.WGS84CartesianY; } }
        public double WGS84CartesianZ { get { return entity.WGS84CartesianZ; } }
        public double WGS84EllipsoidalHeight { get { return entity.WGS84EllipsoidalHeight; } }
        public double WGS84Latitude { get { return entity.WGS84Latitude.AsDecimalAngle(); } }
        public double WGS84Longitude { get { return entity.WGS84Longitude.AsDecimalAngle(); } }
        #endregion
        /// <summary>
        /// Copies only the antenna height and the instrument serial number from the given setup.
        /// Every other field in modifiedGnssSetup is ignored.
        /// </summary>
        public void UpdateInstrumentSetup(GNSSInstrumentSetupEntity modifiedGnssSetup)
        {
            entity.AntennaHeight = modifiedGnssSetup.AntennaHeight;
            entity.InstrumentSerialNumber = modifiedGnssSetup.InstrumentSerialNumber;
        }
        public string DataSourceName { get { return entity.DataSourceName; } }
        public DateTime DateTime { get { return entity.DateTime; } }
        public string PointRole { get { return entity.PointRole.ToString(); } }

        protected override void OnReplaceDomainObject(ISproutDomainObject oldObject, ISproutDomainObject newObject)
        {
            // This is a direct cast, so a new object that is not an IGNSSInstrumentSetup throws
            // InvalidCastException before the base replacement runs.
            this.ApplySetup((IGNSSInstrumentSetup)newObject);
            base.OnReplaceDomainObject(oldObject, newObject);
            
        }

        private void ApplySetup(IGNSSInstrumentSetup setup)
        {
        }
    }
}
