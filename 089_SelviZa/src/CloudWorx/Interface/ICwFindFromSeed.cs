using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Interface to Find Tools.  These tools use the model to create shapes from each seed  
	/// point - and then use the various properties of the collection of shapes to determine 
	/// a "best" shape.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70425-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwFindFromSeed
	{
		/// <summary>
		/// Set single seed point.
		/// </summary>
		/// <param name="p_seed">Seed point for an file.</param>
		void SetSeedPoint(CwDouble3D p_seed);

		/// <summary>
		/// Set seed points.
		/// </summary>
		/// <param name="p_seeds">Collection of seed points (such as a polygon outlining a wall).</param>
		void SetSeedPoints(CwDouble3D[] p_seeds);

		/// <summary>
		/// Max error between the seed point and the shape.
		/// If set to zero then no boundary is present.
		/// </summary>
		double MaxRMSError{ set; }

		/// <summary>
		/// Execute and monitor the Finder.
		/// </summary>
		/// <returns>The progress monitor for the findting procedure.</returns>
		ICwProgressMonitor ExecuteAndMonitor();
		
		/// <summary>
		/// Run the find operation.
		/// </summary>
		/// <returns>The results of the find operation.</returns>
		ICwFitResult Execute();
	}
}
