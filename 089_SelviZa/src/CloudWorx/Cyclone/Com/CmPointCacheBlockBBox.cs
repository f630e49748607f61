using EvraVan;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone.Com
{
	public static partial class CmPointCacheBlock
	{
		/// <summary>
		/// The block's own box as its two corners, and the centre of its transformed box.
		/// </summary>
		public static int GetBBox(ICyComPointCacheBlock iThis, out Point3D min, out Point3D max, out Vector3D center)
		{
			Point3D[] oBox, tBox;
			Vector3D offset;
			int code = GetBBox(iThis, out oBox, out tBox, out offset);
			min = max = Point3D.Origin;
			center = Vector3D.ZeroVector;
			if (code != 0 || oBox == null) return code == 0 ? -1 : code;
			min = oBox[0];
			max = oBox[1];
			center = 0.5 * ((tBox[0] - Point3D.Origin) + (tBox[1] - Point3D.Origin));
			return 0;
		}
	}
}
