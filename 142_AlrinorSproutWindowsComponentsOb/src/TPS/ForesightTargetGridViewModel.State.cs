namespace Alrinor.Sprout.Windows.Components.ObjectInspector.TPS
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    /// <summary>
    /// The state and constructor of the foresight target row: the setup, application and target it shows, and the values Update computes.
    /// </summary>
    internal sealed partial class ForesightTargetGridViewModel
    {
        private readonly ITPSInstrumentSetup setup;
        private readonly ITPSMeasureForesightApplication application;
        private readonly ITPSMeasureForesightTarget target;
        private double angleRight;
        private double azimuth;
        private double heightDifference;
        private double horizontalAngle;
        private double horizontalDistance;
        private double slopeDistance;
        private double verticalAngle;
        private double sdHorizontalAngle;
        private double sdVerticalAngle;
        private double sdHorizontalDistance;
        private double sdSlopeDistance;
        private int setCount;
        private FastLazy<ExtendedPosition> extendedPosition;
        private FastLazy<ObjectReference<Dom.Tps.TPSInstrumentSetup, ITPSMeasureForesightTarget>> objectReference;

        public ForesightTargetGridViewModel(
            DomainItemViewModelContext context,
            ITPSInstrumentSetup setup,
            ITPSMeasureForesightApplication application,
            ITPSMeasureForesightTarget target)
            : base(context, (IDomainObject)target)
        {
            this.setup = setup;
            this.application = application;
            this.target = target;
            this.Update();
        }

        private void NotifyWithSetIfChanged<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            this.NotifyOfPropertyChange(propertyName);
        }
    }
}
