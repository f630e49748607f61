using System;

using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Properties;
using Alrinor.Sprout.Dom.Tps;

namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// Decorates the <see cref="ITPSReflector"/> interface with extension methods.
    /// </summary>
    public static class ReflectorExtensions
    {
        /// <summary>
        /// Gets the translated name of the reflector.
        /// </summary>
        /// <param name="reflector">The <see cref="ITPSReflector"/> object.</param>
        /// <returns>A <see cref="String"/> representing the translated name of the reflector.</returns>
        public static String TranslatedName(this ITPSReflector reflector)
        {
            // An extension method can be called on a null reference, so a missing reflector is
            // rejected here before its Name is read.
            if (reflector == null)
                throw new ArgumentNullException("Parameter 'reflector' is null.");

            // Null and empty names both get the localized "unnamed" label, so only a non-empty
            // name reaches the ReflectorManager lookup.
            if (String.IsNullOrEmpty(reflector.Name))
                return Resources.ReflectorName_Unnamed;
            else
                return ReflectorManager.Instance.GetDisplayName(reflector.Name);
        }
    }
}
