/*
 * Resolves a branded string for a XAML property from BrandingResource by identifier, returning
 * DefaultValue when the identifier is blank or has no registered resource.
 */
using System;
using System.Windows.Markup;

namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// Declares string as the result type so XAML tooling knows what ProvideValue yields.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class BrandingTextExtension : MarkupExtension
    {
        #region data members

        private string _brandingId;

        private string defaultTextValue;
        #endregion

        #region constructor
        public BrandingTextExtension()
        {
        }

        public BrandingTextExtension(string brandingId)
        {
            this._brandingId = brandingId;
        }
        #endregion

        /// <summary>
        /// Gets or sets the identifier of the branded text.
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
        public string DefaultValue
        {
            get
            {
                return defaultTextValue;
            }
            set
            {
                defaultTextValue = value;
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // HasResource is checked before GetValue, so unknown ids never reach the lookup; a
            // found value that is not a string becomes null through the as cast rather than
            // DefaultValue.
            return string.IsNullOrWhiteSpace(BrandingId) || !BrandingResource.HasResource(BrandingId)
                          ? DefaultValue
                          : BrandingResource.GetValue(BrandingId) as string;
        }
    }
}
