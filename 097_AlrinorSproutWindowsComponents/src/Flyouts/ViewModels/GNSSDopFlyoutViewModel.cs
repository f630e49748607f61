using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// Defines the view model for the  <see cref="IGNSSDOP"/> info flyout view.
    /// </summary>
    public sealed class GNSSDopFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        private readonly HashSet<DOPKind> availableDOPKinds;

        private readonly IGNSSDOP gnssDop;

        private readonly IGNSSDOP maxGNSSDOP;

        private readonly IGNSSDOP minGNSSDOP;

        private string gdop;

        private string hdop;

        private bool isGdopVisible;

        private bool isHdopVisible;

        private bool isPdopVisible;

        private bool isTdopVisible;

        private bool isVdopVisible;

        private string pdop;

        private string tdop;

        private string vdop;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSDopFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="gnssDop">The GNSSDOP to be displayed.</param>
        /// <param name="minGNSSDOP">The minimum GNSSDOP to be displayed</param>
        /// <param name="maxGNSSDOP">The maximum GNSSDOP to be displayed</param>
        /// <param name="availableDOPKinds">The available DOP kinds.</param>
        public GNSSDopFlyoutViewModel(IGNSSDOP gnssDop, IGNSSDOP minGNSSDOP, IGNSSDOP maxGNSSDOP, HashSet<DOPKind> availableDOPKinds)
        {
            // Min and max are only used when gnssDop is not an IGNSSDOP. Callers pass either a
            // single value or a range.
            this.gnssDop = gnssDop;
            this.minGNSSDOP = minGNSSDOP;
            this.maxGNSSDOP = maxGNSSDOP;
            this.availableDOPKinds = availableDOPKinds;
        }

        /// <summary>
        /// Gets the geometric dilution of precision.
        /// </summary>
        public string Gdop
        {
            // The value is either one figure with one decimal, a min-dash-max range, or the dash
            // resource, as produced by GetDOPInfo.
            get => this.gdop;

            private set => this.gdop = value;
        }

        /// <summary>
        /// Gets the horizontal dilution of precision.
        /// </summary>
        public string Hdop
        {
            get => this.hdop;

            private set => this.hdop = value;
        }

        /// <summary>
        /// Gets a value indicating whether gdop is visible.
        /// </summary>
        public bool IsGdopVisible
        {
            get => this.isGdopVisible;

            private set => this.isGdopVisible = value;
        }

        /// <summary>
        /// Gets a value indicating whether hdop is visible.
        /// </summary>
        public bool IsHdopVisible
        {
            get => this.isHdopVisible;

            private set => this.isHdopVisible = value;
        }

        /// <summary>
        /// Gets a value indicating whether pdop is visible.
        /// </summary>
        public bool IsPdopVisible
        {
            get => this.isPdopVisible;

            private set => this.isPdopVisible = value;
        }

        /// <summary>
        /// Gets a value indicating whether tdop is visible.
        /// </summary>
        public bool IsTdopVisible
        {
            get => this.isTdopVisible;

            private set => this.isTdopVisible = value;
        }

        /// <summary>
        /// Gets a value indicating whether vdop is visible.
        /// </summary>
        public bool IsVdopVisible
        {
            get => this.isVdopVisible;

            private set => this.isVdopVisible = value;
        }

        /// <summary>
        /// Gets the position dilution of precision.
        /// </summary>
        public string Pdop
        {
            get => this.pdop;

            private set => this.pdop = value;
        }

        /// <summary>
        /// Gets the time dilution of precision.
        /// </summary>
        public string Tdop
        {
            get => this.tdop;

            private set => this.tdop = value;
        }

        /// <summary>
        /// Gets the vertical dilution of precision.
        /// </summary>
        public string Vdop
        {
            get => this.vdop;

            private set => this.vdop = value;
        }

        /// <inheritdoc />
        void IInfoFlyoutViewModel.OnClose()
        {
        }

        /// <inheritdoc />
        protected override void OnActivate()
        {
            base.OnActivate();
            // The busy ticket covers only the synchronous Initialize call and is disposed even if
            // it throws.
            using (BusyTicket ticket = BusyManager.Instance.GetTicket(this.GetType(), Properties.Resources.EnteringTheGnssOverviewModeLabel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// A single value takes precedence: when gnssDOP is an IGNSSDOP, the min and max are never
        /// consulted, and a NaN value shows as a dash rather than falling back to the range.
        /// </summary>
        private static string GetDOPInfo(object gnssDOP, object minGNSSDOP, object maxGNSSDOP, DOPKind dopKind)
        {
            if (gnssDOP is IGNSSDOP localGNSSDOP)
            {
                double value = localGNSSDOP.Value(dopKind);
                if (!double.IsNaN(value))
                {
                    return FastConvert.ToString(value, 1);
                }

                return Properties.Resources.Dash;
            }

            // Both bounds must be IGNSSDOP. If either is missing, the result is the dash even when
            // the other bound holds a value.
            if (minGNSSDOP is IGNSSDOP localMinGNSSDOP && maxGNSSDOP is IGNSSDOP localMaxGNSSDOP)
            {
                double min = localMinGNSSDOP.Value(dopKind);
                double max = localMaxGNSSDOP.Value(dopKind);
                // The range is shown only when min and max differ at one decimal place, e.g. 1.24
                // and 1.31 give "1.2" + dash + "1.3". Equal values collapse to one figure. Both
                // being NaN counts as equal and falls through to the dash.
                if (!MathPrecision.AlmostEqualInDecimalPlacesNaNAware(min, max, 1))
                {
                    return FastConvert.ToString(min, 1) + Properties.Resources.Dash + FastConvert.ToString(max, 1);
                }

                // Reaching here means min and max agree at one decimal, so min alone stands for
                // both. A NaN min means no usable figure, so the dash is used.
                if (!double.IsNaN(min))
                {
                    return FastConvert.ToString(min, 1);
                }
            }

            return Properties.Resources.Dash;
        }

        private void Initialize()
        {
            this.Gdop = GetDOPInfo(this.gnssDop, this.minGNSSDOP, this.maxGNSSDOP, DOPKind.GDOP);
            this.Pdop = GetDOPInfo(this.gnssDop, this.minGNSSDOP, this.maxGNSSDOP, DOPKind.PDOP);
            this.Hdop = GetDOPInfo(this.gnssDop, this.minGNSSDOP, this.maxGNSSDOP, DOPKind.HDOP);
            this.Vdop = GetDOPInfo(this.gnssDop, this.minGNSSDOP, this.maxGNSSDOP, DOPKind.VDOP);
            this.Tdop = GetDOPInfo(this.gnssDop, this.minGNSSDOP, this.maxGNSSDOP, DOPKind.TDOP);

            // A null set means no restriction and every row is shown. An empty set hides every
            // row. The text values are computed regardless of visibility.
            this.IsGdopVisible = this.availableDOPKinds == null || this.availableDOPKinds.Contains(DOPKind.GDOP);
            this.IsPdopVisible = this.availableDOPKinds == null || this.availableDOPKinds.Contains(DOPKind.PDOP);
            this.IsHdopVisible = this.availableDOPKinds == null || this.availableDOPKinds.Contains(DOPKind.HDOP);
            this.IsVdopVisible = this.availableDOPKinds == null || this.availableDOPKinds.Contains(DOPKind.VDOP);
            this.IsTdopVisible = this.availableDOPKinds == null || this.availableDOPKinds.Contains(DOPKind.TDOP);

            // The setters raise no change notifications, so this single Refresh is what makes the
            // bindings pick up all ten values. It must stay after every assignment above.
            this.Refresh();
        }
    }
}
