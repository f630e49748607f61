namespace Alrinor.Sprout.Dom.Windows
{
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// Boxes technical points into their view models.
    /// </summary>
    public static class TechnicalPointViewModelHelper
    {
        /// <summary>
        /// The point itself when it already is a <typeparamref name="T"/>, else its boxed view model (null when it
        /// does not box to a <typeparamref name="T"/>).
        /// </summary>
        public static T ToViewModel<T>(this ITechnicalPoint technicalPoint) where T : class
        {
            return technicalPoint as T ?? SproutDomainViewModel.TryBox<T>(technicalPoint);
        }

        /// <summary>
        /// A view model of a new, empty technical point.
        /// </summary>
        public static ITechnicalPoint CreateTechnicalPoint()
        {
            return new TechnicalPointViewModel(new TechnicalPoint());
        }
    }
}
