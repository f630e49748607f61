using System.Reflection;
using System.Runtime.InteropServices;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Access to the different color mapping methods.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    [GuidAttribute("7bb7046d-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwColorMapping
	{
		/// <summary>Mode to define the color mapping.</summary>
        ColorMappingMode Mode
        {
            // Mode is get-only. It is fixed by the factory method that created the mapping, such
            // as CreateSingleColor or CreateElevationMap.
            get;
        }

		/// <summary>Scheme to define the color mapping - chromatic or grayscale.</summary>
		ColorMappingScheme Scheme
		{
			get;
			set;
		}

		/// <summary>Flag indicating wether to repeat the used colors if count is exceeded.</summary>
		bool RepeatColors
		{
			// RepeatColors decides what happens once ColorCount is used up: cycle through the
			// colours again, or not.
			get;
			set;
		}

		/// <summary>Number of colors.</summary>
		int ColorCount
		{
			get;
			set;
		}

		/// <summary>Adapt map to guarantee uniform distribution of colors. Otherwise colors remain uniform.</summary>
		float GammaCorrection
		{
			// GammaCorrection is a float with no declared neutral value or range.
			get;
			set; 
		}

		/// <summary>Color of the object if ELBMM_SINGLE.</summary>
		CwRGBA SingleColor
		{
			// According to its summary, SingleColor is used only in the single-colour mode.
			get;
			set;
		}

	}
}
