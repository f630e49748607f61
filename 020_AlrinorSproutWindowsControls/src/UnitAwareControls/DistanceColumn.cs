using System;
using Alrinor.Sprout.Configuration.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Settings;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>
    /// <see cref="GridViewDataColumn"/> for distance values.
    /// </summary>
    public sealed class DistanceColumn : UnitAwareBaseColumn
    {
        #region Construction
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the column header. Calls the base class property then appends the unit symbol
        /// if it is specified in the settings.
        /// </summary>
        /// <value>The column header.</value>
        public override object Header
        {
            // The unit symbol is added each time the header is read, so the stored header stays
            // plain text and follows the current unit.
            get { return AppendGeometricSymbolToColumnHeader(base.Header, Unit, IsValueToBeExported); }
            // Only the plain header is stored, so setting and then reading does not add the symbol
            // twice.
            set { base.Header = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the <see cref="UnitAwareDoubleEditString"/> element for editing.
        /// </summary>
        /// <param name="cell">The associated <see cref="GridViewCell"/>.</param>
        /// <param name="dataItem">The data item of the parent <see cref="GridViewRow"/>.</param>
        /// <returns>A <see cref="UnitAwareDoubleEditString"/>.</returns>
        public override System.Windows.FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // A new editor is built for every cell that enters edit mode, so no editor state
            // carries over from one row to the next.
            var unitAwareBaseControl = new UnitAwareDoubleEditString(5);

            // The editor's tooltip follows the column's tooltip; with TwoWay, a tooltip set on the
            // editor is also written back to the column.
            var toolTipBinding = new System.Windows.Data.Binding
            {
                Source = this,
                Path = new System.Windows.PropertyPath(ToolTipProperty),
                Mode = System.Windows.Data.BindingMode.TwoWay
            };

            unitAwareBaseControl.SetBinding(System.Windows.FrameworkElement.ToolTipProperty, toolTipBinding);

            // One-way binding: the column owns the distance unit and the editor only follows it.
            var unitBinding = new System.Windows.Data.Binding
            {
                Source = this,
                Path = new System.Windows.PropertyPath(UnitProperty),
                Mode = System.Windows.Data.BindingMode.OneWay
            };

            unitAwareBaseControl.SetBinding(UnitAwareBaseControl.UnitProperty, unitBinding);

            // Precision flows one way only, so a change in the project's precision reaches editors
            // that are already open.
            var precisionBinding = new System.Windows.Data.Binding
            {
                Source = this,
                Path = new System.Windows.PropertyPath(PrecisionProperty),
                Mode = System.Windows.Data.BindingMode.OneWay
            };

            unitAwareBaseControl.SetBinding(UnitAwareBaseControl.PrecisionProperty, precisionBinding);

            // The grid moves keyboard focus into the edit element, so an editor that cannot take
            // focus would not receive typed input.
            unitAwareBaseControl.Focusable = true;

            return unitAwareBaseControl;
        }

        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Gets the value converter.
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Data.IValueConverter GetValueConverter()
        {
            // A new converter is returned on every call; it keeps no state, so instances need not
            // be shared.
            return new DistanceValueConverter();
        }

        #endregion

        #region Internal converter class

        internal sealed class DistanceValueConverter : System.Windows.Data.IValueConverter
        {
            #region Public Methods

            /// <summary>
            /// Converts a value.
            /// </summary>
            /// <param name="value">The value produced by the binding source.</param>
            /// <param name="targetType">The type of the binding target property.</param>
            /// <param name="parameter">The converter parameter to use.</param>
            /// <param name="culture">The culture to use in the converter.</param>
            /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // This cast throws unless the parameter is a DistanceColumn or null.
                DistanceColumn column = (DistanceColumn)parameter;

                // Values pass through unchanged; any unit conversion is left to the edit control.
                if (value is double)
                {
                    return (double)value;
                }

                // Null or non-double values become NaN rather than failing the binding.
                return double.NaN;
            }

            /// <summary>
            /// Converts a value.
            /// </summary>
            /// <param name="value">The value that is produced by the binding target.</param>
            /// <param name="targetType">The type to convert to.</param>
            /// <param name="parameter">The converter parameter to use.</param>
            /// <param name="culture">The culture to use in the converter.</param>
            /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Edited values are passed back unchanged, so the source receives the value in the
                // unit the editor produced.
                if (value is double)
                {
                    return (double)value;
                }

                // Anything that is not a double is written back as NaN, overwriting the source
                // value.
                return double.NaN;
            }

            #endregion
        }

        #endregion
    }
}
