namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Extensions;

    /// <summary>
    /// AbstractPointExtensions.
    /// </summary>
    public static class AbstractPointExtensions
    {
        /// <summary>
        /// Gets or adds the code instance from this point.
        /// </summary>
        /// <param name="abstractPoint">The point. When null, null is returned.</param>
        /// <param name="codeId">The code instance's code identifier. Must not be null or empty.</param>
        /// <param name="dataSource">The code instance's data source. Can be null.</param>
        /// <returns>Returns null only when abstractPoint is null.</returns>
        /// <exception cref="System.ArgumentNullException"> Thrown when codeId is null or empty.</exception>
        public static ICodeInstance GetOrAddCodeInstance(this IAbstractPoint abstractPoint, string codeId, IDataSource dataSource)
        {
            // A null point is not an error and yields null, checked before codeId so an empty code
            // with a null point does not throw.
            if (abstractPoint == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(codeId))
            {
                throw new ArgumentNullException(nameof(codeId));
            }

            // The new list is assigned to the point, so it stays attached for later calls.
            if (abstractPoint.CodeInstances == null)
            {
                ICodeInstance ci = new CodeInstance(codeId) { DataSource = dataSource };
                abstractPoint.CodeInstances = new List<ICodeInstance> { ci };
                return ci;
            }

            // A point can hold several instances with the same code as long as their data sources
            // differ; a match needs both the code and an equal data source, so a null data source
            // only matches per DataSourceMetadata.AreEqual.
            ICodeInstance existingCodeInstance =
                abstractPoint.CodeInstances.FirstOrDefault(ci => ci.CodeId == codeId && DataSourceMetadata.AreEqual(ci.DataSource, dataSource));

            if (existingCodeInstance != null)
            {
                return existingCodeInstance;
            }

            var codeInstance = new CodeInstance(codeId);
            codeInstance.DataSource = dataSource;
            abstractPoint.CodeInstances.Add(codeInstance);
            return codeInstance;
        }

        /// <summary>
        /// Gets the code instance from this point if it exists, otherwise it gets added to the point.
        /// </summary>
        /// <param name="abstractPoint">The point. When null, null is returned.</param>
        /// <param name="codeInstance">The code instance to find or add. Must not be null and <see cref="ICodeInstance.CodeId"/> must not be null or empty.</param>
        /// <returns>Returns the existing or added code instance. Returns null only when abstractPoint is null.</returns>
        /// <exception cref="System.ArgumentException">Thrown when codeInstance's CodeId is null or empty.</exception>
        /// <exception cref="System.ArgumentNullException">Thrown when codeInstance is null.</exception>
        public static ICodeInstance GetOrAddCodeInstance(this IAbstractPoint abstractPoint, ICodeInstance codeInstance)
        {
            if (abstractPoint == null)
            {
                return null;
            }

            if (codeInstance == null)
            {
                throw new ArgumentNullException(nameof(codeInstance));
            }

            if (string.IsNullOrEmpty(codeInstance.CodeId))
            {
                throw new ArgumentException($"{nameof(codeInstance)} must have a valid code id.", nameof(codeInstance));
            }

            // A missing list is created here with the given instance as its only entry, so a null
            // list and an empty list both end with the argument attached.
            if (abstractPoint.CodeInstances == null)
            {
                abstractPoint.CodeInstances = new List<ICodeInstance> { codeInstance };
                return codeInstance;
            }

            // Only the first match is used; if duplicates already exist, later ones are never
            // merged into or returned.
            ICodeInstance existingCodeInstance =
                abstractPoint.CodeInstances.FirstOrDefault(ci => ci.CodeId == codeInstance.CodeId && DataSourceMetadata.AreEqual(ci.DataSource, codeInstance.DataSource));

            if (existingCodeInstance != null)
            {
                // update existing code instance with attributes
                if (codeInstance.Attributes != null)
                {
                    if (existingCodeInstance.Attributes == null)
                    {
                        // The incoming attribute collection itself is attached rather than copied,
                        // so later changes through either instance affect both.
                        existingCodeInstance.Attributes = codeInstance.Attributes;
                    }
                    else
                    {
                        // add only if they aren't present in the first place
                        codeInstance.Attributes.ForEach(kv => existingCodeInstance.Attributes.TryAdd(kv.Key, kv.Value));
                    }
                }

                // The existing instance is returned instead of the argument, so callers must use
                // the return value; fields other than attributes on the argument are dropped.
                return existingCodeInstance;
            }

            abstractPoint.CodeInstances.Add(codeInstance);
            return codeInstance;
        }
    }
}
