using System.Windows;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>Label control for displaying angles.</summary>
    /// <example>Base label control for <see cref="AngleLabel"/>.</example>
    public abstract class AngleLabelBase: UnitAwareBaseLabel
    {
        /// <summary>Identifies the <see cref="Unit"/> dependency property.</summary>
        public static readonly DependencyProperty UnitProperty = DependencyProperty.Register(
            nameof(Unit), typeof(AngularUnit), typeof(AngleLabelBase), new PropertyMetadata( AngularUnit.DecimalDMS,
                OnUnitPropertyChangedCallback));

        /// <summary>
        /// Sets a default style key for the abstract base. Derived classes override it with their
        /// own key.
        /// </summary>
        static AngleLabelBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AngleLabelBase),
                new FrameworkPropertyMetadata(typeof(AngleLabelBase)));
        }

        /// <summary>Angular unit to use.</summary>
        public AngularUnit Unit
        {
            get
            {
                return (AngularUnit)GetValue(UnitProperty);
            }
            set
            {
                SetValue(UnitProperty, value);
            }
        }

        /// <inheritdoc />
        protected override void ValuePropertyChanged()
        {
            SetValueInUnit();
        }

        /// <summary>
        /// Re-renders on a unit change. The "as" cast ignores objects that are not derived from
        /// this class.
        /// </summary>
        private static void OnUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var angleLabel = d as AngleLabelBase;
            angleLabel?.ValuePropertyChanged();
        }

        /// <summary>
        /// This is private, so derived labels with their own SetValueInUnit do not replace it here.
        /// A unit change goes through the virtual ValuePropertyChanged so derived rendering applies.
        /// </summary>
        private void SetValueInUnit()
        {
            var value = Value;
            // A null or NaN value shows the shared NaN text.
            if (!value.HasValue || double.IsNaN(value.Value))
            {
                TryUpdateText(Settings.Instance.NaNText);
                return;
            }

            TryUpdateText(value.Value.ToAngleString(Unit, Precision));
        }
    }
}
