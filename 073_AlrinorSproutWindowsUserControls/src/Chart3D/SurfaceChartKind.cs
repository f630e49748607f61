/*
 * Surface chart kinds numbered from one; the default value zero names no kind.
 */
namespace Alrinor.Sprout.Windows.UserControls.Chart3D
{
	public enum SurfaceChartKind
	{
		Surface = 1,
		Mesh,
		MeshZ,
		Waterfall
	}
}
