/*
 * Exposes an IQuality's standard deviations and 1D/2D/3D coordinate quality for data binding,
 * together with the user's choice of quality kind and coordinate quality display kind. Each group
 * of three numeric values is computed on its first read, in one call on Quality, and then cached
 * for the life of the object. Selection setters raise a property-change notification and then a
 * plain event, and only when the value actually differs. SelectCoordinateQuality turns a position
 * display kind from CoordinateDisplayManager into the matching entry of
 * CoordinateQualityDisplayKinds.
 */
namespace Alrinor.Sprout.Dom.Windows
{
    using Caliburn.Micro;
    using Geometry;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Media;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Workspace;

    public sealed class QualityDisplayManager : PropertyChangedBase
    {
        public enum QualityDisplayKind
        {
            StandardDeviation,
            CoordinateQuality,
            Quality,
            // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
            Confidence,
            Covariance
        }

        public enum CoordinateQualityDisplayKind
        {
            LocalGrid,
            LocalCartesian,
            LocalGeodetic,
            WGS84Cartesian,
            WGS84Geodetic,
            // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
            NationalGrid1936
        }

        /// <summary>
        /// Shared static wrappers, so every manager's QualityKinds and its default selection use
        /// the same EnumValue instances.
        /// </summary>
        private static readonly EnumValue CoordinateQualityQualityDisplayKind
            = new EnumValue(QualityDisplayKind.CoordinateQuality);

        private static readonly EnumValue QualityQualityDisplayKind
            = new EnumValue(QualityDisplayKind.Quality);

        private static readonly EnumValue StandardDerivationQualityDisplayKind
            = new EnumValue(QualityDisplayKind.StandardDeviation);

        /// <summary>
        /// Set once the first lazy computation has run, even when Quality is null, so a missing
        /// quality yields NaN on every later read instead of retrying.
        /// </summary>
        private bool areCoordinateQualityComputed;
        private bool areStandardDeviationComputed;
        /// <summary>
        /// NaN until CalculateCoordinateQuality fills them from Quality.
        /// </summary>
        private double coordinateQuality1D = double.NaN;
        private double coordinateQuality2D = double.NaN;
        private double coordinateQuality3D = double.NaN;
        private EnumValue selectedCoordinateQualityDisplayKind;
        /// <summary>
        /// Defaults to the standard deviation entry, which is present in QualityKinds whether or
        /// not coordinate quality is hidden.
        /// </summary>
        private EnumValue selectedQualityKind = StandardDerivationQualityDisplayKind;
        private double standardDeviationX = double.NaN;
        private double standardDeviationY = double.NaN;
        private double standardDeviationZ = double.NaN;

        /// <summary>
        /// Initialised with an empty handler so the setters can raise the event without a null
        /// check.
        /// </summary>
        public event EventHandler CoordinateQualityKindChanged = (sender, args) =>
        {
            // Do nothing.
        };

        public event EventHandler QualityKindChanged = (sender, args) =>
        {
            // Do nothing.
        };

        /// <summary>
        /// A manager built this way has no Quality, so all six numeric properties read as NaN.
        /// </summary>
        public QualityDisplayManager()
            : this(null, false)
        {
        }

        public QualityDisplayManager(IQuality quality)
            : this(quality, false)
        {
        }

        public QualityDisplayManager(IQuality quality, bool hideCoordinateQuality)
        {
            this.Quality = quality;

            // Starts empty; until items are added, every selection that falls back to the first
            // entry yields null.
            this.CoordinateQualityDisplayKinds = new BindableCollection<EnumValue>();

            // Hiding coordinate quality drops only the middle entry, so the list has two kinds
            // instead of three.
            this.QualityKinds = (hideCoordinateQuality)
                ? (new List<EnumValue> { StandardDerivationQualityDisplayKind, QualityQualityDisplayKind })
                : (new List<EnumValue> { StandardDerivationQualityDisplayKind, CoordinateQualityQualityDisplayKind, QualityQualityDisplayKind });
        }

        public double CoordinateQuality1D
        {
            get
            {
                // The first read of any of the three coordinate quality properties computes all
                // three at once.
                if (!this.areCoordinateQualityComputed)
                {
                    this.CalculateCoordinateQuality();
                }

                return this.coordinateQuality1D;
            }
        }

        public double CoordinateQuality2D
        {
            get
            {
                if (!this.areCoordinateQualityComputed)
                {
                    this.CalculateCoordinateQuality();
                }

                return this.coordinateQuality2D;
            }
        }

        public double CoordinateQuality3D
        {
            get
            {
                if (!this.areCoordinateQualityComputed)
                {
                    this.CalculateCoordinateQuality();
                }

                return this.coordinateQuality3D;
            }
        }

        public BindableCollection<EnumValue> CoordinateQualityDisplayKinds { get; private set; }

        public IQuality Quality { get; private set; }

        public List<EnumValue> QualityKinds { get; private set; }

        public EnumValue SelectedCoordinateQualityDisplayKind
        {
            // Lazily adopts the first available display kind; while the collection is empty this
            // returns null and nothing is cached, so a later read picks up items added since.
            get { return this.selectedCoordinateQualityDisplayKind ?? (this.selectedCoordinateQualityDisplayKind = this.CoordinateQualityDisplayKinds.FirstOrDefault()); }
            set
            {
                // Uses the static object Equals, so a null current value compared with a null
                // value also counts as unchanged and raises nothing.
                if (Equals(this.selectedCoordinateQualityDisplayKind, value))
                {
                    return;
                }

                this.selectedCoordinateQualityDisplayKind = value;

                // The binding notification goes out before CoordinateQualityKindChanged, so
                // handlers of that event already see the new value through the property.
                this.NotifyOfPropertyChange("SelectedCoordinateQualityDisplayKind");

                this.CoordinateQualityKindChanged(this, EventArgs.Empty);
            }
        }

