using System;

namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Uses the service locator pattern to locate all Sprout services and components.
    /// </summary>
    public static class ServiceProvider
    {
        #region Private Fields

        /// <summary>
        /// The delegate is held rather than a locator, so each read of Current can yield a
        /// different instance.
        /// </summary>
        private static Func<IServiceLocator> currentProvider;

        #endregion

        #region Public Properties

        /// <summary>
        /// Provides access to the current Sprout service provider.
        /// </summary>
        public static IServiceLocator Current
        {
            get
            {
                // Throws NullReferenceException until SetProvider has been called with a non-null
                // delegate.
                return currentProvider();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Specifies the serivce locator that will provide Sprout services.
        /// </summary>
        /// <param name="provider">Service locator delegate.</param>
        public static void SetProvider(Func<IServiceLocator> provider)
        {
            // Replaces any earlier provider without synchronization. It affects every caller
            // process-wide.
            currentProvider = provider;
        }

        #endregion
    }
}
