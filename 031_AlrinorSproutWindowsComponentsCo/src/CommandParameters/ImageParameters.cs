using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Represents the parameter for the image dialogs
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "WPF Converter is only accessible via this type.")]
    public sealed class ImageParameters : GenericCommandParameters
    {
        /// <summary>
        /// The converter
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// The converter.
        /// </summary>
        private static readonly object converter = ConverterField.Value;

        /// <summary>
        /// Backs Image; the constructor rejects null, but the public setter does not, so Image can
        /// become null later.
        /// </summary>
        private ObjectProvider<Image> image;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageParameters" /> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="image">The image.</param>
        /// <exception cref="System.ArgumentNullException">Null image provider.</exception>
        public ImageParameters(IDocumentContext documentContext, ObjectProvider<Image> image)
            : base(documentContext)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            this.Image = image;
        }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <value>The converter.</value>
        /// <remarks>
        /// <value>An <see cref="Object"/> representing an <see cref="IValueConverter"/> that can
        /// convert an ObjectProvider to a list of IEntityObjects.</value>
        /// </remarks>
        public static object Converter
        {
            get { return converter; }
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ObjectProvider<Image> Image
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
            }
        }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The source.</param>
        /// <returns>
        /// A <see cref="ImageParameters" /> parameters created from values specified.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Argument can be null")]
        private static object Convert(object[] values)
        {
            // Values beyond the first two are ignored, unlike the other parameter converters,
            // which require an exact count.
            if (values.Length < 2)
            {
                return null;
            }

            // The image comes first and the document context second, the reverse of the order the
            // constructor takes.
            ObjectProvider<Image> images = ObjectProvider<Image>.TryCreate(values[0]);

            if (images == null)
            {
                return null;
            }

            // The context is checked only after the image, so a missing image gives null whatever
            // the second value is.
            IDocumentContext documentContext = values[1] as IDocumentContext;

            if (documentContext == null)
            {
                return null;
            }

            return new ImageParameters(documentContext, images);
        }
    }
}
