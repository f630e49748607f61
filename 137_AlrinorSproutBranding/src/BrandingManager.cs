/*
 * Keeps a static array of branding providers and answers resource lookups by asking each provider
 * in turn, stopping at the first one that reports a match. The WPF attached-property change
 * callbacks registered by BrandingProperties call OnIdChanged and OnSourceChanged here. While the
 * providers array is null, every lookup reports failure.
 */
using System.Runtime.CompilerServices;
using System.Windows;

namespace Alrinor.Sprout.Branding
{
    public sealed partial class BrandingManager
    {
        /// <summary>
        /// Lookups follow array order, and the first provider that finds an id wins, so the same id
        /// in a later provider is never reached.
        /// </summary>
        private static IBrandingProvider[] providers;

        private static System.Func<IBrandingProvider, int> prioritySelector;

        public static string ProjectFileExtension
        {
            get
            {
                return (string)null;
            }
        }

        public static string DatabaseFileExtension
        {
            get
            {
                return (string)null;
            }
        }

        public static string CompanyName
        {
            get
            {
                return (string)null;
            }
        }

        public static string ProductName
        {
            get
            {
                return (string)null;
            }
        }

        public static string LongProductName
        {
            get
            {
                return (string)null;
            }
        }

        public static string ExactVersion
        {
            get
            {
                return (string)null;
            }
        }

        public static string FullVersionedProductName
        {
            get
            {
                return (string)null;
            }
        }

        public static string Version
        {
            get
            {
                return (string)null;
            }
        }

        public static string CompanyUrl
        {
            get
            {
                return (string)null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnIdChanged(object e, DependencyPropertyChangedEventArgs o)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnSourceChanged(object e, DependencyPropertyChangedEventArgs o)
        {
        }

        /// <summary>
        /// The key is cast to string, so a non-string key throws InvalidCastException, while a null
        /// key is passed on as null. For example, with providers [A, B] and "Logo" present only in
        /// B, A returns false, then B returns true and its object is the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TryGetProviderResource(object e, out object o)
        {
            // This is assigned first because the out parameter must be set on every path,
            // including the early return when there are no providers.
            o = (object)null;
            if (BrandingManager.providers == null)
                return false;
            foreach (IBrandingProvider brandingProvider in BrandingManager.providers)
            {
                if (brandingProvider.TryGetBrandingResource((string)e, out o))
                    return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetPriority(object e)
        {
            return 0;
        }
    }
}
