using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// An interface representing image only access
	/// - either from disk
	/// - or after rendering.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb7055d-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwBitmapWithDepth
	{
		/// <summary>Clouldworx internal use.</summary>
		int Width
		{
			// Width and Height give the image size, and the BitmapData and DepthData buffers are
			// read together with them.
			get;
		}

		/// <summary>Clouldworx internal use.</summary>
		int Height
		{
			get;
		}

		/// <summary>Clouldworx internal use.</summary>
		byte[] BitmapData
		{
			// This is a byte array sent across COM. Its layout per pixel is not declared, so
			// derive the stride from Width and the buffer length.
			get;
		}

		/// <summary>Clouldworx internal use.</summary>
		float[] DepthData
		{
			// DepthData is a separate float buffer. The interface does not tie its length to Width
			// times Height.
			get;
		}
	}
}
