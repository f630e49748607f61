namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Interactivity;
    using global::Telerik.Windows.Controls;

    /// <summary>
    /// Provides a way to synchronize properties of RadPane with ViewModel properties.
    /// Source property will be updated with RadPane properties.
    /// </summary>
    public class RadPaneOneWayToSourceSynchronizationBehavior : Behavior<RadPane>
    {
        #region Fields

        /// <summary>
        /// The IsFloating dependency property.
        /// </summary>
        public static readonly DependencyProperty IsFloatingProperty =
            DependencyProperty.Register("IsFloating", typeof(bool), typeof(RadPaneOneWayToSourceSynchronizationBehavior), new FrameworkPropertyMetadata(false) { BindsTwoWayByDefault = true });

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the RadPane has been set to float.
        /// </summary>
        public bool IsFloating
        {
            get
            {
                return (bool)this.GetValue(IsFloatingProperty);
            }

            set
            {
                this.SetValue(IsFloatingProperty, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// Override this to hook up functionality to the AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            // IsFloating on RadPane has no change event, so the property descriptor is used; the
            // handler must be removed on detach or it keeps the pane and behavior referenced.
            DependencyPropertyDescriptor.FromProperty(RadPane.IsFloatingProperty, typeof(RadPane)).AddValueChanged(this.AssociatedObject, this.OnChanged);
            // Pushes the initial pane state to the binding source, since no change notification
            // comes for the current value.
            this.IsFloating = this.AssociatedObject.IsFloating;
            base.OnAttached();
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// Override this to unhook functionality from the AssociatedObject.
        /// </summary>
        protected override void OnDetaching()
        {
            DependencyPropertyDescriptor.FromProperty(RadPane.IsFloatingProperty, typeof(RadPane)).RemoveValueChanged(this.AssociatedObject, this.OnChanged);
            base.OnDetaching();
        }

        private void OnChanged(object sender, EventArgs e)
        {
            var radPane = (RadPane)sender;
            // Avoids writing back to the source when the value has not changed.
            if (object.Equals(this.IsFloating, radPane.IsFloating))
            {
                return;
            }

            this.IsFloating = radPane.IsFloating;
        }

        #endregion
    }
}
