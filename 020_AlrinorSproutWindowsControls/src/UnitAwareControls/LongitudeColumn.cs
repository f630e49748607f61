using System;
using Alrinor.Sprout.Configuration.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.Settings;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>
    /// <see cref="GridViewDataColumn"/> for longitude values.
    /// </summary>
    public sealed class LongitudeColumn : UnitAwareBaseColumn
    {
        #region Construction

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the column header. Calls the base class property then appends the geometric symbol
        /// if it is specified in the settings.
        /// </summary>
        /// <value>The column header.</value>
        public override object Header
        {
            // The unit symbol is added each time the header is read, so the stored header stays
            // plain text and a change of unit shows at the next read without rewriting it.
            get { return AppendGeometricSymbolToColumnHeader(base.Header, Unit, IsValueToBeExported); }
            // Only the plain header is stored; the symbol is never written back, so setting and
            // then reading does not add it twice.
            set { base.Header = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the <see cref="UnitAwareLongitudeEditString"/> element for editing.
        /// </summary>
        /// <param name="cell">The associated <see cref="GridViewCell"/>.</param>
        /// <param name="dataItem">The data item of the parent <see cref="GridViewRow"/>.</param>
        /// <returns>A <see cref="UnitAwareLongitudeEditString"/>.</returns>
        public override System.Windows.FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // A new editor is built for every cell that enters edit mode, so no editor state
            // carries over from one row to the next.
            var unitAwareBaseControl = new UnitAwareLongitudeEditString(20);

            // The unit and precision bindings must be in place before the editor is returned, or
            // it would first show the value in its default unit and precision.
            SetValueBinding(unitAwareBaseControl);

            // The grid moves keyboard focus into the edit element, so an editor that cannot take
            // focus would not receive typed input.
            unitAwareBaseControl.Focusable = true;

            return unitAwareBaseControl;
        }

        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Binds the Unit and Precision properties to this column.
        /// </summary>
        /// <param name="unitAwareBaseControl">The unit aware base control.</param>
        protected void SetValueBinding(LatLongInputBaseControl unitAwareBaseControl)
        {
            // Opening an editor makes the whole column editable again, even if IsReadOnly was set
            // to true beforehand.
            IsReadOnly = false;

            // One-way binding: the column owns the unit and the editor only follows it; a unit
            // chosen inside the editor never reaches the column.
            var unitBinding = new System.Windows.Data.Binding
            {
                Source = this,
                Path = new System.Windows.PropertyPath(LongitudeUnitProperty),
                Mode = System.Windows.Data.BindingMode.OneWay
            };
            unitAwareBaseControl.SetBinding(LatLongInputBaseControl.LongitudeUnitProperty, unitBinding);

            // Precision also flows one way only, so a change in the project's precision reaches
            // editors that are already open.
            var precisionBinding = new System.Windows.Data.Binding
            {
                Source = this,
                Path = new System.Windows.PropertyPath(PrecisionProperty),
                Mode = System.Windows.Data.BindingMode.OneWay
            };
            unitAwareBaseControl.SetBinding(LatLongInputBaseControl.PrecisionProperty, precisionBinding);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Gets the value converter.
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Data.IValueConverter GetValueConverter()
        {
            // A new converter is returned on every call; it keeps no state, so instances need not
            // be shared.
            return new LongitudeValueConverter();
        }

        #endregion

        #region Internal converter class

        internal sealed class LongitudeValueConverter : System.Windows.Data.IValueConverter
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
                // The column parameter is never used below; the cast still throws if the parameter
                // is null or a different column type.
                LongitudeColumn column = (LongitudeColumn)parameter;

                // Values pass through unchanged; any unit conversion is left to the edit control
                // and the cell template.
                if (value is double)
                {
                    return (double)value;
                }

                // Null or non-double values become NaN, so an empty cell shows as NaN rather than
                // failing the binding.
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
                // Edited values are also passed back unchanged, so the source always receives the
                // value in the unit the editor produced.
                if (value is double)
                {
                    return (double)value;
                }

                // Anything that is not a double is written back as NaN, which overwrites the
                // source value rather than leaving it unchanged.
                return double.NaN;
            }

            #endregion
        }

        #endregion
    }
}