        public EnumValue SelectedQualityKind
        {
            get { return this.selectedQualityKind; }
            set
            {
                if (Equals(this.selectedQualityKind, value))
                {
                    return;
                }

                this.selectedQualityKind = value;

                this.NotifyOfPropertyChange("SelectedQualityKind");

                this.QualityKindChanged(this, EventArgs.Empty);
            }
        }

        public double StandardDeviationX
        {
            get
            {
                // Reading any standard deviation property computes X, Y and Z together on first
                // access.
                if (!this.areStandardDeviationComputed)
                {
                    this.CalculateStandardDerivations();
                }

                return this.standardDeviationX;
            }
            set
            {
                // Unlike the getter, this does not mark the values as computed.
                this.standardDeviationX = value;

                this.NotifyOfPropertyChange("StandardDeviationX");
            }
        }

        public double StandardDeviationY
        {
            get
            {
                if (!this.areStandardDeviationComputed)
                {
                    this.CalculateStandardDerivations();
                }

                return this.standardDeviationY;
            }
            set
            {
                this.standardDeviationY = value;

                this.NotifyOfPropertyChange("StandardDeviationY");
            }
        }

        public double StandardDeviationZ
        {
            get
            {
                if (!this.areStandardDeviationComputed)
                {
                    this.CalculateStandardDerivations();
                }

                return this.standardDeviationZ;
            }
            set
            {
                this.standardDeviationZ = value;

                this.NotifyOfPropertyChange("StandardDeviationZ");
            }
        }

        /// <summary>
        /// Unwraps the EnumValue and defers to the object overload; a null wrapper becomes a null
        /// kind, which is ignored.
        /// </summary>
        public void SelectCoordinateQuality(EnumValue coordinateQualityDisplayKind)
        {
            this.SelectCoordinateQuality(coordinateQualityDisplayKind == null ? null : coordinateQualityDisplayKind.Value);
        }

        public void SelectCoordinateQuality(object coordinateQualityDisplayKind)
        {
            // A null kind leaves the current selection untouched.
            if (coordinateQualityDisplayKind == null)
            {
                return;
            }

            // Determine the coordinate quality kind equivalent.
            var coordinateSystemUnitKind = ToQualityDisplayKind(coordinateQualityDisplayKind);
            // A kind with no mapping, including a value of an unrelated type, falls back to the
            // first display kind, or to null if there is none.
            if (!coordinateSystemUnitKind.HasValue)
            {
                this.SelectedCoordinateQualityDisplayKind = this.CoordinateQualityDisplayKinds.FirstOrDefault();
                return;
            }

#pragma warning disable 252

            // Search the coordinate quality display kind.
            var kind = this.CoordinateQualityDisplayKinds.FirstOrDefault(k => Equals(k.Value, coordinateSystemUnitKind)) ?? this.CoordinateQualityDisplayKinds.FirstOrDefault();

            // Select the coordinate quality display kind.
            this.SelectedCoordinateQualityDisplayKind = kind;

#pragma warning restore 252
        }

        /// <summary>
        /// Maps only the three local kinds and the two WGS84 kinds; any other type or any other
        /// enum value returns null.
        /// </summary>
        private static CoordinateQualityDisplayKind? ToQualityDisplayKind(object coordinateDisplayKind)
        {
            if (coordinateDisplayKind is CoordinateDisplayManager.LocalPositionDisplayKind)
            {
                switch ((CoordinateDisplayManager.LocalPositionDisplayKind)coordinateDisplayKind)
                {
                    case CoordinateDisplayManager.LocalPositionDisplayKind.Grid:
                        return CoordinateQualityDisplayKind.LocalGrid;
                    case CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian:
                        return CoordinateQualityDisplayKind.LocalCartesian;
                    case CoordinateDisplayManager.LocalPositionDisplayKind.Geodetic:
                        return CoordinateQualityDisplayKind.LocalGeodetic;
                }
            }

            if (coordinateDisplayKind is CoordinateDisplayManager.WGS84PositionDisplayKind)
            {
                switch ((CoordinateDisplayManager.WGS84PositionDisplayKind)coordinateDisplayKind)
                {
                    case CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic:
                        return CoordinateQualityDisplayKind.WGS84Geodetic;
                    case CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian:
                        return CoordinateQualityDisplayKind.WGS84Cartesian;
                }
            }

            return null;
        }

        /// <summary>
        /// Called from the getters; when Quality is null the fields stay NaN but the computed flag
        /// is still set.
        /// </summary>
        private void CalculateCoordinateQuality()
        {
            var quality = this.Quality;
            if (quality != null)
            {
                quality.ComputeCoordinateQuality(out this.coordinateQuality2D, out this.coordinateQuality1D, out this.coordinateQuality3D);
            }

            this.areCoordinateQualityComputed = true;
        }

        /// <summary>
        /// Fills all three standard deviation fields in one call through out parameters,
        /// overwriting any values assigned through the setters.
        /// </summary>
        private void CalculateStandardDerivations()
        {
            var quality = this.Quality;
            if (quality != null)
            {
                quality.ComputeStandardDeviations(out this.standardDeviationX, out this.standardDeviationY, out this.standardDeviationZ);
            }

            this.areStandardDeviationComputed = true;
        }
    }
}
