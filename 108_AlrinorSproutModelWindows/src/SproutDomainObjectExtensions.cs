using System;

namespace Alrinor.Sprout.Model.Windows
{
    /// <summary>
    /// Provides a list of helpful extension methods for <see cref="IMetadataProvider"/>.
    /// </summary>
    public static class SproutDomainObjectExtensions
    {
        /// <summary>
        /// Gets the boxed domain object view model of type <see cref="ISproutDomainViewModel"/> for the passed domain object <paramref name="domainObject"/>.
        /// </summary>
        /// <param name="domainObject">The domain object to get the view model from.</param>
        /// <param name="boxingContext">The boxing context to obtain cashed instances from.</param>
        /// <returns>
        /// A new instance of type <see cref="ISproutDomainViewModel"/>.
        /// </returns>
        public static ISproutDomainViewModel Box(this IDomainObject domainObject, BoxingContext boxingContext)
        {
            if (domainObject == null)
            {
                // Checked here because the call is an extension method, which can run on a null
                // receiver.
                throw new ArgumentNullException("domainObject");
            }

            // Uses the passed context, whose maps may return a cached view model instead of a new
            // one.
            return SproutDomainViewModel.Box(domainObject, boxingContext);
        }

        /// <summary>
        /// Gets the boxed domain object view model of type <see cref="ISproutDomainViewModel"/> for the passed domain object <paramref name="domainObject"/>.
        /// </summary>
        /// <param name="domainObject">The domain object to get the view model from.</param>
        /// <returns>
        /// A new instance of type <see cref="ISproutDomainViewModel"/>.
        /// </returns>
        public static ISproutDomainViewModel Box(this IDomainObject domainObject)
        {
            if (domainObject == null)
            {
                throw new ArgumentNullException("domainObject");
            }

            // No context given; whatever context handling applies is left to the Box overload it
            // calls.
            return SproutDomainViewModel.Box(domainObject);
        }

        /// <summary>
        /// Gets the boxed domain object view model of type <typeparamref name="T"/> for the passed domain object <paramref name="domainObject"/>.
        /// </summary>
        /// <typeparam name="T">The view model type.</typeparam>
        /// <param name="domainObject">The domain object to get the view model from.</param>
        /// <param name="boxingContext">The boxing context to obtain cashed instances from.</param>
        /// <returns>
        /// A new instance of type <typeparamref name="T"/> or <see langword="null"/> if the created or cashed instance can not be resolved int type <typeparamref name="T"/>.
        /// </returns>
        public static T Box<T>(this IDomainObject domainObject, BoxingContext boxingContext)
            where T : class
        {
            if (domainObject == null)
            {
                throw new ArgumentNullException("domainObject");
            }

            // Returns null rather than throwing when the view model cannot be cast to T.
            return SproutDomainViewModel.TryBox<T>(domainObject, boxingContext);
        }

        /// <summary>
        /// Gets the boxed domain object view model of type <typeparamref name="T"/> for the passed domain object <paramref name="domainObject"/>.
        /// </summary>
        /// <typeparam name="T">The view model type.</typeparam>
        /// <param name="domainObject">The domain object to get the view model from.</param>
        /// <returns>
        /// A new instance of type <typeparamref name="T"/> or <see langword="null"/> if the created or cashed instance can not be resolved int type <typeparamref name="T"/>.
        /// </returns>
        public static T Box<T>(this IDomainObject domainObject)
            where T : class
        {
            if (domainObject == null)
            {
                throw new ArgumentNullException("domainObject");
            }

            // Same null result as the context overload when the type does not match.
            return SproutDomainViewModel.TryBox<T>(domainObject);
        }
    }
}
