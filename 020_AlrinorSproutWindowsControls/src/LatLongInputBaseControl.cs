using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls
{
    /// <summary>
    /// The base class of the latitude and longitude input controls
    /// </summary>
    public class LatLongInputBaseControl : Control
    {
        /// <summary>
        /// The IsReadOnly dependency property
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty
            = DependencyProperty.Register(
                nameof(IsReadOnly),
                typeof(bool),
                typeof(LatLongInputBaseControl),
                new PropertyMetadata(false, (d, e) =>
                {
                    if (d is LatLongInputBaseControl c)
                    {
                        c.OnReadOnlyChanged((bool) e.NewValue);
                    }
                }));

        /// <summary>
        /// The Precision dependency property
        /// </summary>
        public static readonly DependencyProperty PrecisionProperty
            = DependencyProperty.Register(
                nameof(Precision),
                typeof(int),
                typeof(LatLongInputBaseControl),
                new PropertyMetadata(0));

        /// <summary>
        /// The unit dependency property
        /// </summary>
        public static readonly DependencyProperty UnitProperty
            = DependencyProperty.Register(
                nameof(Unit),
                typeof(AngularUnit),
                typeof(LatLongInputBaseControl),
                new PropertyMetadata(AngularUnit.Radians));

        /// <summary>
        /// The value dependency property
        /// </summary>
        public static readonly DependencyProperty ValueProperty
            = DependencyProperty.Register(
                nameof(Value),
                typeof(double),
                typeof(LatLongInputBaseControl),
                new FrameworkPropertyMetadata(0d, (d, e) =>
                {
                    if (d is LatLongInputBaseControl c)
                    {
                        var v = (double) e.NewValue;
                        // The tolerance of 1e-7 stops a round trip from the inner control writing
                        // back a value that differs only by rounding, which would otherwise loop
                        // between the two.
                        if (c.angularValueControl != null && System.Math.Abs(v - c.angularValueControl.Value) > 0.0000001)
                        {
                            c.angularValueControl.Value = v;
                        }
                    }
                })
                {
                    // Binding to Value defaults to two-way, so edits made in the inner control
                    // reach the bound source without setting a binding mode.
                    BindsTwoWayByDefault = true
                });

        /// <summary>
        /// Null until a template with PART_AngularValueControl is applied; every use checks for
        /// null.
        /// </summary>
        private HemisphereInputControl angularValueControl;

        /// <summary>
        /// Initializes the <see cref="LatLongInputBaseControl" /> class.
        /// </summary>
        static LatLongInputBaseControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(LatLongInputBaseControl),
                new FrameworkPropertyMetadata(typeof(LatLongInputBaseControl)));
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            get => (bool) GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// Gets or sets the precision which is used in the numeric input field
        /// </summary>
        /// <value>
        /// The precision.
        /// </value>
        public int Precision
        {
            get => (int) GetValue(PrecisionProperty);
            set => SetValue(PrecisionProperty, value);
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public AngularUnit Unit
        {
            get => (AngularUnit) GetValue(UnitProperty);
            set => SetValue(UnitProperty, value);
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public double Value
        {
            get => (double) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            // The template part must be a HemisphereInputControl; any other type counts as absent.
            angularValueControl = GetTemplateChild("PART_AngularValueControl") as HemisphereInputControl;

            if (angularValueControl != null)
            {
                // Pushes the current value first, so the inner control shows any value set before
                // the template was applied.
                angularValueControl.Value = Value;
                angularValueControl.ValueCalculated += OnAngularValueCalculated;
                // Deferred to Loaded priority so the read-only state is applied after the inner
                // control has finished its own setup.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() => OnReadOnlyChanged(IsReadOnly)));
            }
            else
            {
                // With no template part yet, waits for the next change of Value and then retries
                // applying the template.
                DependencyPropertyDescriptor.FromProperty(ValueProperty, typeof(LatLongInputBaseControl))
                    .AddValueChanged(this, OnValueChangedBeforeTemplateApplied);
            }
        }

        /// <summary>
        /// Called when [read only changed] [the specified new value].
        /// </summary>
        /// <param name="newValue">if set to <c>true</c> [new value].</param>
        protected virtual void OnReadOnlyChanged(bool newValue)
        {
            if (angularValueControl != null)
            {
                // Reads the property rather than the argument; both hold the same value when
                // called from the property change callback.
                angularValueControl.IsReadOnly = IsReadOnly;
            }
        }

        private void OnAngularValueCalculated(object sender, EventArgs e)
        {
            // Copies the calculated value back so a two-way binding on Value receives the edit.
            Value = angularValueControl.Value;
        }

        private void OnValueChangedBeforeTemplateApplied(object sender, EventArgs e)
        {
            // Unsubscribes before retrying so each change of Value leads to at most one retry; a
            // failed retry subscribes again.
            DependencyPropertyDescriptor.FromProperty(ValueProperty, typeof(LatLongInputBaseControl))
                .RemoveValueChanged(this, OnValueChangedBeforeTemplateApplied);
            OnApplyTemplate();
        }
    }
}
