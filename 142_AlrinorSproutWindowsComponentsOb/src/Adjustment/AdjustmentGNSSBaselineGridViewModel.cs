/*
 * Adds target point and station columns to a GNSS baseline grid row used in adjustment. The
 * constructor hands the context and baseline to the base class, then calls UpdateValues once to
 * fill these columns. All the setters are private, so the values come only from that fill. Every
 * column is cleared before anything is filled. A null measurement, or a missing point on either
 * end, leaves its columns blank.
 */
#region Imports

using Alrinor.Sprout.Dom.Features;
using System;
using System.Diagnostics.CodeAnalysis;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

#endregion

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    [SuppressMessage("ReSharper", "SwitchStatementMissingSomeCases")]
    internal sealed class AdjustmentGNSSBaselineGridViewModel : GNSSBaselineGridViewModel
    {
        #region Fields

        /// <summary>
        /// Lazy translation of the target technical point's role, exposed through
        /// TargetPointTooltip.
        /// </summary>
        private FastLazy<string> targetPointTooltip;
        private string stationImageKey;
        private string stationName;
        /// <summary>
        /// Sort key built by CreateSorting from the station name, or String.Empty when there is no
        /// station.
        /// </summary>
        private IComparable stationSorting;
        private string stationTooltip;
        private string targetPointImageKey;
        private string targetPointName;
        private IComparable targetPointSorting;

        #endregion

        #region Constructors and Destructor

        public AdjustmentGNSSBaselineGridViewModel(DomainItemViewModelContext context, IGNSSBaseline gnssBaseline)
            : base(context, gnssBaseline)
        {
            // The baseline is passed on as an IMeasurement. It is read only after the base
            // constructor has run.
            UpdateValues(gnssBaseline);
        }

        #endregion

        #region Properties

        public string StationImageKey
        {
            get => this.stationImageKey;
            private set => this.stationImageKey = value;
        }

        public string StationName
        {
            get => this.stationName;
            private set => this.stationName = value;
        }

        public IComparable StationSorting
        {
            get => this.stationSorting;
            private set => this.stationSorting = value;
        }

        public string StationTooltip
        {
            get => this.stationTooltip;
            private set => this.stationTooltip = value;
        }

        public string TargetPointImageKey
        {
            get => this.targetPointImageKey;
            private set => this.targetPointImageKey = value;
        }

        public string TargetPointName
        {
            get => this.targetPointName;
            private set => this.targetPointName = value;
        }

        public IComparable TargetPointSorting
        {
            get => this.targetPointSorting;
            private set => this.targetPointSorting = value;
        }

        /// <summary>
        /// Reads the lazy tooltip. Before a target is found, this is FastLazy.Empty.
        /// </summary>
        public string TargetPointTooltip => this.targetPointTooltip.Value;

        #endregion

        #region Methods

        /// <summary>
        /// Clears all eight columns, then fills the target group and the station group in two
        /// separate blocks. A missing target therefore does not stop the station from being filled,
        /// and the reverse also holds.
        /// </summary>
        private void UpdateValues(IMeasurement measurement)
        {
            TargetPointName = String.Empty;
            TargetPointSorting = String.Empty;
            TargetPointImageKey = String.Empty;
            this.targetPointTooltip = FastLazy.Empty;

            StationName = String.Empty;
            StationSorting = String.Empty;
            StationImageKey = String.Empty;
            StationTooltip = String.Empty;

            // With no measurement, every column keeps the empty values set above.
            if (measurement == null)
            {
                return;
            }

            {
                ITechnicalPoint technicalPoint = measurement.TargetTechnicalPoint();

                // The target is shown only when the technical point and its abstract point both
                // exist. The name comes from TargetPointId rather than from the technical point
                // itself.
                if (technicalPoint?.AbstractPoint != null)
                {
                    var targetPointId = measurement.TargetPointId();
                    TargetPointName = targetPointId;
                    TargetPointSorting = CreateSorting(TargetPointName);

                    EntityRepresentation representation = measurement.Representation();
                    TargetPointImageKey = representation.ImageKey;

                    // The target tooltip shows the translated point role. The station tooltip
                    // shows the representation label instead.
                    this.targetPointTooltip = EnumTranslationProvider.GetLazyTranslation(technicalPoint.PointRole);
                }
            }

            {
                // The station is taken from the measurement's Source only when that source is an
                // IGNSSInstrumentSetup. Any other source leaves the station columns empty.
                var setup = measurement.Source as IGNSSInstrumentSetup;
                if (setup?.TechnicalPoint?.AbstractPoint != null)
                {
                    var stationId = setup.PointId();
                    StationName = stationId;
                    StationSorting = CreateSorting(StationName);

                    EntityRepresentation representation = setup.Representation();
                    StationImageKey = representation.ImageKey;
                    StationTooltip = representation.Label;
                }
            }
        }

        #endregion
    }
}
