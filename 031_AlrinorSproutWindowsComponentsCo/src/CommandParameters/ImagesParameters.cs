namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Imaging;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The <see cref="ImagesParameters"/> is a command parameter that specifies a list of IImages.
    /// </summary>
    public sealed class ImagesParameters : GenericCommandParameters
    {
        /// <summary>
        /// Backing field for converter.
        /// </summary>
        private static readonly Lazy<object> ConverterField =
            new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Initializes a new instance of the <see cref="ImagesParameters"/> class.
        /// </summary>
        /// <param name="documentContext"> The document context. </param>
        /// <param name="images"> The images.</param>
        public ImagesParameters(IDocumentContext documentContext, IEnumerable<IImage> images)
            : base(documentContext)
        {
            // Null is rejected here, but the public setter below can still assign null later.
            this.Images = images ?? throw new ArgumentNullException("images");
        }

        /// <summary>
        /// Gets the converter from an array to this command parameter.
        /// </summary>
        public static object Converter
        {
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Gets or sets the images.
        /// </summary>
        public IEnumerable<IImage> Images { get; set; }

        /// <summary>
        /// Converts an object array to this command parameter.
        /// </summary>
        /// <param name="values"> The values. </param>
        /// <returns> The <see cref="ImagesParameters"/>. </returns>
        private static object Convert(object values)
        {
            // The cast assumes an object array; other input throws rather than returning null.
            if (((object[])values).Length < 1)
            {
                return null;
            }

            // Unlike the other converters, the images come first and the document context second.
            object sourceObject = ((object[])values)[0];
            var imagesList = new List<IImage>();

            // A single-element array always yields null, because the document context is required.
            if (((object[])values).Length >= 2)
            {
                IDocumentContext documentContext = ((object[])values)[1] as IDocumentContext;
                if (documentContext == null)
                {
                    return null;
                }

                // A collection is checked before a single image, so an object that is both is
                // taken as a collection.
                var images = sourceObject as IEnumerable<IImage>;
                if (images != null)
                {
                    imagesList.AddRange(images);
                }
                else
                {
                    var image = sourceObject as IImage;
                    if (image != null)
                    {
                        imagesList.Add(image);
                    }
                }

                // An empty selection, or a source that is neither an image nor a collection of
                // images, gives null instead of a parameter with no images.
                if (imagesList.Count != 0)
                {
                    return new ImagesParameters(documentContext, imagesList);
                }
            }

            return null;
        }
    }
}
