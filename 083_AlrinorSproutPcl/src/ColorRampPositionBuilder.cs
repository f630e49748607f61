using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Pcl
{
    /// <summary>
    /// Utility class to build point cloud color ramp positions converted to PCL color ramp positions.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public sealed partial class ColorRampPositionBuilder
    {
        /// <summary>
        /// Converts the optional given point cloud color ramp positions to native PCL color ramp positions based on the given default color ramp as needed.
        /// </summary>
        /// <param name="pointCloudColorRampPositions">
        /// Optional list of color ramp position defined as the range percentages with a corresponding color, usually found on the point cloud resource
        /// <see cref="Alrinor.Sprout.Pcl.Shapes.PointCloud"/> 
        /// </param>
        /// <param name="defaultColorRamp">
        /// The default <see cref="Alrinor.Sprout.Media.ColorRamp"/> to be used when no point cloud color ramp positions were specified
        /// </param>
        /// <param name="colorRampPositions">
        /// Receives the optional and converted point cloud color ramp positions or the positions from the default color ramp converted to native PCL color ramp positions
        /// </param>
        /// <param name="rescale">
        /// Flag whether the converted color ramps should be rescale inside the PCL library
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// When no point cloud color ramp positions were specified then the <paramref name="defaultColorRamp"/> argument can not be null
        /// </exception>
        /// <exception cref="System.InvalidCastException">
        /// The first and last element of the color ramp positions must point to the maximum negative and maximum positive value of their domain respectively
        /// </exception>
        /// <exception cref="System.NotSupportedException">
        /// At most 8 color ramp positions are supported due to PCL implementation decision
        /// </exception>
        [SecurityCritical]
        public static void ToColorRampPositions(IList<PointCloudColorRampPosition> pointCloudColorRampPositions, ColorRamp defaultColorRamp, IntPtr colorRampPositions, [MarshalAs(UnmanagedType.U1)] bool rescale)
        {
            // A non-empty list from the point cloud always wins, and the default ramp is then not
            // needed and may be null.
            if (pointCloudColorRampPositions != null && pointCloudColorRampPositions.Count > 0)
            {
                // Conversion goes through another overload of this partial class, which takes the
                // list directly.
                ToColorRampPositions(pointCloudColorRampPositions, colorRampPositions, rescale);
            }
            else
            {
                // A null or empty point cloud list with no default ramp leaves nothing to convert,
                // so this throws.
                if (defaultColorRamp == null)
                    throw new ArgumentNullException("defaultColorRampItems");

                // Conversion goes through another overload that takes the ramp itself.
                ToColorRampPositions(defaultColorRamp, colorRampPositions, rescale);
            }
        }
    }
}
