using SelviZa.PrivateUtilities.Native;

using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using AlgTypes = SelviZa.LinearAlgebra;
using CoreTypes = SelviZa.CycloneModel.Core;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using IntfTypes = SelviZa.CloudWorx.Interface;
using LinAlgTypes = SelviZa.LinearAlgebra;

using Debug = System.Diagnostics.Debug;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Numeric values are fixed; if they cross into native code, changing them breaks the mapping.
	/// </summary>
	public enum SchemeType
	{
		GRAYSCALE_MAP = 0,
		HUE_MAP = 1,
		GREEN_MAP = 2,
		RED_MAP = 3,
		BLUE_MAP = 4,
		STORED_MAP = 5,
		IMAGE_MAP = 6,
		/// <summary>
		/// Count sentinel, not a real scheme; valid schemes are 0 to 6.
		/// </summary>
		MAX_MAP = 7,
		BW_SCALE = GRAYSCALE_MAP,
		RED_SCALE = RED_MAP,
		GREEN_SCALE = GREEN_MAP,
		BLUE_SCALE = BLUE_MAP
	}

	/// <summary>
	/// Used as the type of ICmViewAttributes.ColorMapMode.
	/// </summary>
	public enum IntensityMapMode
	{
		IMAP_OFF = 0,   // no color map is associated with point data. Applies to either RGB or intensity data
		IMAP_ON = 1,    // a map is present but not applied. Applies to either rgb or intensity data
		IMAP_ORIG = 2,  // Display intensity w/ original colors. Only intensity attribute to use
		IMAP_APPR = 3   // Display rgb with replaced intensity. Only applies to rgb attribute
	}
}
