using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    /// <summary>
    /// Boxes the selected domain objects into their view models of the edit's boxing context, so
    /// one object edited twice gets the same view model.
    /// </summary>
    internal static class BoxingExtensions
    {
        public static T BoxTo<T>(this object domainObject, BoxingContext boxingContext)
            where T : class
        {
            return SproutDomainViewModel.TryBox<T>(domainObject, boxingContext);
        }

        public static T Box<T>(this BoxingContext boxingContext, object domainObject)
            where T : class
        {
            return SproutDomainViewModel.TryBox<T>(domainObject, boxingContext);
        }
    }
}
