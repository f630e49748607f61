using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>Results of a Find or Fit operation.</summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70405-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwFitResult
	{
		/// <summary>Quality assessment for the fitting operation.</summary>
		ICwFitQuality FitQuality 
		{ 
			// FitQuality describes the whole operation, not each geometry.
			get;
		}

		/// <summary>The count of geometires as the result of the fitting operation.</summary>
		int GeometryCount
		{ 
			// GeometryCount bounds GetGeometryAt to indices 0 through GeometryCount minus 1. It
			// can be 0 when nothing was fitted.
			get;
		}

		/// <summary>
		/// Access to the fit result by index.
		/// </summary>
		/// <param name="p_index">Index of the fit result to query.</param>
		/// <returns>The geometry at the specified index.</returns>
		ICwGeometricObj GetGeometryAt(int p_index);
	}
}
