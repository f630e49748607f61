/*
 * Defines the contract for branding providers; BrandingManager calls TryGetBrandingResource on
 * them in array order, and BrandingProviderBase implements it with a dictionary.
 */
using System.Windows;

namespace Alrinor.Sprout.Branding
{
    public interface IBrandingProvider
    {
        int Priority { get; }

        bool ApplyBranding(UIElement element);

        bool TryGetBrandingResource(string brandingId, [System.Runtime.InteropServices.OutAttribute] out object resource);

        void InitializeActions();

        ResourceDictionary GetBrandingResources();
    }
}
