using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Factory for handling clash detection between two geometries.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70415-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwClashFactory :ICwFactory
	{
		/// <summary>
		/// Create a cell enumerator.
		/// </summary>
		/// <param name="p_project">Valid project handle.</param>
		/// <param name="p_cellSize">Dimension of a grid cell.</param>
		/// <param name="p_maxCells">Maximum number of cells to create.</param>
		/// <param name="p_clippedOnly">Generate only cells for clipped regions.</param>
		/// <returns>The cell enumerator.</returns>
		ICwCellEnumerator CreateCells(ICwProject p_project, double p_cellSize, int p_maxCells, bool p_clippedOnly);
        
		/// <summary>
		/// Create a clash detection tool.
		/// </summary>
		/// <param name="p_project">Valid project handle.</param>
		/// <returns>The clash tool.</returns>
		ICwClashTool CreateClashTool(ICwProject p_project);

		/// <summary>
		/// Create a clash detection tool.  And adjust the SetSourcePoints default density to
		/// scale by the supplied scale.
		/// </summary>
		/// <param name="scale">Internal use.</param>
		/// <returns>The clash tool.</returns>
		ICwClashTool CreateExtClashTool(double scale);

		/// <summary>
		/// Enumerator for point clusters.
		/// With several points in custom clipping fences a point cluster can be detected.
		/// </summary>
		/// <param name="p_points">Collection of points to compute a point cluster for.</param>
		/// <param name="minClusterDist">Specifies the neighbour distance between two points.</param>
		/// <param name="minSpacing">Minimum distance (number of voxels) for two points to be classified as cluster.</param>
		ICwClusterEnumerator CreatePointCluster(CwDouble3D[] p_points, double minClusterDist, double minSpacing);
	}
}
