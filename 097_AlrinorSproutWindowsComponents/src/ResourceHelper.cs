using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    ///     Provides simple stuff like getting resources and loading bitmaps.
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        ///     The <see cref="Logger" /> instance used by this class.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        static ResourceManager resourceManager;

        /// <summary>
        /// Gets or sets the resource manager.
        /// </summary>
        /// <value>The resource manager.</value>
        public static ResourceManager ResourceManager
        {
            // When no manager has been assigned, every read creates a new file-based manager over
            // "Resources/Strings"; nothing is cached, so set a manager once if lookups are
            // frequent.
            get { return resourceManager ?? ResourceManager.CreateFileBasedResourceManager("Resources", "Strings", null); }
            set { resourceManager = value; }
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        ///     Loads the display name.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        public static string GetPropertyDisplayName(IPropertyMetadata property)
        {
            // A null resource id means the property has no localized name, so the plain property
            // name is used with no error logged.
            if (property.DisplayResourceId != null)
            {
                // Resource keys are looked up with a "Strings." prefix, so an id of "Foo" must
                // exist as "Strings.Foo" in the culture dictionary.
                if (ResourceExists("Strings." + property.DisplayResourceId))
                {
                    return GetResourceString("Strings." + property.DisplayResourceId);
                }

                // A missing resource is logged and asserted in debug builds but still falls back
                // to the property name, so release builds keep working.
                Logger.Error("Resource '{0}' not found.", ObjectHelper.ReplaceNull(property.DisplayResourceId));
                Debug.Assert(ResourceExists("Strings." + property.DisplayResourceId),
                    string.Format("Resource '{0}' not found.", ObjectHelper.ReplaceNull(property.DisplayResourceId)));
            }
            return property.Name;
        }
#endif

        /// <summary>
        ///     Retrieves a resource string.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public static string GetResourceString(string key)
        {
            // FindResource throws when the key is missing, and the cast throws when the resource
            // is not a string; callers should check ResourceExists first.
            var resource = (string) Application.Current.FindResource(key);
            Logger.Debug("GetResourceString: '{0}' -> '{1}'.", key, resource);
            return resource;
        }

        /// <summary>
        ///     Loads the bitmap from resource.
        /// </summary>
        /// <param name="pathInApplication">The path in application.</param>
        /// <param name="assembly">The assembly.</param>
        /// <returns></returns>
        public static BitmapImage LoadBitmapFromResource(string pathInApplication, System.Reflection.Assembly assembly)
        {
            if (string.IsNullOrWhiteSpace(pathInApplication))
            {
                return null;
            }

            // BeginInit and EndInit must bracket the UriSource assignment. Freeze must come after
            // EndInit so the image can be shared across threads.
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.UriSource = LoadBitmapUriFromResource(pathInApplication, assembly);
            bitmap.EndInit();
            bitmap.Freeze();

            return bitmap;
        }

        /// <summary>
        ///     Loads the bitmap from resource.
        /// </summary>
        /// <param name="pathInApplication">The path in application.</param>
        /// <returns></returns>
        public static BitmapImage LoadBitmapFromResource(string pathInApplication)
        {
            // GetExecutingAssembly is always this library, so this overload only finds images
            // embedded in this assembly.
            return LoadBitmapFromResource(pathInApplication, System.Reflection.Assembly.GetExecutingAssembly());
        }

        /// <summary>
        ///     Loads the bitmap URI from resource.
        /// </summary>
        /// <param name="pathInApplication">The path in application.</param>
        /// <returns></returns>
        public static Uri LoadBitmapUriFromResource(string pathInApplication)
        {
            if (string.IsNullOrWhiteSpace(pathInApplication))
            {
                return null;
            }

            // This builds a pack-style relative URI, for example "Images/a.png" becomes
            // "/Alrinor.Sprout.Windows.Components;component/Images/a.png".
            var fullPathInApplication = string.Format(CultureInfo.InvariantCulture, "/Alrinor.Sprout.Windows.Components;component/{0}",
                pathInApplication);

            var uri = new Uri(fullPathInApplication, UriKind.Relative);

            return uri;
        }

        /// <summary>
        ///     Loads the bitmap URI from resource.
        /// </summary>
        /// <param name="pathInApplication">The path in application.</param>
        /// <param name="assembly">The assembly.</param>
        /// <returns></returns>
        public static Uri LoadBitmapUriFromResource(string pathInApplication, System.Reflection.Assembly assembly)
        {
            if (string.IsNullOrWhiteSpace(pathInApplication))
            {
                return null;
            }

            // The assembly's simple name goes in front of ";component", so the image must be a
            // resource of that assembly. A null assembly throws here.
            var assemblyName = assembly.GetName().Name;

            var fullPathInApplication = string.Format(CultureInfo.InvariantCulture, "/{0};component/{1}", assemblyName,
                pathInApplication);

            var uri = new Uri(fullPathInApplication, UriKind.Relative);

            return uri;
        }

        /// <summary>
        ///     Resources the exists.
        /// </summary>
        /// <param name="resourcePath">The resource path.</param>
        /// <returns></returns>
        public static bool ResourceExists(string resourcePath)
        {
            if (string.IsNullOrWhiteSpace(resourcePath))
            {
                return false;
            }

            var culture = Thread.CurrentThread.CurrentUICulture;

            // This relies on the second merged dictionary of the application holding the current
            // culture's strings; a different merge order breaks every lookup.
            var cultureResources = Application.Current.Resources.MergedDictionaries[1];

            // The loop only logs every key at debug level and does not affect the result.
            foreach (var key in cultureResources.Keys)
            {
                Logger.Debug("Resource '{0}' found for culture '{1}'.", key, culture);
            }

            var result = cultureResources.Contains(resourcePath);

            return result;
        }

        /// <summary>
        ///     Resources the exists.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <param name="resourcePath">The resource path.</param>
        /// <returns></returns>
        public static bool ResourceExists(System.Reflection.Assembly assembly, string resourcePath)
        {
            if (string.IsNullOrWhiteSpace(resourcePath))
            {
                return false;
            }

            var culture = Thread.CurrentThread.CurrentUICulture;
            // The resource base name is "<AssemblyName>.Strings.resources", and the resource set
            // is created and may fall back to parent cultures.
            var resourceName = string.Format("{0}.Strings.resources", assembly.GetName().Name);
            var resourceManager = new ResourceManager(resourceName, assembly);
            var resourceSet = resourceManager.GetResourceSet(culture, true, true);

            foreach (DictionaryEntry resource in resourceSet)
            {
                Logger.Debug("Resource '{0}' found for culture '{1}'.", resource.Key, culture);
            }

            // If no resource set exists for the culture, GetResourceSet returns null and the
            // foreach above throws before this check.
            var result = resourceSet.GetString(resourcePath) != null;

            return result;
        }

        /// <summary>
        ///     Tries the get resource text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static string TryGetResourceText(string text)
        {
            // The text is a resource ID if it is of the form
            // String.MyResource.SomeText
            // or
            // OtherString.MyResource.SomeText
            var resource = text;
            // Any text with exactly two dots is treated as a resource id, so plain text such as
            // "a.b.c" is also looked up and throws if it is missing. A null text throws on Split.
            var resourceParts = resource.Split('.');
            if (resourceParts.Length == 3)
            {
                resource = GetResourceString(text);
            }

            return resource;
        }
    }
}
