using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;
using MathNet.Numerics.LinearAlgebra.Double;

namespace Alrinor.Sprout.Pcl.Shapes
{
    /// <summary>
    /// Point cloud point as native LAS point
    /// </summary>
    [DefaultMember("Item"), SuppressMessage("ReSharper", "StyleCop.CSharp.OrderingRules", Justification = "Reviewed.")]
    public sealed class PointCloudPoint : Point3
    {
        /// <summary>
        /// The point color
        /// </summary>
        private Color? color;

        /// <summary>
        /// The point intensity
        /// </summary>
        private double? intensity;

        /// <summary>
        /// The point signal-to-noise ratio
        /// </summary>
        private double? snr;

        /// <summary>
        /// The point column index if known
        /// </summary>
        private int? columnIndex;

        /// <summary>
        /// The point row index if known
        /// </summary>
        private int? rowIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="PointCloudPoint" /> class.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1645:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Reviewed.")]
        public PointCloudPoint(double x, double y, double z)
            : base(x, y, z, DimensionKind.XYZ)
        {
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>
        /// The color or <c>null</c> if undefined.
        /// </value>
        public Color? Color
        {
            // A null color means the point has no color, as distinct from black.
            get
            {
                return color;
            }
            
            set
            {
                color = value;
            }
        }

        /// <summary>
        /// Gets or sets the intensity.
        /// </summary>
        /// <value>
        /// The intensity or <c>null</c> if undefined.
        /// </value>
        public double? Intensity
        {
            // Null means no intensity was recorded, as distinct from 0.
            get
            {
                return intensity;
            }

            set
            {
                intensity = value;
            }
        }

        /// <summary>
        /// Gets or sets the signal-to-noise-ratio.
        /// </summary>
        /// <value>
        /// The signal-to-noise-ratio or <c>null</c> if undefined.
        /// </value>
        public double? Snr
        {
            // Null means no signal-to-noise ratio is known.
            get
            {
                return snr;
            }

            set
            {
                snr = value;
            }
        }

        /// <summary>
        /// Gets or sets the index value of this point in its corresponding scan row or column 
        /// </summary>
        /// <value>
        /// The index value or <c>null</c> if hold no valid value
        /// </value>
        public int? ColumnIndex
        {
            get
            {
                // Null means the column index is unknown.
                return columnIndex;
            }

            set
            {
                columnIndex = value;
            }
        }

        /// <summary>
        ///  Gets or sets the index value of the scan line row or the source swath that this point belongs to 
        /// </summary>
        /// <value>
        /// The index value or <c>null</c> if hold no valid value
        /// </value>
        public int? RowIndex
        {
            get
            {
                // Null means the row or swath index is unknown.
                return rowIndex;
            }
            
            set
            {
                rowIndex = value;
            }
        }
    }
}
