using JetBrains.Annotations;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>
    /// Displays a value in the selected linear unit
    /// </summary>
    public class RelationalDistanceLabel : UnitAwareBaseLabel
    {
        /// <summary>
        /// Unit property identifier
        /// </summary>
        public static readonly System.Windows.DependencyProperty UnitProperty =
            System.Windows.DependencyProperty.Register(Name<RelationalDistanceLabel>.Property(c => c.Unit),
                                                       typeof (LinearUnit), typeof (RelationalDistanceLabel),
                                                       new System.Windows.PropertyMetadata(LinearUnit.Meter,
                                                                                            OnUnitPropertyChangedCallback));

        /// <summary>
        /// Initializes the <see cref="RelationalDistanceLabel" /> type.
        /// </summary>
        static RelationalDistanceLabel()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RelationalDistanceLabel), new System.Windows.FrameworkPropertyMetadata(typeof(RelationalDistanceLabel)));
        }

        /// <summary>
        /// Gets or sets the unit of the label
        /// </summary>
        [UsedImplicitly]
        public LinearUnit Unit
        {
            get { return (LinearUnit) this.GetValue(UnitProperty); }
            set { this.SetValue(UnitProperty, value); }
        }

        /// <see cref="UnitAwareBaseLabel.PrecisionPropertyChanged" />
        protected override void PrecisionPropertyChanged()
        {
            // The text is reformatted when the precision changes, because the precision is applied
            // while formatting.
            this.SetValueInUnit();
        }

        /// <see cref="UnitAwareBaseLabel.SetValueInUnit" />
        protected override void SetValueInUnit()
        {
            double? value = this.Value;
            // A missing or NaN value shows the configured NaN text instead of a number.
            if(value == null || double.IsNaN(value.Value))
            {
                this.TryUpdateText(Settings.Instance.NaNText);
                return;
            }

            this.TryUpdateText(value.Value.ToRelationalDistanceString(Unit, Precision, ShowAbbreviation));
        }

        /// <see cref="UnitAwareBaseLabel.ValuePropertyChanged"/>
        protected override void ValuePropertyChanged()
        {
            this.SetValueInUnit();
        }

        /// <summary>
        /// Will be called, when the unit property is changed
        /// </summary>
        /// <param name="d">DependencyObject host for this handler</param>
        /// <param name="e">Information about the changed property</param>
        private static void OnUnitPropertyChangedCallback(System.Windows.DependencyObject d,
                                                          System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var obj = d as RelationalDistanceLabel;

            // DependencyProperties can be queried after deinitialization the WPF components
            // There are not available instances
            if(obj != null) obj.SetValueInUnit();
        }
    }
}
