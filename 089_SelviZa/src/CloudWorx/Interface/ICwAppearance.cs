using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Clouldworx internal use.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb705b1-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwAppearance
	{
		/// <summary>
		/// Clouldworx internal use.
		/// </summary>
		CwRGBA DiffusionColor
		{
			// This is one of three colour slots that make up the appearance, together with
			// SpecularColor and EmmisiveColor. Each one is read and written on its own.
			get;
			set;
		}

		/// <summary>
		/// Clouldworx internal use.
		/// </summary>
		CwRGBA SpecularColor
		{
			get;
			set;
		}

		/// <summary>
		/// Clouldworx internal use.
		/// </summary>
		CwRGBA EmmisiveColor
		{
			// The spelling of EmmisiveColor is part of the public dual COM interface, so renaming
			// it changes the contract for existing callers.
			get;
			set;
		}

		/// <summary>
		/// Clouldworx internal use.
		/// </summary>
		float Shininess
		{
			// The interface declares no range for Shininess, so any float can be passed through to
			// the implementation.
			get;
			set;
		}

		/// <summary>
		/// Clouldworx internal use.
		/// </summary>
		float Transparency
		{
			// Transparency is a plain float with no declared range. How it relates to the alpha
			// channel of the CwRGBA colours is not stated here.
			get;
			set;
		}
	}
}
