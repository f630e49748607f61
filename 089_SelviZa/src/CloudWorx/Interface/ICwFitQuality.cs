using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Results of a Find or Fit operation.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70401-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwFitQuality
	{
		/// <summary>True if the fit or find was successful.</summary>
		bool Successful 
		{ 
			// Check Successful before relying on StdDeviation or NumberPoints.
			get; 
		}

		/// <summary>The std deviation of the subset.</summary>
		double StdDeviation
		{
			// StdDeviation is computed over the fitted subset only, which is NumberPoints points,
			// not over all input points.
			get;
		}

		/// <summary>The number of points successfully subjected to the fitting operation.</summary>
		int NumberPoints
		{
			// NumberPoints can be smaller than the input count, because only points that were
			// successfully fitted are counted.
			get;
		}
	}
}
