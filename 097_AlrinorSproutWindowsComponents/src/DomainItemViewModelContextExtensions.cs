using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components
{
    public static class DomainItemViewModelContextExtensions
    {
        /// <summary>
        /// Converts to view model context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>DomainItemViewModelContext.</returns>
        public static DomainItemViewModelContext ToViewModelContext(this IDocumentContext context)
        {
            // Every call for the same perspective returns the same cached context, so its Expando
            // and ViewModelIds are shared across callers.
            return DomainItemViewModelContextProvider.Instance.GetViewModelContext(context);
        }
    }
}
