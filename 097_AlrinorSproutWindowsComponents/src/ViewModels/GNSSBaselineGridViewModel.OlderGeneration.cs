using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Reporting;
using Alrinor.Sprout.Windows.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Data;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Class GnssBaselineGridViewModel.
    /// </summary>
    public class GNSSBaselineGridViewModel : DomainItemViewModel
    {
        #region GNSSBaseline

        /// <summary>
        /// Gets the antenna height.
        /// </summary>
        /// <value>
        /// The antenna height.
        /// </value>
        public double AntennaHeight
        {
            // The value must be a UnitValue; only its number is returned and the unit is dropped,
            // and a missing value throws rather than giving zero.
            get { return (GetPropertyValue(Model.Fieldwork.Gnss.GNSSObservation.AntennaHeightProperty) as UnitValue).Value; }
        }

        /// <summary>
        /// Gets the type of the antenna.
        /// </summary>
        /// <value>
        /// The type of the antenna.
        /// </value>
        public string AntennaType
        {
            // The "as" cast yields null when the stored value is not a string, so the cell stays
            // empty instead of failing.
            get { return GetPropertyValue(Model.Fieldwork.Gnss.GNSSObservation.AntennaIdProperty) as string; }
        }


        /// <summary>
        /// Reference-station count taken from the quality display manager.
        /// </summary>
        public int CountReferenceStations
        {
            get { return this.QualityDisplayManager.NumberReferenceStations; }
        }
        /// <summary>
        /// Gets the duration.
        /// </summary>
        /// <value>
        /// The duration.
        /// </value>
        public string Duration
        {
            get { return this.QualityDisplayManager.Duration; }
        }

        /// <summary>
        /// Gets the change in X.
        /// </summary>
        /// <value>
        /// The dx.
        /// </value>
        public double Dx
        {
            // The tripod offset is scaled by 1000 for display, so 0.0123 becomes 12.3; the same
            // factor applies to Dy and Dz.
            get { return this.QualityDisplayManager.MultiVectorAdjTripodX * 1000; }
        }

        /// <summary>
        /// Gets the change in Y.
        /// </summary>
        /// <value>
        /// The dy.
        /// </value>
        public double Dy
        {
            // Same scaling by 1000 as Dx, so Dx, Dy and Dz share one display unit.
            get { return this.QualityDisplayManager.MultiVectorAdjTripodY * 1000; }
        }

        /// <summary>
        /// Gets the change in Z.
        /// </summary>
        /// <value>
        /// The dz.
        /// </value>
        public double Dz
        {
            // Same scaling by 1000 as Dx and Dy.
            get { return this.QualityDisplayManager.MultiVectorAdjTripodZ * 1000; }
        }

        /// <summary>
        /// Gets the end time.
        /// </summary>
        /// <value>
        /// The end time.
        /// </value>
        public DateTime EndTime
        {
            get { return this.QualityDisplayManager.End; }
        }

        /// <summary>
        /// Gets the first ordinate.
        /// </summary>
        /// <value>
        /// The first ordinate.
        /// </value>
        public double FirstOrdinate
        {
            // The first, second and third ordinates come from the rover coordinate of the
            // multi-vector adjustment, not from the observed baseline.
            get { return this.QualityDisplayManager.MultiVectorAdjRoverCoordinate1; }
        }

        /// <summary>
        /// Gets the GNSS baseline.
        /// </summary>
        /// <value>
        /// The GNSS baseline.
        /// </value>
        public IGNSSBaseline GNSSBaseline
        {
            // Null when the domain object does not implement IGNSSBaseline.
            get { return DomainObject as IGNSSBaseline; }
        }

        /// <summary>
        /// Gets the type of the gnss.
        /// </summary>
        /// <value>
        /// The type of the gnss.
        /// </value>
        public string GNSSType
        {
            get { return this.QualityDisplayManager.GNSSType; }
        }

        /// <summary>
        /// Gets the gdop.
        /// </summary>
        /// <value>
        /// The gdop.
        /// </value>
        public double Gdop
        {
            get { return this.QualityDisplayManager.Gdop; }
        }

        /// <summary>
        /// Gets the gpuid.
        /// </summary>
        /// <value>
        /// The gpuid.
        /// </value>
        public string Gpuid
        {
            get { return this.QualityDisplayManager.Gpuid; }
        }

        /// <summary>
        /// Gets the hdop.
        /// </summary>
        /// <value>
        /// The hdop.
        /// </value>
        public double Hdop
        {
            get { return this.QualityDisplayManager.Hdop; }
        }

        public string InsideNetwork
        {
            // The flag is turned into the literal text "True" or "False", so the grid shows and
            // filters it as text rather than as a checkbox.
            get { return this.IsInsideNetwork ? "True" : "False"; }
        }

        /// <summary>
        /// Gets the ip address.
        /// </summary>
        /// <value>
        /// The ip address.
        /// </value>
        public string IpAddress
        {
            get { return this.QualityDisplayManager.IpAddress; }
        }

        /// <summary>
        /// Gets the mountpoint.
        /// </summary>
        /// <value>
        /// The mountpoint.
        /// </value>
        public string Mountpoint
        {
            get { return this.QualityDisplayManager.Mountpoint; }
        }

        /// <summary>
        /// Gets the kind of the network.
        /// </summary>
        /// <value>
        /// The kind of the network.
        /// </value>
        public string NetworkKind
        {
            get { return this.QualityDisplayManager.NetworkKind; }
        }

        /// <summary>
        /// Gets the network operator.
        /// </summary>
        /// <value>
        /// The network operator.
        /// </value>
        public string NetworkOperator
        {
            get { return this.QualityDisplayManager.NetworkOperator; }
        }

        /// <summary>
        /// Gets the kind of the occupation.
        /// </summary>
        /// <value>
        /// The kind of the occupation.
        /// </value>
        public string OccupationKind
        {
            get { return this.QualityDisplayManager.OccupationKind; }
        }

        /// <summary>
        /// Gets the pdop.
        /// </summary>
        /// <value>
        /// The pdop.
        /// </value>
        public double Pdop
        {
            get { return this.QualityDisplayManager.Pdop; }
        }

        /// <summary>
        /// Gets the port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        public int Port
        {
            get { return this.QualityDisplayManager.Port; }
        }

        public string RoverHeightType
        {
            // The property name suggests a flag, but the value is read as a string; if a bool is
            // stored, the cast gives null and the column stays empty.
            get { return GetPropertyValue(Model.Fieldwork.Gnss.GNSSObservation.IsVerticalRoverHeightProperty) as string; }
        }

        /// <summary>
        /// Gets the type of the rtk data format.
        /// </summary>
        /// <value>
        /// The type of the rtk data format.
        /// </value>
        public string RtkDataFormat
        {
            get { return this.QualityDisplayManager.RtkDataFormat; }
        }

        /// <summary>
        /// Gets the second ordinate.
        /// </summary>
        /// <value>
        /// The second ordinate.
        /// </value>
        public double SecondOrdinate
        {
            get { return this.QualityDisplayManager.MultiVectorAdjRoverCoordinate2; }
        }

        /// <summary>
        /// Gets the slope distance.
        /// </summary>
        /// <value>
        /// The slope distance.
        /// </value>
        public double SlopeDistance
        {
            get { return this.QualityDisplayManager.SlopeDistance; }
        }

        /// <summary>
        /// Gets the start time.
        /// </summary>
        /// <value>
        /// The start time.
        /// </value>
        public DateTime StartTime
        {
            get { return this.QualityDisplayManager.Start; }
        }

        /// <summary>
        /// Gets the tdop.
        /// </summary>
        /// <value>
        /// The tdop.
        /// </value>
        public double Tdop
        {
            get { return this.QualityDisplayManager.Tdop; }
        }

        /// <summary>
        /// Gets the third ordinate.
        /// </summary>
        /// <value>
        /// The third ordinate.
        /// </value>
        public double ThirdOrdinate
        {
            get { return this.QualityDisplayManager.MultiVectorAdjRoverCoordinate3; }
        }

        public bool UseGnssBaseline
        {
            get 
            {
                // When the observation has no adjustment hypothesis, the baseline counts as used,
                // so the checkbox reads true; the cast assumes the domain object derives from
                // ObservationBase.
                if ((this.DomainObject as Model.ObservationBase).AdjustmentHypothesis != null)
                {
                    return (this.DomainObject as Model.ObservationBase).AdjustmentHypothesis.UseGnssBaseline;
                }
                return true;
            }
            set
            {
                // Without an adjustment hypothesis the new value is dropped, and the getter keeps
                // returning true whatever the user chose.
                if ((this.DomainObject as Model.ObservationBase).AdjustmentHypothesis != null)
                {                    
                    (this.DomainObject as Model.ObservationBase).AdjustmentHypothesis.UseGnssBaseline = value;                    
                }
            }
        }

        /// <summary>
        /// Gets the vdop.
        /// </summary>
        /// <value>
        /// The vdop.
        /// </value>
        public double Vdop
        {
            get { return this.QualityDisplayManager.Vdop; }
        }

        /// <summary>
        /// Gets the quality display manager.
        /// </summary>
        /// <value>
        /// The quality display manager.
        /// </value>
        public QualityDisplayManager QualityDisplayManager
        {
            // Almost every column reads through this property, so it is fetched again from the
            // property bag on each access rather than cached; when the bag holds no
            // QualityDisplayManager, those columns throw instead of showing blanks.
            get { return GetPropertyValue(GNSSBaselineConfiguration.QualityDisplayManagerProperty) as QualityDisplayManager; }
        }



        #endregion GNSS Baseline
    }
}
