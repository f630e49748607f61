using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Access to possible color mappings for rendering.
	/// Color mapping allows to color the rendering process.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    [GuidAttribute("7bb70469-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwColorMappingFactory : ICwFactory
	{
		/// <summary>
		/// Create a single colored mapping for rendering.
		/// </summary>
		/// <param name="p_color">Defines the color to render with.</param>
		/// <returns>Color mapping to apply with the rendering process.</returns>
		ICwColorMapping CreateSingleColor(CwRGBA p_color);

		/// <summary>
		/// Create a colored mapping to render true colors.
		/// </summary>
		/// <param name="p_scheme">Influences how bright the point will get.</param>
		/// <param name="p_minMapValue">The color range operations to work with (similar to high and low filter).</param>
		/// <param name="p_maxMapValue">Maximum value to be considered.</param>
		/// <returns>Color mapping to apply with the rendering process.</returns>
		ICwColorMapping CreateTrueColor(ColorMappingScheme p_scheme, double p_minMapValue, double p_maxMapValue);

		/// <summary>
		/// Create colored mapping with eventual measured intensity values used.
		/// </summary>
		/// <param name="p_scheme">Influences how bright the point will get.</param>
		/// <param name="p_minMapValue">The minimum intensity value (below this value the points won't be rendered).</param>
		/// <param name="p_maxMapValue">The maximum intensity value (above this value the points might be rendered white)</param>
		/// <returns>Color mapping to apply with the rendering process.</returns>
		ICwColorMapping CreateIntensityMap(ColorMappingScheme p_scheme, double p_minMapValue, double p_maxMapValue);

		/// <summary>
		/// Create a color mapping that considers the distance from a certain plane.
		/// </summary>
		/// <param name="p_scheme">Influences how bright the point will get.</param>
		/// <param name="p_start">Value the height is measured with.</param>
		/// <param name="p_delta">To categorize effects like spectral or contour interval (default is colored).</param>
		/// <param name="p_origin">Point to center on (plane const normal),world.</param>
		/// <param name="p_normal">Take normal direction into account (vector to height determination).</param>
		/// <returns>Color mapping to apply with the rendering process.</returns>
		ICwColorMapping CreateElevationMap(ColorMappingScheme p_scheme, double p_start, double p_delta, CwDouble3D p_origin, CwDouble3D p_normal);

		/// <summary>
		/// Create a color mapping that considers the distance from a certain operating point.
		/// </summary>
		/// <param name="p_scheme">Influences how bright the point will get.</param>
		/// <param name="p_start">Value the distance is measured with.</param>
		/// <param name="p_delta">To categorize effects like spectral or contour interval (default is colored).</param>
		/// <param name="p_origin">Reference point to center on.</param>
		/// <returns>Color mapping to apply with the rendering process.</returns>
		ICwColorMapping CreateDistanceMap(ColorMappingScheme p_scheme, double p_start, double p_delta, CwDouble3D p_origin);

		/// <summary>
		/// This color map is intended for use where a color is expected but there is no point color information.
		/// </summary>
		/// <param name="p_scheme">Color scheme to use.</param>
		/// <param name="p_minMapValue">The minimum intensity range to be considered.</param>
		/// <param name="p_maxMapValue">The maximum intensity range to be considered.</param>
		/// <returns>Color mapping to apply with the rendering process.</returns>
		ICwColorMapping CreateUnspecifiedColor(ColorMappingScheme p_scheme, double p_minMapValue, double p_maxMapValue);
	}
}
