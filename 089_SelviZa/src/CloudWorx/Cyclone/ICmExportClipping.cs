/*
 * Read access to export clipping settings: GetClipping returns the clip tool and GetPlanes returns
 * a collection of CmPlane values. Both members are parameterless.
 */
using System.Collections.Generic;

using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using AlgTypes = SelviZa.LinearAlgebra;
using CoreTypes = SelviZa.CycloneModel.Core;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using IntfTypes = SelviZa.CloudWorx.Interface;
using LinAlgTypes = SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Managed Interface to PointCloud.PointBlocks::CExportClipping class
	/// </summary>
	public interface ICmExportClipping
	{
		CoreTypes.ICmClipTool GetClipping();

		ICollection<CoreTypes.CmPlane> GetPlanes();
	}
}
