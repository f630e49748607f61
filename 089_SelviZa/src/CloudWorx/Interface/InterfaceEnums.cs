/*
 * COM-visible enumerations for bitmap format, box corner selection, color mapping mode and scheme,
 * and draw purpose. Each carries a fixed Guid, so its COM type identity stays the same between
 * builds.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SelviZa.CloudWorx.Interface
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705e5-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	public enum BitmapFormat
	{
		NoBitmap = 0,
		RGB = 1,
		RGBA = 2,
		RRGGBBScanlines = 3
	}

	/// <summary>
	/// Every Low member is 0, and the High members are 1, 2 and 4, so a corner index is the sum of
	/// its High bits. For example, XHigh | ZHigh is 5 and the all-low corner is 0; ToString of 0
	/// may print any of the zero names.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705dd-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[Flags]
	public enum BoxCornerMask
	{
		XLow = 0,
		XHigh = 1,
		YLow = 0,
		YHigh = 2,
		ZLow = 0,
		ZHigh = 4
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705f1-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	public enum ColorMappingMode
	{
		Unspecified = 0,
		ColorFromScanner = 1,
		IntensityMap = 2,
		ElevationMap = 3,
		DistanceMap = 4,
		SingleColor = 5,
		/// <summary>
		/// MaxValue shares 5 with SingleColor, so the last real mode and the bound are the same
		/// number.
		/// </summary>
		MaxValue = 5
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705f5-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	public enum ColorMappingScheme
	{
		Unspecified = 0,
		MultiHue = 1,
		GrayScale = 2,
		Red = 3,
		Green = 4,
		Blue = 5,
		Geomatic_BGBrO = 6,
		Geomatic_BrGW = 7,
		Geomatic_BGYBrPW = 8,
		Geomatic_BGYR = 9,
		/// <summary>
		/// MaxValue equals Geomatic_BGYR (9), the last real scheme.
		/// </summary>
		MaxValue = 9
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705e9-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	public enum DrawPurpose
	{
		Summary = 0,
		Visible = 1,
		Dynamic = 2,
		Plot = 3
	}
}
