namespace Alrinor.Sprout.Windows.Components.MarkupExtensions
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

    /// <summary>
    /// Custom markup for station text.
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class StationLabelKindAwareMarkupExtension : Binding, INotifyPropertyChanged, IWeakEventListener<InfrastructureParameterChangedEventArgs>
    {
        private string chainageText = null;
        private string stationText = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="StationLabelKindAwareMarkupExtension"/> class.
        /// </summary>
        public StationLabelKindAwareMarkupExtension()
        {
            // Binding to this instance on DisplayName lets the caption follow the PropertyChanged
            // events this class raises.
            this.Source = this;
            this.Path = new PropertyPath("DisplayName");

            // After subscribing, settings changes reach Listen, which picks the caption again
            // under the current station label kind.
            InfrastructureSettingsRelay.Instance.Subscribe(this);
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the chainage text property.
        /// </summary>
        public string ChainageText
        {
            private get => this.chainageText;
            set
            {
                // Each setter recomputes at once, so XAML attribute order does not matter.
                // Whichever text is set last, the result depends only on the current kind.
                this.chainageText = value;
                this.UpdateDisplayName();
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Gets or sets the station text property.
        /// </summary>
        public string StationText
        {
            private get => this.stationText;
            set
            {
                this.stationText = value;
                this.UpdateDisplayName();
            }
        }

        /// <inheritdoc/>
        public void Listen(object sender, InfrastructureParameterChangedEventArgs message)
        {
            this.UpdateDisplayName();
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Updates the display name.
        /// </summary>
        private void UpdateDisplayName()
        {
            var stationLabelKind = ProjectSettingsViewModel.Instance?.InfrastructureSettings?.StationLabelKind;
            // Only the Length kind shows ChainageText. Every other kind shows StationText, and so
            // does a null kind when the view model or its settings are missing.
            this.DisplayName = stationLabelKind == InfrastructureStationLabelKind.Chainage ? this.ChainageText : this.StationText;

            // DisplayName has a private setter with no notification of its own, so this raise is
            // what refreshes the bound target.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(nameof(this.DisplayName)));
            }
        }
    }
}
