using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Teigha.Core;
using Teigha.TD;

namespace Alrinor.Sprout.Data.Oda
{
    /// <summary>
    /// Singleton class providing the settings applied to imported data.
    /// </summary>
    internal sealed class Settings
    {
        /// <summary>
        /// Lazy gives thread-safe creation on first access, so every caller shares one instance.
        /// </summary>
        private static readonly Lazy<Settings> InstanceField = new Lazy<Settings>(() => new Settings());

        private Settings()
        {
        }

        public static Settings Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        /// <summary>
        /// Gets the coordinate system that will be applied to the imported data.
        /// </summary>
        public CoordinateSystemKind CoordinateSystemKind
        {
            get
            {
                // Imported data is always placed in project-local coordinates, datum and height;
                // no source georeferencing is applied.
                return CoordinateSystemKind.Local;
            }
        }

        /// <summary>
        /// Gets the geodetic datum that will be applied to the imported data.
        /// </summary>
        public GeodeticDatumKind GeodeticDatumKind
        {
            get
            {
                return GeodeticDatumKind.Local;
            }
        }

        /// <summary>
        /// Gets the height system that will be applied to the imported data.
        /// </summary>
        public HeightKind HeightKind
        {
            get
            {
                return HeightKind.ProjectLocal;
            }
        }

        /// <summary>
        /// Gets the color that has been assigned to layer 0 in a source design file.
        /// </summary>
        public Color LayerZeroColor
        {
            get
            {
                Color color;

                // The OdCmColor is disposed inside the using block, so the converted colour must
                // be read before leaving it.
                using (var odaColor = new OdCmColor()) {
                    // Colour index 7 is the standard AutoCAD index for the default layer-zero
                    // colour; ToColor converts it to the product colour type.
                    odaColor.setColorIndex(7);

                    color = odaColor.ToColor();
                }

                return color;
            }
        }

        /// <summary>
        /// Gets the feature style that will be overlayed on the layer zero only.
        /// </summary>
        public FeatureStyle LayerZeroStyle
        {
            get
            {
                // Transparent shading leaves only the stroke visible, so layer-zero entities show
                // as outlines in the layer-zero colour.
                return new FeatureStyle() { ShadingColor = Color.Transparent, StrokeColor = Instance.LayerZeroColor };
            }
        }

        public bool SaveThumbnailImage
        {
            get { return true; }
        }
    }
}
