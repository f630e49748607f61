using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.TimeZoneAwareControls
{
    /// <summary>
    /// Base for date and time controls that expose a DateTime Value and a read-only switch as
    /// dependency properties so that they can be data bound. Derived classes supply the template
    /// and any time zone handling.
    /// </summary>
    public abstract class TimeZoneAwareBaseControl : Control
    {
        /// <summary>
        /// Identifies the <see cref="IsReadOnly"/> dependency property, so it can be set as
        /// source for bindings.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
                DependencyProperty.Register(
                    "IsReadOnly",
                    typeof(bool),
                    typeof(TimeZoneAwareBaseControl),
                    new PropertyMetadata(false));


        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property, so it can be set as
        /// source for bindings.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
                DependencyProperty.Register(
                    "Value",
                    typeof(DateTime),
                    typeof(TimeZoneAwareBaseControl),
                    new PropertyMetadata(DateTime.MinValue));


        /// <summary>
        /// Gets or sets a value indicating whether the user is allowed to make editings in the
        /// the control.
        /// </summary>
        public bool IsReadOnly
        {
            // A setting made through a binding or a style reaches the control through the
            // dependency property, not through this wrapper.
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }


        /// <summary>
        /// Gets or sets the timestamp value displayed in the control.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Reviewed. Suppression is OK here.")]
        public DateTime Value
        {
            // DateTime.MinValue is the default and stands for a value that has not been set, since
            // the type cannot be null.
            get { return (DateTime)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }



        /// <summary>
        /// Initializes a new instance of the <see cref="TimeZoneAwareBaseControl"/> class.
        /// </summary>
        protected TimeZoneAwareBaseControl()
        {
        }
    }
}
