/*
 * Wraps one GNSS measurement as a read-only grid row, exposing its time, source, point role,
 * coordinates, standard deviations and quality figures. The constructor passes the extended
 * measurement's inner measurement to the base view model and keeps the extended object for
 * everything else. Most numeric properties read through Position, which casts the extended
 * measurement's position again on every access, so this class caches no coordinate and each read
 * reflects the extended object at that moment. The object reference is held lazily and is only
 * resolved when ERef is read.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.GNSS;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Properties;

// ReSharper disable ConvertPropertyToExpressionBody
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public sealed class GNSSMeasurementGridViewModel : DomainItemViewModel<GNSSMeasurement>
    {
        /// <summary>
        /// Resolved only on the first read of ERef; a row that never asks for its reference never
        /// runs the factory.
        /// </summary>
        private readonly Lazy<IObjectReference> domainObjectReference;

        private readonly ExtendedGNSSMeasurement extendedGNSSMeasurement;

        private readonly GNSSMeasurement measurement;

        /// <summary>
        /// The inner measurement is cast to GNSSMeasurement before the base constructor runs, so an
        /// inner measurement of another type throws InvalidCastException and no view model is
        /// built.
        /// </summary>
        public GNSSMeasurementGridViewModel(DomainItemViewModelContext context, ExtendedGNSSMeasurement extendedGNSSMeasurement, Lazy<IObjectReference> domainObjectReference)
            : base(context, (GNSSMeasurement)extendedGNSSMeasurement.GnssMeasurement)
        {
            this.extendedGNSSMeasurement = extendedGNSSMeasurement;
            // Taken from Value, the object the base class stored, so DateTime reads the same
            // measurement the base holds rather than going back through the extended wrapper.
            this.measurement = this.Value;
            this.domainObjectReference = domainObjectReference;
        }

        public double CartesianX
        {
            get
            {
                return Position.CartesianX;
            }
        }

        public double CartesianY
        {
            get
            {
                return Position.CartesianY;
            }
        }

        public double CartesianZ
        {
            get
            {
                return Position.CartesianZ;
            }
        }

        public string DataSourceName
        {
            get
            {
                return extendedGNSSMeasurement.DataSourceName;
            }
        }

        /// <summary>
        /// Comes from the core measurement, while the coordinate properties below come from the
        /// extended measurement's position.
        /// </summary>
        public override DateTime DateTime
        {
            get
            {
                return measurement.DateTime;
            }
        }

        public double EllipsoidalHeight
        {
            get
            {
                return Position.EllipsoidalHeight;
            }
        }

        /// <summary>
        /// The first read evaluates the lazy factory, and later reads return that same result.
        /// </summary>
        public override IObjectReference ERef
        {
            get
            {
                return domainObjectReference.Value;
            }
        }

        public override ExtendedDomainObject Extended
        {
            get
            {
                return extendedGNSSMeasurement;
            }
        }

        public double FirstOrdinate
        {
            get
            {
                return Position.FirstValue;
            }
        }

        public double GeoidSeparation
        {
            get
            {
                return Position.GeoidSeparation;
            }
        }

        /// <summary>
        /// Always an empty string, so any bound tooltip shows no text.
        /// </summary>
        public string ImageToolTip
        {
            get
            {
                return string.Empty;
            }
        }

        public double Latitude
        {
            get
            {
                return Position.Latitude;
            }
        }

        public double Longitude
        {
            get
            {
                return Position.Longitude;
            }
        }

        public string PointRole
        {
            get
            {
                return (string)extendedGNSSMeasurement.PointRole;
            }
        }

        public ExtendedPosition Position
        {
            get
            {
                // The cast is repeated on every read. If the position is not an ExtendedPosition,
                // every property that reads it throws InvalidCastException. If it is null, each
                // such property throws NullReferenceException when it reads a member.
                return (ExtendedPosition)extendedGNSSMeasurement.Position;
            }
        }

        public double ProjectFirstOrdinate
        {
            get
            {
                return Position.ProjectFirstValue;
            }
        }

        public double ProjectSecondOrdinate
        {
            get
            {
                return Position.ProjectSecondValue;
            }
        }

        public double Quality1D
        {
            get
            {
                // Quality is optional on a position, so each of the three quality getters checks
                // it before reading.
                var quality = Position.Quality;

                if (quality == null)
                {
                    // A position without quality gives NaN for Quality1D, Quality2D and Quality3D
                    // alike, instead of throwing or showing zero.
                    return double.NaN;
                }

                return quality.Quality1DWGS84EllipsoidalPosition;
            }
        }

        public double Quality2D
        {
            get
            {
                var quality = Position.Quality;

                if (quality == null)
                {
                    return double.NaN;
                }

                return quality.Quality2DWGS84EllipsoidalPosition;
            }
        }

        public double Quality3D
        {
            get
            {
                var quality = Position.Quality;

                if (quality == null)
                {
                    return double.NaN;
                }

                return quality.Quality3DWGS84EllipsoidalPosition;
            }
        }

        public double SecondOrdinate
        {
            get
            {
                return Position.SecondValue;
            }
        }

        public double StandardDeviationFirstOrdinate
        {
            get
            {
                return Position.StandardDeviationFirstValue;
            }
        }

        public double StandardDeviationSecondOrdinate
        {
            get
            {
                return Position.StandardDeviationSecondValue;
            }
        }

        public double StandardDeviationThirdOrdinate
        {
            get
            {
                return Position.StandardDeviationThirdValue;
            }
        }

        public double ThirdOrdinate
        {
            get
            {
                return Position.ThirdValue;
            }
        }

        /// <summary>
        /// The WGS84-prefixed properties read members of Position that are separate from the
        /// unprefixed ones such as CartesianX, so the grid can show both sets side by side for the
        /// same measurement.
        /// </summary>
        public double WGS84CartesianX
        {
            get
            {
                return Position.WGS84CartesianX;
            }
        }

        public double WGS84CartesianY
        {
            get
            {
                return Position.WGS84CartesianY;
            }
        }

        public double WGS84CartesianZ
        {
            get
            {
                return Position.WGS84CartesianZ;
            }
        }

        public double WGS84EllipsoidalHeight
        {
            get
            {
                return Position.WGS84EllipsoidalHeight;
            }
        }

        public double WGS84Latitude
        {
            get
            {
                return Position.WGS84Latitude;
            }
        }

        public double WGS84Longitude
        {
            get
            {
                return Position.WGS84Longitude;
            }
        }
    }
}
