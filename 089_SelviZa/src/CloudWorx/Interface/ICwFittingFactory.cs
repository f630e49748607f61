using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Collection of fitting tools.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    [GuidAttribute("7bb70435-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwFittingFactory : ICwFactory
	{
		/// <summary>
		/// Plane Fit from Points.
		/// </summary>
		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <returns>The new fitting tool.</returns>
		ICwFitFromPoints CreateFitPlane(ICwProject p_project);

		/// <summary>
		/// Cylinder Fit from Points.
		/// </summary>
		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <returns>The new fitting tool.</returns>
		ICwFitFromPoints CreateFitCylinder(ICwProject p_project);

		/// <summary>
		/// Patch Fit from Points.
		/// </summary>
		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <returns>The new fitting tool.</returns>
		ICwFitPatch CreateFitPatch(ICwProject p_project);

		/// <summary>
		/// Polyline Fit from Points.
		/// </summary>
		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <returns>The new fitting tool.</returns>
		ICwFitPolyline CreateFitPolyline(ICwProject p_project);

		/// <summary>
		/// Plane Find from Points.
		/// </summary>
		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <returns>The new fitting tool.</returns>
		ICwFindFromSeed CreateFindPlane(ICwProject p_project);

		/// <summary>
		/// Cylinder Find from Points.
		/// </summary>
		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <returns>The new fitting tool.</returns>
		ICwFindFromSeed CreateFindCylinder(ICwProject p_project);

		/// <summary>
		/// Patch Find from Points.
		/// </summary>
		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <returns>The new fitting tool.</returns>
		ICwFindPatch CreateFindPatch(ICwProject p_project);
		
		/// <summary>
		/// Flange Find from Points.
		/// </summary>
		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <returns>The new fitting tool.</returns>
		ICwFindFlange CreateFindFlange(ICwProject p_project);

		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <returns>The new fitting tool.</returns>
		ICwFittingTools CreateFittingTools(ICwProject p_project);

		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <returns>The new fitting tool.</returns>
		ICwFindSteel CreateFindSteel(ICwProject p_project);

		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <returns>The new fitting tool.</returns>
		ICwFitSteel CreateFitSteel(ICwProject p_project);

		/// <summary>
		/// Instantiating a custom fitter by name.
		/// </summary>
		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <param name="p_name">Name of the custom fitter (case does not matter).</param>
		/// <returns>The object if it could be instantiated null otherwise.</returns>
		ICwFitFromPoints CreateNamedFitter(ICwProject p_project, string p_name);

		/// <summary>
		/// Instantiating a custom finder by name.
		/// </summary>
		/// <param name="p_project">Project to fetch the current fitting setup from.</param>
		/// <param name="p_name">Name of the custom fitter (case does not matter).</param>
		/// <returns>The object if it could be instantiated null otherwise.</returns>
        ICwFindFromSeed CreateNamedFinder(ICwProject p_project, string p_name);
    }
}
