/*
 * Builds ImageGroupParameters from an object array in which the document context comes first and,
 * by position, an image group, an image collection and a TPS instrument setup collection may
 * follow. The static Convert method is wrapped once in a one-way converter and exposed through
 * Converter. The constructor only stores the providers it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Parameters for an ImageGroupModel. Can contain an ImageGroup and/or Images and/or TPSInstrumentSetup.
    /// </summary>
    public sealed class ImageGroupParameters : GenericCommandParameters
    {
        #region Static Fields

        /// <summary>
        /// Lazy defers creating the converter until Converter is first read, and every later read
        /// returns that same instance.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        #endregion

        #region Constructors and Destructor

        public ImageGroupParameters(Workspace.ObjectProvider<Dom.Imaging.ImageGroup> imageGroup, IEnumerable<Workspace.ObjectProvider<Dom.Imaging.Image>> images, IEnumerable<Workspace.ObjectProvider<TPSInstrumentSetup>> tpsInstrumentSetups, IDocumentContext documentContext) : base(documentContext)
        {
            ImageGroup = imageGroup;
            Images = images;
            TPSInstrumentSetups = tpsInstrumentSetups;
        }

        #endregion

        #region Public Properties

        public static object Converter
        {
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Gets or sets the domain object provider of the ImageGroup that is used during initialisation.
        /// </summary>
        public Workspace.ObjectProvider<Dom.Imaging.ImageGroup> ImageGroup { get; set; }

        /// <summary>
        /// Gets or sets the domain object providers of the Images that are used during initialisation.
        /// </summary>
        public IEnumerable<Workspace.ObjectProvider<Dom.Imaging.Image>> Images { get; set; }

        /// <summary>
        /// Gets or sets the domain object providers of the TPSInstrumentSetups that are used during initialisation.
        /// </summary>
        public IEnumerable<Workspace.ObjectProvider<TPSInstrumentSetup>> TPSInstrumentSetups { get; set; }

        #endregion

        #region Methods

        private static object Convert(object[] values)
        {
            if (values.Length == 0)
                return null;

            // A missing or wrongly typed first element gives null instead of parameters, so any
            // result that is returned carries a document context.
            var documentContext = values[0] as IDocumentContext;
            if (documentContext == null)
                return null;

            Dom.Imaging.ImageGroup imageGroup;

            switch (values.Length)
            {
                // A single value, or more than four values, reaches this case and gives parameters
                // with no image group, images or setups.
                default:
                    return new ImageGroupParameters(null, null, null, documentContext);

                // With two values only the image group is read, and the break leads to the final
                // return, which wraps it.
                case 2:
                    // The as cast gives null when the element is not an ImageGroup, and that null
                    // is passed on in place of a provider.
                    imageGroup = values[1] as Dom.Imaging.ImageGroup;
                    break;

                case 3:
                    imageGroup = values[1] as Dom.Imaging.ImageGroup;
                    var images = values[2] as IEnumerable<Dom.Imaging.Image>;
                    // Select is deferred, so TryCreate runs again each time Images is enumerated,
                    // and its results are kept exactly as it returns them.
                    return new ImageGroupParameters(imageGroup != null ? Workspace.ObjectProvider<Dom.Imaging.ImageGroup>.TryCreate(imageGroup) : null, images != null ? images.Select(Workspace.ObjectProvider<Dom.Imaging.Image>.TryCreate) : null, null, documentContext);

                case 4:
                    imageGroup = values[1] as Dom.Imaging.ImageGroup;
                    var imagesCollection = values[2] as IEnumerable<Dom.Imaging.Image>;
                    var tpsInstrumentSetups = values[3] as IEnumerable<TPSInstrumentSetup>;
                    // A fourth value adds the setup collection. For example, {context, group,
                    // null, setups} gives a null Images but providers for the group and the
                    // setups.
                    return new ImageGroupParameters(imageGroup != null ? Workspace.ObjectProvider<Dom.Imaging.ImageGroup>.TryCreate(imageGroup) : null, imagesCollection != null ? imagesCollection.Select(Workspace.ObjectProvider<Dom.Imaging.Image>.TryCreate) : null, tpsInstrumentSetups != null ? tpsInstrumentSetups.Select(Workspace.ObjectProvider<TPSInstrumentSetup>.TryCreate) : null, documentContext);
            }

            return new ImageGroupParameters(imageGroup != null ? Workspace.ObjectProvider<Dom.Imaging.ImageGroup>.TryCreate(imageGroup) : null, null, null, documentContext);
        }

        #endregion
    }

}
