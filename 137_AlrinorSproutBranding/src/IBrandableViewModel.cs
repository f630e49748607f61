/*
 * Exposes a view model's branding switch and branding id.
 */
namespace Alrinor.Sprout.Branding
{
    public interface IBrandableViewModel
    {
        bool BrandingEnabled { get; }

        string BrandingId { get; }
    }
}
