/*
 * Turns a format string into a label that tracks the current station label setting. ProvideValue
 * finds the target object and dependency property, then builds a State holding them together with
 * SourceText. It returns a two-way binding from the target to State.FormatedLabel. State
 * subscribes to InfrastructureSettingsRelay when created and reads the starting label from it.
 * Each parameter-change message reformats the text, and the FormatedLabel setter both raises
 * change notification and writes the value directly onto the target property.
 */
namespace Alrinor.Sprout.Windows.Components.MarkupExtensions
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;
    using Caliburn.Micro;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

    /// <summary>
    /// Custom markup for station text.
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class StationLabelMarkupExtension : MarkupExtension
    {
        /// <summary>
        /// Gets or sets the source text.
        /// </summary>
        /// <value>
        /// The source text.
        /// </value>
        public string SourceText { get; set; }

        /// <inheritdoc/>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // With no service provider there is nothing to bind to, so the extension returns
            // itself instead of a value.
            if (serviceProvider == null)
            {
                return this;
            }

            _ = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));

            // If the target can't be resolved to both a DependencyObject and a DependencyProperty,
            // the extension returns itself and no State is created.
            if (!this.TryGetTargetItems(serviceProvider, out DependencyObject targetObject, out DependencyProperty targetProperty))
            {
                return this;
            }

            // Initializers run in order, so SourceText is formatted while TargetObject and
            // TargetProperty are still null. The first label therefore reaches the target only
            // through the binding, not through a direct SetValue.
            var state = new State() { SourceText = this.SourceText, TargetObject = targetObject, TargetProperty = targetProperty };

            var binding = new Binding("FormatedLabel");
            binding.Source = state;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // With two-way mode and the PropertyChanged trigger, each change on the target is
            // written back into FormatedLabel.
            binding.Mode = BindingMode.TwoWay;

            return binding.ProvideValue(serviceProvider);
        }

        /// <summary>
        /// Tries the get target items.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="target">The target.</param>
        /// <param name="dp">The dp.</param>
        /// <returns>
        /// The item found or not.
        /// </returns>
        private bool TryGetTargetItems(IServiceProvider provider, out DependencyObject target, out DependencyProperty dp)
        {
            // Both out values are cleared first, so every false return leaves them null.
            target = null;
            dp = null;

            var service = (IProvideValueTarget)provider?.GetService(typeof(IProvideValueTarget));
            if (service == null)
            {
                return false;
            }

            target = service.TargetObject as DependencyObject;
            dp = service.TargetProperty as DependencyProperty;
            if (target == null)
            {
                return false;
            }

            // Returns true only when the target is a DependencyObject and the property is a
            // DependencyProperty.
            return dp != null;
        }

        /// <summary>
        /// Custom markup for station text state.
        /// </summary>
        public sealed class State : PropertyChangedBase, IWeakEventListener<InfrastructureParameterChangedEventArgs>
        {
            private string formatedLabel;
            private string label;

            private string sourceText = null;

            private DependencyObject targetObject = null;

            private DependencyProperty targetProperty = null;

            /// <summary>
            /// Initializes a new instance of the <see cref="State"/> class.
            /// </summary>
            public State()
            {
                // Subscribing here means every State, including ones that never get a target,
                // receives later parameter changes.
                InfrastructureSettingsRelay.Instance.Subscribe(this);
                var parameter = (InfrastructureParameter)InfrastructureSettingsRelay.Instance.GetParameter(string.Empty);
                // When the relay returns no parameter, the label falls back to empty, so
                // formatting still produces text.
                this.label = parameter?.StationLabel ?? string.Empty;
            }

            /// <summary>
            /// Gets or sets the label.
            /// </summary>
            public string FormatedLabel
            {
                get => this.formatedLabel;
                set
                {
                    // The equality check stops the two-way binding from looping: when the target
                    // echoes back the same value, the setter does nothing.
                    if (!object.Equals(this.formatedLabel, value))
                    {
                        this.formatedLabel = value;
                        this.NotifyOfPropertyChange(() => this.FormatedLabel);

                        if (this.TargetObject != null)
                        {
                            if (this.TargetProperty != null)
                            {
                                // CheckAccess is true only on the target's own thread. Otherwise
                                // SetValue is run through Dispatcher.Invoke, which blocks until
                                // the UI thread has applied it.
                                if (this.TargetObject.CheckAccess())
                                {
                                    this.TargetObject.SetValue(this.TargetProperty, value);
                                }
                                else
                                {
                                    var action = new Action(() => this.TargetObject.SetValue(this.TargetProperty, value));
                                    this.TargetObject.Dispatcher.Invoke(action);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Gets or sets the source text.
            /// </summary>
            public string SourceText
            {
                get => this.sourceText;
                set
                {
                    this.sourceText = value;
                    // SourceText is a composite format string with the label as argument {0}. For
                    // example, "Station {0}" with the label "km" gives "Station km".
                    this.FormatedLabel = string.Format(this.SourceText, this.label);
                }
            }

            /// <summary>
            /// Gets or sets the target object.
            /// </summary>
            public DependencyObject TargetObject
            {
                get => this.targetObject;
                set
                {
                    // Assigning the same reference returns early, and neither this setter nor the
                    // TargetProperty setter raises change notification.
                    if (this.targetObject == value)
                    {
                        return;
                    }

                    this.targetObject = value;
                }
            }

            /// <summary>
            /// Gets or sets the target property.
            /// </summary>
            public DependencyProperty TargetProperty
            {
                get => this.targetProperty;
                set
                {
                    if (this.targetProperty == value)
                    {
                        return;
                    }

                    this.targetProperty = value;
                }
            }

            /// <inheritdoc/>
            public void Listen(object sender, InfrastructureParameterChangedEventArgs message)
            {
                // The new label replaces the cached one, and reformatting through the
                // FormatedLabel setter pushes the result to both the binding and the target.
                this.label = message.NewValue.StationLabel;
                this.FormatedLabel = string.Format(this.SourceText, this.label);
            }
        }
    }
}
