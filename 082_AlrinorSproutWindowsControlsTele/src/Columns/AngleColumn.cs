/*
 * Provides a grid column for angle values stored as doubles. Cells are shown, and filter text is
 * parsed, through a nested converter, while editing uses an AngleTextBox set up from the column's
 * UnitConverterParameter. The converter reads IsNormalized and ShowAbbreviation through delegates,
 * so each conversion sees their current values, not the values at creation. Unit and precision
 * come from the converter parameter, with decimal degrees and four decimals when it is missing.
 * CanRefresh limits refreshes to changes in the angular settings.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using global::Telerik.Windows.Controls.GridView;
    using global::Telerik.Windows.Data;

    public sealed class AngleColumn : UnitAwareBaseColumn
    {
        /// <summary>
        /// Backs ShowAbbreviation and defaults to false, so converted text carries no unit suffix
        /// unless this is set.
        /// </summary>
        public static readonly DependencyProperty ShowAbbreviationProperty = DependencyProperty.Register("ShowAbbreviation", typeof(bool), typeof(AngleColumn), new PropertyMetadata(false));

        /// <summary>
        /// A plain CLR property, not a dependency property. The converter reads it on every Convert
        /// call and picks ToAngleString when it is true and ToRawAngleString when it is false.
        /// </summary>
        public bool IsNormalized { get; set; }

        public bool ShowAbbreviation
        {
            get { return (bool)GetValue(ShowAbbreviationProperty); }
            set { SetValue(ShowAbbreviationProperty, value); }
        }

        /// <summary>
        /// Reads UnitConverterParameter without a null check, so the parameter must be set before a
        /// cell enters edit mode.
        /// </summary>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var editor = new AngleTextBox
            {
                Unit = this.UnitConverterParameter.AngularUnit,
                Precision = this.UnitConverterParameter.AngularUnitPrecision,
                ShowAbbreviation = this.ShowUnitInCellEdit
            };

            this.SetValueBinding(editor);

            return editor.WrapWithGrid();
        }

        /// <summary>
        /// True when either parameter is missing, or when the angular unit or its precision
        /// differs. A new parameter that changes only the area unit, for example, returns false and
        /// leaves this column untouched.
        /// </summary>
        protected override bool CanRefresh(UnitConverterParameter newUnitConverterParameter)
        {
            return this.UnitConverterParameter == null
                   || newUnitConverterParameter == null
                   || newUnitConverterParameter.AngularUnit != this.UnitConverterParameter.AngularUnit
                   || newUnitConverterParameter.AngularUnitPrecision != this.UnitConverterParameter.AngularUnitPrecision;
        }

        protected override string GetAbbreviation()
        {
            return this.UnitConverterParameter == null
                ? string.Empty
                : " [" + Abbreviation.Get(this.UnitConverterParameter.AngularUnit) + "]";
        }

        protected override IValueConverter GetValueConverter()
        {
            // Builds a new converter on each call; the lambdas capture this column, so later
            // property changes reach converters that already exist.
            return new AngleValueConverter(() => this.IsNormalized, () => this.ShowAbbreviation);
        }

        private sealed class AngleValueConverter : IValueConverter
        {
            /// <summary>
            /// ConvertBack tries these in this order and stops at the first that parses, so input
            /// readable by several kinds takes the earliest one.
            /// </summary>
            private static readonly DMSKind[] SupportedDmsKinds =
            {
                DMSKind.DegreesMinutesSeconds,
                DMSKind.DegreesMinutes,
                DMSKind.Degrees,
                DMSKind.DecimalDegreesMinutesSeconds
            };

            private readonly Func<bool> isNormalized;
            private readonly Func<bool> showAbbreviation;

            public AngleValueConverter(Func<bool> isNormalized, Func<bool> showAbbreviation)
            {
                this.isNormalized = isNormalized;
                this.showAbbreviation = showAbbreviation;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Null and any non-double value show the configured NaN text, as NaN itself does
                // below.
                if (!(value is double angle))
                {
                    return Settings.Instance.NaNText;
                }

                var angleParameter = (UnitConverterParameter)parameter;

                if (double.IsNaN(angle))
                {
                    return Settings.Instance.NaNText;
                }

                if (!this.isNormalized())
                {
                    return angle.ToRawAngleString(
                        angleParameter?.AngularUnit ?? AngularUnit.DecimalDegrees,
                        angleParameter?.AngularUnitPrecision ?? 4,
                        this.showAbbreviation());
                }

                return angle.ToAngleString(
                    angleParameter?.AngularUnit ?? AngularUnit.DecimalDegrees,
                    angleParameter?.AngularUnitPrecision ?? 4,
                    this.showAbbreviation());
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var valueString = value as string;
                if (string.IsNullOrEmpty(valueString))
                {
                    return OperatorValueFilterDescriptorBase.UnsetValue;
                }

                var angleParameter = (UnitConverterParameter)parameter;

                double angle;
                // A plain number in the given culture is taken to be in the display unit and
                // converted with ToRawAngle. NumberStyles.Number allows a sign, thousands
                // separators and a decimal point, but no exponent.
                if (double.TryParse(valueString, NumberStyles.Number, culture, out angle))
                {
                    return angle.ToRawAngle(angleParameter?.AngularUnit ?? AngularUnit.DecimalDegrees);
                }

                // Text that is not a plain number is tried against each DMS kind. Unlike the
                // plain-number path, the parsed value is returned without ToRawAngle.
                foreach (DMSKind dmsKind in SupportedDmsKinds)
                {
                    if (RawAngle.TryParse(valueString, dmsKind, out angle))
                    {
                        break;
                    }
                }

                // The result is accepted only when it is not NaN; otherwise Telerik's unset filter
                // value is returned.
                if (!double.IsNaN(angle))
                {
                    return angle;
                }

                return OperatorValueFilterDescriptorBase.UnsetValue;
            }
        }
    }
}
