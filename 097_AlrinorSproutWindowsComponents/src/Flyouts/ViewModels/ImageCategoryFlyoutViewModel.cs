using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Extended.Imaging;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// Flyout-ViewModel showing Metadata of the provided Image.
    /// </summary>
    public sealed class ImageCategoryFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        #region Fields

        /// <summary>
        /// The backing field for <see cref="ExtendedImage"/>.
        /// </summary>
        private readonly ExtendedImage extendedImage;

        /// <summary>
        /// The backing field for <see cref="Image"/>.
        /// </summary>
        private readonly IImage image;

        /// <summary>
        /// Kept so UnitSettings can read the context's current unit settings each time it is
        /// accessed.
        /// </summary>
        private readonly IDocumentContext documentContext;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="ImageCategoryFlyoutViewModel"/>.
        /// </summary>
        public ImageCategoryFlyoutViewModel(IDocumentContext documentContext, IImage image)
        {
            // Both arguments are required. The document context supplies the perspective for
            // ExtendedImage and the unit settings.
            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            this.documentContext = documentContext;
            // The extended image is built once, here, from the context's perspective at
            // construction time. The property only returns this instance.
            this.extendedImage= new ExtendedImage(image, documentContext.Perspective);
            this.image = image;
        }
        #endregion

        #region Bindable Properties
        /// <summary>
        /// Gets the <see cref="ExtendedImage"/>.
        /// </summary>
        public ExtendedImage ExtendedImage => this.extendedImage;

        /// <summary>
        /// Gets the <see cref="IImage"/>.
        /// </summary>
        public IImage Image => this.image;

        #endregion

        #region Unit settings

        /// <summary>
        /// Without a document context, a default UnitSettings is returned instead of the context's
        /// current settings.
        /// </summary>
        public IUnitSettings UnitSettings
         => documentContext == null ? new UnitSettings() : documentContext.UnitSettings.Current;
         #endregion
         #region Explicit Interface Implementation
        public void OnClose()
        {
        }

        #endregion
    }
}
