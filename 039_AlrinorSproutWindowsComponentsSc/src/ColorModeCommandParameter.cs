using Alrinor.Sprout.Media;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Windows.Components.Contracts;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Scanning
{
    /// <summary>
    /// Color mode command parameter
    /// </summary>
    public class ColorModeCommandParameter
    {
        /// <summary>
        /// Nothing here is validated, so the ramp and the document context may be null when the
        /// converter could not read them from the binding.
        /// </summary>
        private PointCloudColorMode mode;
        private Color color;
        /// <summary>
        /// Only the reference is stored, so later edits to the bound list are visible through this
        /// property.
        /// </summary>
        private IList<ColorRampItem> colorRamp;
        private IDocumentContext documentContext;

        /// <summary>
        /// Gets or sets the color mode for the command execution.
        /// </summary>        
        public PointCloudColorMode ColorMode
        {
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>
        /// Gets or sets the color for the command execution.
        /// </summary>
        public Color StrokeColor
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// Gets or sets the color ramps for the command execution.
        /// </summary>
        public IList<ColorRampItem> ColorRamp
        {
            get { return colorRamp; }
            set { colorRamp = value; }
        }

        /// <summary>
        /// Gets or sets the document context for the command execution.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            // A command reading this should check for null before using the document.
            get
            {
                return documentContext;
            }
            set
            {
                documentContext = value;
            }
        }
    }
}
