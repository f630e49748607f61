/*
 * Resolves a branded image for a XAML property from BrandingResource by identifier, and falls back
 * to a caller-supplied image when no identifier is given or no resource is registered for it.
 * Neither constructor sets the fallback, so it stays null unless ImageSource is assigned.
 */
using System;
using System.Windows.Markup;
using System.Windows.Media;

namespace Alrinor.Sprout.Branding
{
    public class BrandingImageSourceExtension : MarkupExtension
    {
        #region data members
        private string _brandingId;

        private ImageSource defaultImageSource;
        #endregion

        #region constructor
        public BrandingImageSourceExtension()
        {
        }

        public BrandingImageSourceExtension(string brandingId)
        {
            this._brandingId = brandingId;
        }
        #endregion


        /// <summary>
        /// Gets or sets the identifier of the branded image.
        /// </summary>
        public string BrandingId
        {
            get
            {
                return _brandingId;
            }
            set
            {
                _brandingId = value;
            }
        }

        /// <summary>
        /// Gets or sets the value to use if the branding is not found.
        /// </summary>
        public ImageSource ImageSource
        {
            get
            {
                return defaultImageSource;
            }
            set
            {
                defaultImageSource = value;
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // A blank id such as "  " skips the lookup and returns the fallback; a found resource
            // that is not an ImageSource yields null through the as cast, not the fallback.
            return string.IsNullOrWhiteSpace(_brandingId) || !BrandingResource.HasResource(BrandingId)
                          ? defaultImageSource
                          : BrandingResource.GetValue(BrandingId) as ImageSource;
        }
    }
}
