/*
 * Serves as the base for branding providers. Each instance owns two string-keyed dictionaries, one
 * mapping branding ids to element actions and one mapping ids to resource objects, and both are
 * created empty in the constructor. Derived classes supply Priority and InitializeActions, and
 * resource lookup reads the resource dictionary directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Alrinor.Sprout.Branding
{
    public abstract class BrandingProviderBase : IBrandingProvider
    {
        /// <summary>
        /// These are keyed by branding id and belong to one instance, so two providers never share
        /// entries.
        /// </summary>
        private readonly IDictionary<string, FrameworkElementAction> elementActions;
        private readonly IDictionary<string, object> brandingResources;

        public abstract int Priority { get; }

        public abstract void InitializeActions();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ApplyBranding(UIElement element)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryGetBrandingResource(string brandingId, out object resource)
        {
            // Dictionary keys compare ordinally and case-sensitively by default, so "Logo" and
            // "logo" are different ids, and a null id throws ArgumentNullException. On a miss,
            // resource is set to null, and TryGetProviderResource then returns that null or
            // overwrites it with the next provider's result.
            return this.brandingResources.TryGetValue(brandingId, out resource);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ResourceDictionary GetBrandingResources()
        {
            return (ResourceDictionary)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BrandingProviderBase()
        {
            // Both dictionaries are created here so that TryGetBrandingResource never meets a null
            // dictionary, even before InitializeActions runs.
            this.elementActions = (IDictionary<string, FrameworkElementAction>)new Dictionary<string, FrameworkElementAction>();
            this.brandingResources = (IDictionary<string, object>)new Dictionary<string, object>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void CollapseElement(UIElement e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void HideElement(UIElement e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void SetProperty<T>(string propertyName, T propertyValue, UIElement element)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void ShowElement(UIElement e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddSetProperty(string brandingId, string propertyName, object value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddSetImageSourceProperty(string brandingId, Uri uri)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddHideElement(string brandingId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddShowElement(string brandingId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddBrandingTextResource(string brandingId, string resource)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddBrandingResource(string brandingId, object resource)
        {
        }
    }
}
