/*
 * Shows distances in a grid column as chainage (station) labels, formatted by the infrastructure
 * settings of the column's group. The constructor subscribes to the settings relay and keeps its
 * own InfrastructureParameter, which it hands to the converter as its parameter. When the relay
 * reports new settings for a shared group, the update is deferred to the UI thread and copied into
 * that same instance. The column is then refreshed only if a formatting field changed and the grid
 * has rows. Display is one-way: ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Caliburn.Micro;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class ChainageColumn : DistanceColumn, IWeakEventListener<InfrastructureParameterChangedEventArgs>
    {
        /// <summary>
        /// Readonly, so new settings reach the converter through CopyFrom on this one instance,
        /// which GetValueConverterParameter hands out.
        /// </summary>
        private readonly InfrastructureParameter infrastructureParameter;
        /// <summary>
        /// One per column rather than static, because ShowNaNDash changes its text for this column
        /// only.
        /// </summary>
        private readonly ChainageValueConverter converter = new ChainageValueConverter();

        public ChainageColumn()
        {
            // At design time nothing is subscribed, the parameter stays null and filtering is left
            // as the base sets it; the converter's defaults cover a null parameter.
            if (Execute.InDesignMode)
                return;

            InfrastructureSettingsRelay.Instance.Subscribe(this);

            var parameter = InfrastructureSettingsRelay.Instance.GetParameter(GroupId);
            // Builds its own instance from the relay's value, or a default one when the group has
            // none.
            infrastructureParameter = parameter == null ? new InfrastructureParameter() : new InfrastructureParameter(parameter);
            IsFilterable = false;
            ShowDistinctFilters = false;
            ShowFieldFilters = false;
            ShowFilterButton = false;
        }

        public bool ShowNaNDash
        {
            // True only while the converter text equals the NaN text; setting false makes NaN and
            // non-double cells blank.
            get { return converter.NotNormalDoubleText == Settings.Instance.NaNText; }
            set { converter.NotNormalDoubleText = value ? Settings.Instance.NaNText : string.Empty; }
        }

        void IWeakEventListener<InfrastructureParameterChangedEventArgs>.Listen(object sender, InfrastructureParameterChangedEventArgs message)
        {
            if (SharedParameter.HasSharedGroup(infrastructureParameter, message.NewValue) && !InfrastructureParameter.Equals(infrastructureParameter, message.NewValue))
                Execute.DeferOnUIThread(() => this.Refresh(message.NewValue));
        }

        protected override IValueConverter GetValueConverter()
        {
            return converter;
        }

        protected override object GetValueConverterParameter()
        {
            return infrastructureParameter;
        }

        private bool CanRefresh(InfrastructureParameter newInfrastructureParameter)
        {
            return infrastructureParameter == null ||
                newInfrastructureParameter == null ||
                newInfrastructureParameter.StationLabel != infrastructureParameter.StationLabel ||
                newInfrastructureParameter.LinearUnit != infrastructureParameter.LinearUnit ||
                newInfrastructureParameter.StationLabelPrecision != infrastructureParameter.StationLabelPrecision ||
                newInfrastructureParameter.StationLabelCharacter != infrastructureParameter.StationLabelCharacter ||
                newInfrastructureParameter.StationLabelFormatKind != infrastructureParameter.StationLabelFormatKind;
        }

        private void Refresh(InfrastructureParameter newInfrastructureParameter)
        {
            if (InfrastructureParameter.Equals(infrastructureParameter, newInfrastructureParameter))
                return;

            // Must be worked out before CopyFrom, because CanRefresh compares the new values with
            // the current ones, and after the copy they would be equal.
            var canRefresh = DataControl != null && DataControl.HasItems && CanRefresh(newInfrastructureParameter);
            infrastructureParameter.CopyFrom(newInfrastructureParameter);
            if (canRefresh)
                this.Refresh();
        }

        private sealed class ChainageValueConverter : IValueConverter
        {
            public string NotNormalDoubleText { get; set; } = Settings.Instance.NaNText;

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (!(value is double doubleValue))
                    return NotNormalDoubleText;

                var infrastructureParameter = (InfrastructureParameter)parameter;
                // When no parameter is passed, the defaults are Kilo format, "+" separator,
                // precision 2 and meters.
                return double.IsNaN(doubleValue) ? NotNormalDoubleText : doubleValue.ToStationLabelString(
                    infrastructureParameter?.StationLabelFormatKind ?? StationLabelFormatKind.Kilo,
                    infrastructureParameter?.StationLabelCharacter ?? "+",
                    infrastructureParameter?.StationLabelPrecision ?? 2,
                    infrastructureParameter?.LinearUnit ?? LinearUnit.Meter);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
