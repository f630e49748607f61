using System;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// Flyout view model for compute scale by distances.
    /// </summary>
    public class ComputeScaleByDistancesFlyoutViewModel : Caliburn.Micro.Screen, IFlyoutItemViewModel
    {
        public string ImageKey { get; set; }

        private readonly IUnitSettings unitSettings;

        private double currentDistance;

        private double scale;

        private double targetDistance;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComputeScaleByDistancesFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        public ComputeScaleByDistancesFlyoutViewModel(IDocumentContext documentContext)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            // A document with no current unit settings gets a fresh default instance, so
            // UnitSettings is never null here.
            this.unitSettings = documentContext.UnitSettings.Current ?? new UnitSettings();

            // Starts at 1 to match what ComputeScale returns while both distances are still zero.
            this.scale = 1.0;
        }

        /// <summary>
        /// Gets or sets a value indicating the current distance.
        /// </summary>
        public double CurrentDistance
        {
            get => this.currentDistance;

            set
            {
                // Unchanged values skip the recompute and notification; Equals on boxed doubles
                // treats NaN as equal to NaN, so setting NaN twice does nothing.
                if (Equals(this.currentDistance, value))
                {
                    return;
                }

                this.currentDistance = value;
                // Scale is recomputed before the distance change is announced, so a listener
                // reacting to CurrentDistance already sees the new Scale.
                this.ComputeScale();
                this.NotifyOfPropertyChange(nameof(this.CurrentDistance));
            }
        }

        public virtual string Name => Properties.Resources.Flyout_ComputeScaleByDistance;

        /// <summary>
        /// Gets or sets a value indicating the scale.
        /// </summary>
        public double Scale
        {
            get => this.scale;

            private set
            {
                if (Equals(this.scale, value))
                {
                    return;
                }

                this.scale = value;
                this.NotifyOfPropertyChange(nameof(this.Scale));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the target distance.
        /// </summary>
        public double TargetDistance
        {
            get => this.targetDistance;

            set
            {
                if (Equals(this.targetDistance, value))
                {
                    return;
                }

                this.targetDistance = value;
                // Same order as CurrentDistance: Scale is updated before TargetDistance is
                // announced.
                this.ComputeScale();
                this.NotifyOfPropertyChange(nameof(this.TargetDistance));
            }
        }

        /// <summary>
        /// Gets the unit settings.
        /// </summary>
        public IUnitSettings UnitSettings => this.unitSettings;

        /// <inheritdoc/>
        public virtual void Apply()
        {
        }

        /// <inheritdoc/>
        public virtual void OnCancel()
        {
        }

        /// <inheritdoc/>
        public virtual void OnOk()
        {
        }

        /// <summary>
        /// Falls back to 1 when either distance is NaN or almost zero, so an empty or zero input
        /// never yields infinity or NaN. Example: target 150, current 100 gives 1.5.
        /// </summary>
        private void ComputeScale() =>
            this.Scale = double.IsNaN(this.targetDistance) || Math.MathPrecision.AlmostZero(this.targetDistance)
                || double.IsNaN(this.currentDistance) || Math.MathPrecision.AlmostZero(this.currentDistance)
                ? 1
                : this.targetDistance / this.currentDistance;
    }
}
