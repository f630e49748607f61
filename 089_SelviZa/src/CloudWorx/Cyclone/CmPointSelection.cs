/*
 * Declares the contracts for reading stored point data and for acting on point blocks. The three
 * traverser interfaces share the MoveNext, Current and Reset shape of an enumerator without
 * implementing IEnumerator. Each yields a different item: raw byte records, single Point3D values,
 * or CmPointVisualBlock batches. ICmPointBlocks gathers bounding boxes, renderer tuning, ray
 * picking, fence segmentation and block statistics.
 */
using System.Collections;

using LinAlgTypes = SelviZa.LinearAlgebra; 
using GeomTypes = SelviZa.CycloneModel.Geometry;
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using CoreTypes = SelviZa.CycloneModel.Core;
using AlgTypes = SelviZa.LinearAlgebra;
using IntfTypes = SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.Cyclone
{
	public interface ICmPointBinaryTraverser
	{
		byte[] Current { get; }

		bool MoveNext();

		void Reset();

	}

	public interface ICmPointTraverser
	{
		LinAlgTypes.Point3D Current { get; }

		bool MoveNext();

		void Reset();
	}

	public interface ICmPointBlocks
	{
		CoreTypes.CmBbox3d Bbox { get; }
		CoreTypes.CmBbox3d Vbox { get; }

		int OptimizeForRenderer(int flag);

		/// <summary>
		/// Takes the pick as a ray, an origin point plus a direction vector, rather than as screen
		/// coordinates, together with a tolerance and a perspective flag.
		/// </summary>
		bool PickPoint(
			LinAlgTypes.Point3D pickorg, 
			LinAlgTypes.Vector3D pickray, 
			double error, 
			bool perspective, 
			CmPickRecord pickRec);

		int SegmentByFence(
			CmView pView, 
			CmFenceData fence, 
			ComTypes.CmDbRef rPointset, 
			System.Collections.Generic.List<LinAlgTypes.Point3D> fencePts);
		/// <summary>
		/// Takes the same inputs as SegmentByFence plus fenceRefSet, a CmSet of database
		/// references.
		/// </summary>
		int SegmentAllByFence(
			CmView pView, 
			CmFenceData fence, 
			ComTypes.CmDbRef rPointset, 
			System.Collections.Generic.List<LinAlgTypes.Point3D> fencePts, 
			CmSet<ComTypes.CmDbRef> fenceRefSet);

		int GetBlockStats (int maxLodLevel, ref string buffer, int maxlen);

		/// <param name="blockIds">sparse list of block Ids</param>
		System.Collections.Generic.IList<int> GetPointBlockIndicesOfView(System.Collections.Generic.IEnumerable<ComTypes.CmBlockId> blockIds);
	}

	public interface ICmPointVisualBlock
	{
		LinAlgTypes.Point3D[] Points { get; }

		GeomTypes.RGBA[] Colors { get; }

		int Fill { get; }
	}


	public interface ICmPointVisualTraverser
	{
		CmPointVisualBlock Current { get; }

		bool MoveNext();

		void Reset();
	}
} // namespace SelviZa.CloudWorx.Cyclone
