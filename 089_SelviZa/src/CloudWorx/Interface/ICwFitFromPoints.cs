using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// General base interface for all fitting tools.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70411-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwFitFromPoints
	{
		/// <summary>
		/// Supply subset to the fitting object.
		/// </summary>
		/// <param name="p_iPointEnumerable">Pointer to point iterator to set the input point set.</param>
		void SetPoints(ICwPointEnumerable p_iPointEnumerable);

		/// <summary>
		/// Supply subset to the fitting object.
		/// </summary>
		/// <param name="p_points">List of points to use as input point set.</param>
		void SetPointList(CwDouble3D[] p_points);

		/// <summary>
		/// Indicates the maximum allowed point to shape deviation.
		/// If set to zero then no boundary is present.
		/// </summary>
		double MaxRMSError
		{
			// A value of 0 removes the RMS bound, so a positive value is needed to make the fit
			// reject poorly matching shapes.
			set;
		}
     
		/// <summary>
		/// Fit the point subset to the resulting shape/plane/cylinder/patch/etc.
		/// </summary>
		/// <returns>Progress monitor for the fitting procedure.</returns>
		ICwProgressMonitor ExecuteAndMonitor();

		/// <summary>
		/// Fit the point subset to the resulting shape/plane/cylinder/patch/etc.
		/// </summary>
		/// <returns>Basically an enumerator of ICwGeometricObj</returns>
		ICwFitResult Execute();
	}
}
