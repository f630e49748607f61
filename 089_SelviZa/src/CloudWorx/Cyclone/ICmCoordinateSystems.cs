/*
 * Indexed list of coordinate systems read through At. Count bounds the index, and Current is an
 * int rather than a CmCoordinateSystem object.
 */
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using AlgTypes = SelviZa.LinearAlgebra;
using CoreTypes = SelviZa.CycloneModel.Core;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using IntfTypes = SelviZa.CloudWorx.Interface;
using LinAlgTypes = SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	public interface ICmCoordinateSystems
	{
		int Count { get; }

		int Current { get; }

		CmCoordinateSystem At(int index);
	} //end of ICmCoordinateSystems
}
