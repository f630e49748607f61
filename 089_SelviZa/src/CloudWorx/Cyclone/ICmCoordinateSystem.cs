/*
 * Read-only view of one coordinate system: a name, a CmRigidTxf transform and a flag telling
 * whether it is the current one.
 */
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using AlgTypes = SelviZa.LinearAlgebra;
using CoreTypes = SelviZa.CycloneModel.Core;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using IntfTypes = SelviZa.CloudWorx.Interface;
using LinAlgTypes = SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	public interface ICmCoordinateSystem
	{
		string Name { get; }

		ComTypes.CmRigidTxf Txf { get; }

		bool IsCurrent { get; }

	} //end of interface ICmCoordinateSystem
}
