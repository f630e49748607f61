/*
 * Derived repositories share the context provider and date provider held here, and they open a
 * database context through that provider.
 */
using Alrinor.Spider.BusinessCenter.Core.Services;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    /// <summary>
    /// Base of the repositories: each call opens its own context from the provider.
    /// </summary>
    internal abstract class EFBaseRepository
    {
        protected EFBaseRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider)
        {
            ContextProvider = sbcContextProvider;
            DateProvider = dateProvider;
        }

        protected ISbcDbContextProvider ContextProvider { get; }

        protected IDateProvider DateProvider { get; }

        /// <summary>
        /// With the defaults the context is writable and change detection is on. Both flags go to
        /// the provider unchanged.
        /// </summary>
        protected SbcDbContext OpenContext(bool readOnly = false, bool autoDetectChangesEnabled = true)
        {
            return ContextProvider.OpenContext(readOnly, autoDetectChangesEnabled);
        }
    }
}
