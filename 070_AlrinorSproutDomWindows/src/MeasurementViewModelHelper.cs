namespace Alrinor.Sprout.Dom.Windows
{
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// Boxes measurements into their view models.
    /// </summary>
    public static class MeasurementViewModelHelper
    {
        /// <summary>
        /// The measurement itself when it already is a view model, else its boxed view model (of the measurement's
        /// own kind; null when it does not box).
        /// </summary>
        public static IMeasurement ToMeasurementViewModel(this IMeasurement measurement)
        {
            return measurement is ISproutDomainViewModel ? measurement : SproutDomainViewModel.TryBox<IMeasurement>(measurement);
        }

        /// <summary>
        /// A view model of a new, empty measurement.
        /// </summary>
        public static IMeasurement CreateMeasurement()
        {
            return new MeasurementViewModel(new Measurement());
        }
    }
}
