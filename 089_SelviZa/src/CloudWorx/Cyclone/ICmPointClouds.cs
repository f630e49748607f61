using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using GeomTypes = SelviZa.CycloneModel.Geometry;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Called once per point cloud while colour settings are loaded.
	/// </summary>
	public delegate void LoadColorSettingDelegate(CmPointCloud pointCloud);

	/// <summary>
	/// Interface Wrapper Class for CmPointClouds class.
	/// </summary>
	public interface ICmPointClouds
	{
		void LoadColorSettings();
	}
} // namespace SelviZa.CloudWorx.Cyclone
