/*
 * Builds a point octree in which each input point is itself a node. Init partitions the point
 * array in place, range by range, into eight octants, and the first point of each octant range
 * becomes that octant's node. Nodes are linked to their parent, first child and next sibling
 * through a parallel array of index records. When requested, all nodes are then renumbered in
 * breadth-first order so coarser depths come first. A parallel int array follows every swap, so
 * each final position maps back to its input index. Box and path queries walk the records, so they
 * need keepIndices.
 */
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;
using SelviZa.CycloneModel.Core;
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
	// Implementation of array Partition.
	public static class CmGeomArrayUtils
	{
		/// <summary>
		/// A predicate delegate.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="left"></param>
		/// <returns></returns>
		public delegate bool PredicateDelegate<T>(ref T left);

		/// <summary>
		/// Partitionning an input array according to the pridicates.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="inputArray"></param>
		/// <param name="indexRecords"></param>
		/// <param name="startIndex"></param>
		/// <param name="length"></param>
		/// <param name="predicateDelegate"></param>
		/// <returns></returns>
		public static int Partition<T>(
			T[] inputArray, int[] indexRecords, int startIndex, int length,
			PredicateDelegate<T> predicateDelegate)
		{
			// A zero length is accepted and returns startIndex, because high starts below low and
			// the loop never runs.
			if (inputArray == null || inputArray.Length == 0 || inputArray.Length < (startIndex + length) ||
				startIndex < 0 || length < 0 || predicateDelegate == null) throw new ArgumentException();

			int low = startIndex;
			int high = startIndex + length - 1;
			// Elements passing the predicate stay in front of low, and failing ones are swapped to
			// the back past high. low is not advanced after a swap, so the element brought in from
			// high is tested next. Example: [T,F,T] from 0 with length 3 swaps positions 1 and 2
			// to give [T,T,F] and returns 2.
			while (low <= high)
			{
				if (!predicateDelegate(ref inputArray[low]))
				{
					// swap
					CmGeomAlgUtils.Swap(ref inputArray[low], ref inputArray[high]);
					// indexRecords is swapped in step with the data, so each slot keeps the input
					// index of the element now stored there.
					CmGeomAlgUtils.Swap(ref indexRecords[low], ref indexRecords[high]);
					high--;
				}
				else low++;
			}
			// low is the first failing position, or startIndex + length when every element passes.
			return low;
		}
	}

	public class CmOctreeBlock
	{
		/// <summary>
		/// Static, so it switches trace output for all blocks at once.
		/// </summary>
		public static bool DebugOctreeOutput = false;

		private int _OctreeDepth = -1;
		/// <summary>
		/// Node points; after a flattened build they are in breadth-first order, otherwise in the
		/// order left by partitioning.
		/// </summary>
		private Point3D[] _OctreePoints;
		/// <summary>
		/// Per-node Parent, Child, Sibling, Depth and Oct records, parallel to _OctreePoints; set
		/// to null after building when _KeepIndices is false.
		/// </summary>
		private CmOctreeIndex[] _OctreeIndecies;
		/// <summary>
		/// Maps a final node position to the position the point had in the input array.
		/// </summary>
		private int[] _OctreeIndex2OriginalIndex;
		/// <summary>
		/// Entry d is the half size of a node box at depth d, halving at each depth from
		/// _OctreeHalfSize.
		/// </summary>
		private double[] _LodErrors;
		/// <summary>
		/// Number of nodes at each depth, with the root counted at depth 0.
		/// </summary>
		private int[] _LodCounts;
		private int _OctreeSize;
		private CmBbox3d _OctreeBox;
		private double _OctreeHalfSize;

		private bool _SupportLodFlattened;
		private bool _KeepIndices;

		/// <summary>
		/// 4096 * 4096 + 64 * 4096 = 17,039,360; Init rejects larger inputs.
		/// </summary>
		private const int MaximumPointsNum = 4096 * 4096 + 64 * 4096;

		/// <summary>
		/// 1e-9 times the scale passed to Init. It is the box inflation margin, and node sizes
		/// below it end the depth count in InitDepthInfo.
		/// </summary>
		private double _MinimalError;
		private int _DebugOutputCount;

		private CmOctreeBlock(Point3D[] points, CmBbox3d octreeBox, bool supportLodFlattened, bool makeCopy, bool keepIndices, double scale)
		{
			Init(points, octreeBox, supportLodFlattened, makeCopy, keepIndices, true, scale);
		}

		/// <summary>
		/// Computes the box from the points and always builds the flattened order. makeCopy is
		/// false, so the caller's array becomes _OctreePoints during the build and partitioning
		/// reorders its elements in place. After flattening, _OctreePoints is replaced by a new
		/// array.
		/// </summary>
		public CmOctreeBlock(Point3D[] points, bool keepIndices, double scale) :
			this(points, null, true, false, keepIndices, scale)
		{
		}

		public CmBbox3d OctreeBox
		{
			get { return _OctreeBox; }
		}

		public bool SupportLodFlattened
		{
			get { return _SupportLodFlattened; }
		}

		public bool KeepIndices
		{
			get { return _KeepIndices; }
		}

		public int OctreeDepth
		{
			get { return _OctreeDepth; }
		}

		public int OctreeSize
		{
			get { return _OctreeSize; }
		}

		public Point3D[] Points
		{
			get { return _OctreePoints; }
		}

		/// <summary>
		/// Works in every build mode, since _OctreeIndex2OriginalIndex is kept even when the index
		/// records are dropped.
		/// </summary>
		public int GetOriginalIndex(int index)
		{
			GuaranteeValidIndex(index);
			return _OctreeIndex2OriginalIndex[index];
		}

		/// <summary>
		/// Each path entry is an octant number chosen at the next depth: the loop moves to the
		/// current node's first child and walks its sibling chain until Oct matches. If a level has
		/// no match, the method returns with blockBox from the last matched level and adds no
		/// points. Otherwise every point in the final node's subtree is added in breadth-first
		/// order. An empty path returns the whole tree with blockBox null.
		/// </summary>
		public void QueryByPath(List<int> octreePath, List<Point3D> resultPoints,
										out CmBbox3d blockBox)
		{
			if (!_KeepIndices) throw new IllegalStateException();
			blockBox = null;
			if (_OctreeSize <= 0) return;

			int index = 0;
			Point3D center = new Point3D();
			for (int ii = 0; ii < octreePath.Count; ii++)
			{
				index = _OctreeIndecies[index].Child;
				if (index == -1) return;
				while (true)
				{
					CmOctreeIndex indexRecord = _OctreeIndecies[index];
					if (indexRecord.Oct == octreePath[ii])
					{
						// halfSize belongs to the matched node, while the center step uses the
						// parent's half size, because GetSubBoxCenter offsets by half of the size
						// it is given.
						double halfSize = GetHalfSizeByDepth(_OctreeIndecies[index].Depth);
						center = GetSubBoxCenter(ref center, GetHalfSizeByDepth(indexRecord.Depth - 1), indexRecord.Oct);
						blockBox = new CmBbox3d(center - new Vector3D(halfSize), center + new Vector3D(halfSize));
						break;
					}
					index = indexRecord.Sibling;
					if (index == -1) return;
				}
			}

			BreadthFirstTraversal(index, delegate(int bfsIndex)
				{
					resultPoints.Add(_OctreePoints[bfsIndex]);
				});
		}

		/// <summary>
		/// startCenter must be the center of the box of the node at startIndex, because every child
		/// center is derived from it. Results are appended to both lists at matching positions, as
		/// node positions in the current order.
		/// </summary>
		public void QueryByBox(int startIndex, ref Point3D startCenter, CmBbox3d bbox,
										List<Point3D> resultPoints, List<int> resultIndices)
		{
			if (!_KeepIndices) throw new IllegalStateException();

			GuaranteeValidIndex(startIndex);
			double halfSize = GetHalfSizeByDepth(_OctreeIndecies[startIndex].Depth);	// Half size of the current box.
			CmBbox3d box = new CmBbox3d(startCenter - new Vector3D(halfSize), startCenter + new Vector3D(halfSize));
			if (bbox.Contains(box))
			{
				// Complete box inside. Breadth first search without box tests.
				BreadthFirstTraversal(startIndex, delegate(int bfsIndex)
					{
						resultPoints.Add(_OctreePoints[bfsIndex]);
						resultIndices.Add(bfsIndex);
					});
			}
			else if (box.IsIntersecting(bbox))
			{
				// The box only partly overlaps, so the node's own point is tested alone, and then
				// each child in the sibling chain is tested by recursion.
				if (bbox.Contains(_OctreePoints[startIndex]))
				{
					resultPoints.Add(_OctreePoints[startIndex]);
					resultIndices.Add(startIndex);
				}

				int child = _OctreeIndecies[startIndex].Child;
				while (child != -1)
				{
					Point3D newCenter = GetSubBoxCenter(ref startCenter, halfSize, _OctreeIndecies[child].Oct);
					QueryByBox(child, ref newCenter, bbox, resultPoints, resultIndices);		// Recursion.

					child = _OctreeIndecies[child].Sibling;
				}
			}
			// Else outside, do nothing.
		}

		/// <summary>
		/// Visits the start node, then its descendants level by level. A node's children are found
		/// by following Child and then each Sibling link until -1.
		/// </summary>
		private void BreadthFirstTraversal(int startIndex, TraversalActionDelegate actionDelegate)
		{
			if (_OctreeIndecies == null) throw new IllegalStateException();

			if (startIndex < 0 || startIndex >= _OctreeSize || _OctreeSize <= 0) throw new ArgumentException();

			// First in first out.
			Queue<int> indexQueue = new Queue<int>(5000); // Choose a reasonable capacity.

			indexQueue.Enqueue(startIndex); // Root index. 
			while (indexQueue.Count > 0)
			{
				int index = indexQueue.Dequeue();
				CmOctreeIndex indexRecord = _OctreeIndecies[index];

				actionDelegate(index);

				int child = indexRecord.Child;
				while (child != -1)
				{
					indexQueue.Enqueue(child);
					child = _OctreeIndecies[child].Sibling;
				}
			}
		}

		// Utility functions.
		private void Init(Point3D[] points, CmBbox3d octreeBox, bool supportLodFlattened, bool makeCopy,
							bool keepIndices, bool normalizeOctreeBox, double scale)
		{
			// Empty input and inputs over MaximumPointsNum are rejected. A single point is
			// accepted and simply becomes the root, since the build step below is skipped for it.
			if (points == null || points.Length == 0 || points.Length > MaximumPointsNum) throw new ArgumentException();
			_MinimalError = 1e-9 * scale;
			_KeepIndices = keepIndices;
			_OctreeSize = points.Length;
			_SupportLodFlattened = supportLodFlattened;
			// Without a copy, the input array itself is partitioned in place.
			_OctreePoints = makeCopy ? new Point3D[_OctreeSize] : points;
			if (makeCopy) Array.Copy(points, 0, _OctreePoints, 0, _OctreeSize);
			int[] indexRecords = new int[_OctreeSize];

			// Populate and initialize the indexRecords.
			for (int ii = 0; ii < _OctreeSize; ii++) indexRecords[ii] = ii;

			_OctreeIndecies = new CmOctreeIndex[_OctreeSize];
			for (int ii = 0; ii < _OctreeSize; ii++) _OctreeIndecies[ii].Reset();

			// Compute bounding box.
			if (octreeBox != null) _OctreeBox = octreeBox;
			else _OctreeBox = new CmBbox3d(points.Length, points);

			// Inflate the bounding box by a small amount.
			_OctreeBox.InflateBySize(1.1 * _MinimalError);
			if (normalizeOctreeBox)
			{
				Vector3D octreeSize = _OctreeBox.Size;
				// Rounds the largest box side up to a power of two and makes the box a cube of
				// that side around the same center. Example: a largest side of 5 gives log2 ≈
				// 2.32, power 3, side 8 and half side 4. A side of exactly 4 also gives side 8, so
				// the cube is always strictly larger.
				double maxDimension = Math.Log(octreeSize[octreeSize.LargestMagnitudeIndex], 2.0);
				int powerOfTwo = (int)Math.Floor(maxDimension + 1);
				double two2xp = Math.Pow(2.0, powerOfTwo) / 2.0;
				_OctreeBox = new CmBbox3d(_OctreeBox.Center - new Vector3D(two2xp),
						_OctreeBox.Center + new Vector3D(two2xp));
			}
			// For the cube this is half its side, which is the root node's half size.
			_OctreeHalfSize = 0.5 * _OctreeBox.Size[_OctreeBox.Size.LargestMagnitudeIndex];

			// Must run after _OctreeHalfSize is set, because the per-depth half sizes and
			// OctreeDepth are derived from it, and BuildOctree reads OctreeDepth.
			InitDepthInfo();

			// Alloc the root.
			_OctreeIndecies[0].Depth = 0;
			if (_OctreeIndecies[0].Depth != 0)
				SetDebugBreakpoint();

			// Build the tree.
			if (points.Length > 1)
				BuildOctree(indexRecords, _OctreeBox.Center, _OctreeHalfSize, 0, 0, _OctreeSize);

			// Stat the lod counts.
			StatLodCounts();

			// Flattened.
			if (supportLodFlattened) BuildFlattenedLodOctree(indexRecords);
			else _OctreeIndex2OriginalIndex = indexRecords;

			// The records are dropped only after counting and flattening, which both read them.
			// Afterwards the query methods throw.
			if (!_KeepIndices) _OctreeIndecies = null;
		}

		/// <summary>
		/// The node at startIndex owns the range [startIndex, startIndex + length). The rest of the
		/// range is split into octants whose first elements become its children. Only octants with
		/// more than one point are built further, so single-point octants stay leaves.
		/// </summary>
		private void BuildOctree(int[] indexMovedDuringPartition, Point3D center, double halfSize,
				byte depth, int startIndex, int length)
		{
			GuaranteeValidIndex(startIndex);
			if (length < 0 || (startIndex + length) > _OctreeSize) throw new ArgumentException();

			// Note that LOD error is based on the number of points in the LOD patch, not the area of this patch's bounding box,
			// nor a conjectured depth.
			if (depth > OctreeDepth) // Lod depth atteined.
			{
				// Past OctreeDepth nothing is subdivided. The whole range is chained as siblings
				// following the element at startIndex - 1, taking that element's parent and oct, a
				// depth of depth - 1 and no children.
				if (startIndex <= 0) throw new IllegalStateException();
				_OctreeIndecies[startIndex - 1].Sibling = startIndex;
				int parent = _OctreeIndecies[startIndex - 1].Parent;
				byte oct = _OctreeIndecies[startIndex - 1].Oct;
				for (int ii = startIndex; ii < startIndex + length; ii++)
				{
					_OctreeIndecies[ii].Parent = parent;
					_OctreeIndecies[ii].Oct = oct;
					_OctreeIndecies[ii].Depth = (byte)(depth - 1);
					if (_OctreeIndecies[ii].Depth != (byte)(depth - 1))
							SetDebugBreakpoint();
					_OctreeIndecies[ii].Sibling = ii + 1;
					_OctreeIndecies[ii].Child = -1;
				}
				_OctreeIndecies[startIndex + length - 1].Sibling = -1;
			}
			// Continue octree build-up recursively.
			else
			{
				// A single point always indicates the end of subdivision.
				if (length == 1) throw new IllegalStateException();

				int[] indexRange = GetOctreePartition(indexMovedDuringPartition,
												ref center, startIndex, length, depth);

				// Alloc nodes and set depth, oct, and siblings.
				bool hasChildren = false;
				// An empty octant shares its start with the next non-empty one, so any write it
				// makes there is overwritten by that octant later in the loop. Octants starting at
				// the range end are skipped. Each Sibling thus points to the next non-empty
				// octant's start, and Child points to the first non-empty one.
				for (byte oct = 0; oct < 8; oct++)
				{
					int lengthOfOct = indexRange[oct + 1] - indexRange[oct];
					if (indexRange[oct] == indexRange[8])
					{
						continue;
					}

					_OctreeIndecies[indexRange[oct]].Oct = oct;
					_OctreeIndecies[indexRange[oct]].Parent = startIndex;
					_OctreeIndecies[indexRange[oct]].Depth = (byte)(depth + 1);
					if (_OctreeIndecies[indexRange[oct]].Depth != (byte)(depth + 1))
							SetDebugBreakpoint();
					if (oct == 7 || indexRange[oct + 1] == indexRange[8])
						_OctreeIndecies[indexRange[oct]].Sibling = -1;
					else _OctreeIndecies[indexRange[oct]].Sibling = indexRange[oct + 1];
					if (lengthOfOct > 0)
					{
						hasChildren = true;
					}
				}
				if (hasChildren)
					_OctreeIndecies[startIndex].Child = indexRange[0];
				else _OctreeIndecies[startIndex].Child = -1;

				_OctreeIndecies[startIndex].Depth = depth;
				if (_OctreeIndecies[startIndex].Depth != depth)
						SetDebugBreakpoint();

				double halfSizeNew = halfSize * 0.5;
				for (int oct = 0; oct < 8; oct++)
				{
					if ((indexRange[oct + 1] - indexRange[oct]) > 1)
						BuildOctree(indexMovedDuringPartition,
							GetSubBoxCenter(ref center, halfSize, oct),
							halfSizeNew, (byte)(depth + 1), indexRange[oct], indexRange[oct + 1] - indexRange[oct]);
				}
			} // end else
		}

		/// <summary>
		/// Renumbers every node in breadth-first order from the root, so all nodes of depth d come
		/// before those of depth d+1. A prefix of the arrays is then a coarser level of detail.
		/// indexMoveHistory maps old to new positions and invIndexMovedHistory maps new to old;
		/// links are rewritten through the old-to-new map.
		/// </summary>
		private void BuildFlattenedLodOctree(int[] indexMovedDuringPartition)
		{
			Trace.WriteLine("Build flattened Lod Octree");

			int[] indexMoveHistory = new int[_OctreeSize];
			int[] invIndexMovedHistory = new int[_OctreeSize];
			for (int ii = 0; ii < _OctreeSize; ii++) indexMoveHistory[ii] = -1;

			int curCount = 0;
			BreadthFirstTraversal(0, delegate(int index)
				{
					indexMoveHistory[index] = curCount;
					invIndexMovedHistory[curCount] = index;
					curCount++;
				});

			Point3D[] newPoints = new Point3D[_OctreeSize];
			CmOctreeIndex[] newIndecies = new CmOctreeIndex[_OctreeSize];
			for (int ii = 0; ii < _OctreeSize; ii++)
			{
				newPoints[indexMoveHistory[ii]] = _OctreePoints[ii];

				// Copy the in index and modify the references in it's indices.
				CmOctreeIndex inIndexRecord = _OctreeIndecies[ii];
				byte inDepth = inIndexRecord.Depth;
				byte inOct = inIndexRecord.Oct;

				if (inIndexRecord.Parent != -1) inIndexRecord.Parent = indexMoveHistory[inIndexRecord.Parent];
				if (inIndexRecord.Child != -1) inIndexRecord.Child = indexMoveHistory[inIndexRecord.Child];
				if (inIndexRecord.Sibling != -1) inIndexRecord.Sibling = indexMoveHistory[inIndexRecord.Sibling];
				newIndecies[indexMoveHistory[ii]] = inIndexRecord;

				if (inIndexRecord.Depth != inDepth || inIndexRecord.Oct != inOct)
					SetDebugBreakpoint();
			}

			// Checks that every point landed in its mapped slot; a mismatch only breaks into an
			// attached debugger.
			VerifyIndexMovedHistory(newPoints, indexMoveHistory);

			_OctreePoints = newPoints;
			_OctreeIndecies = newIndecies;

			// Stat the lod counts.
			StatLodCounts();
			StatDepthInfoAndAssert(_OctreePoints, _OctreeIndecies, true);

			// Replace with the original index.
			int[] newInvIndexMovedHistory = new int[_OctreeSize];
			// new index -> original index
			for (int ii = 0; ii < _OctreeSize; ii++)
			{
				// Composes the maps from new position to old position and from old position to
				// input index. Example: if new slot 3 held old slot 7, and partitioning had moved
				// input point 12 to slot 7, entry 3 becomes 12.
				newInvIndexMovedHistory[ii] = indexMovedDuringPartition[invIndexMovedHistory[ii]];
			}

			_OctreeIndex2OriginalIndex = newInvIndexMovedHistory;
		}


		private void VerifyIndexMovedHistory(Point3D[] newPoints, int[] indexMovedHistory)
		{
			for (int ii = 0; ii < _OctreeSize; ii++)
			{
				Point3D pointOld = _OctreePoints[ii];
				Point3D pointNew = newPoints[indexMovedHistory[ii]];

				if (pointOld != pointNew)
					SetDebugBreakpoint();
			}
		}

		/// <summary>
		/// Returns nine bounds, where octant k occupies [index[k], index[k+1]). The start position
		/// is the node itself and is excluded. The range is split by X, then each half by Y, then
		/// by Z. Points passing CompareByX form octants 0 to 3, which GetSubBoxCenter places on the
		/// negative X side.
		/// </summary>
		private int[] GetOctreePartition(int[] indexMovedDuringPartition,
								ref Point3D center,
								int startIndex, int length, int depth)
		{
			int[] index = new int[9];

			CmPoint3DComparison lt = new CmPoint3DComparison(center);
			index[8] = startIndex + length; // end
			index[0] = startIndex + 1;      // begin skip center index
			index[4] = CmGeomArrayUtils.Partition(_OctreePoints, indexMovedDuringPartition,
											index[0], index[8] - index[0], lt.CompareByX);

			// When no point fails the X test, octants 4 to 7 are empty and all their bounds equal
			// the range end.
			if (index[4] == index[8])
			{
				// {000, 001, 010, 011} are empty. 
				for (int ii = 5; ii < 8; ii++) index[ii] = index[4];
			}
			else
			{
				index[6] = CmGeomArrayUtils.Partition(_OctreePoints, indexMovedDuringPartition,
											index[4], index[8] - index[4], lt.CompareByY);
				// Skipping the call when the upper Y part is empty gives the same bound a
				// zero-length partition would return.
				index[7] = index[6] == index[8] ? index[8] : CmGeomArrayUtils.Partition(_OctreePoints, indexMovedDuringPartition,
											index[6], index[8] - index[6], lt.CompareByZ);
				index[5] = CmGeomArrayUtils.Partition(_OctreePoints, indexMovedDuringPartition,
											 index[4], index[6] - index[4], lt.CompareByZ);
			}
			index[2] = CmGeomArrayUtils.Partition(_OctreePoints, indexMovedDuringPartition,
										index[0], index[4] - index[0], lt.CompareByY);
			index[3] = index[2] == index[4] ? index[4] : CmGeomArrayUtils.Partition(_OctreePoints, indexMovedDuringPartition,
										index[2], index[4] - index[2], lt.CompareByZ);
			index[1] = CmGeomArrayUtils.Partition(_OctreePoints, indexMovedDuringPartition,
										index[0], index[2] - index[0], lt.CompareByZ);

			if (DebugOctreeOutput)
			{
				int[] range = index;
				// Prints only every 3000th partition of this block, to limit output.
				if ((_DebugOutputCount++) % 3000 == 0)
					Trace.WriteLine(string.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, depth:{9}",
														range[0], range[1], range[2], range[3],
														range[4], range[5], range[6], range[7], range[8], depth));
			}
			return index;
		}

		/// <summary>
		/// Example: a half size of 4 with a scale of 1 gives a minimal error of 1e-9. 4 / 2^31 ≈
		/// 1.86e-9 is kept and 4 / 2^32 ≈ 9.3e-10 stops the loop, so OctreeDepth is 31. The 64-slot
		/// table caps the depth at 63.
		/// </summary>
		private void InitDepthInfo()
		{
			double[] depthErrors = new double[64];
			_OctreeDepth = 0;
			depthErrors[0] = _OctreeHalfSize;
			for (int ii = 1; ii < 64; ii++)
			{
				double curError = (_OctreeHalfSize / Math.Pow(2.0, ii));
				if (curError < _MinimalError)
				{
					break;
				}
				else
				{
					_OctreeDepth = ii;
					depthErrors[ii] = curError;
				}
			}

			_LodErrors = new double[_OctreeDepth + 1];
			Array.Copy(depthErrors, _LodErrors, _OctreeDepth + 1);
		}

		private double GetHalfSizeByDepth(int depth)
		{
			// Throws for depths outside 0..OctreeDepth.
			if (depth > OctreeDepth || depth < 0) throw new ArgumentException();
			return _LodErrors[depth];
		}

		private void GuaranteeValidIndex(int index)
		{
			if (index < 0) throw new ArgumentException();
			if (index >= _OctreeSize) throw new ArgumentException();
		}

		/// <summary>
		/// Bit 4 of oct selects +X, bit 2 selects +Y and bit 1 selects +Z. The offset is half of
		/// halfSize, so halfSize must be the parent box's half size. Example: center 0, halfSize 4
		/// and oct 5 give (2, -2, 2).
		/// </summary>
		private static Point3D GetSubBoxCenter(ref Point3D center, double halfSize, int oct)
		{
			Vector3D tmp = new Vector3D();
			double subHalf = halfSize * 0.5;
			tmp.X = ((oct & 4) != 0) ? subHalf : -subHalf;
			tmp.Y = ((oct & 2) != 0) ? subHalf : -subHalf;
			tmp.Z = ((oct & 1) != 0) ? subHalf : -subHalf;
			return (center + tmp);
		}

		private void StatLodCounts()
		{
			if (_OctreePoints == null || _OctreeIndecies == null) return;
			_LodCounts = new int[_OctreeDepth + 1];
			// The root is counted directly and the loop starts at 1, which holds because position
			// 0 is the root in both the partitioned and the breadth-first order.
			_LodCounts[0] = (_OctreeSize > 0) ? 1 : 0;
			for (int ii = 1; ii < _OctreeSize; ii++) _LodCounts[_OctreeIndecies[ii].Depth]++;
		}

		/// <summary>
		/// Counts nodes per depth again. With lodTesting, it also requires depths never to decrease
		/// along the array, which the breadth-first order gives. Violations only break into a
		/// debugger.
		/// </summary>
		private void StatDepthInfoAndAssert(Point3D[] points, CmOctreeIndex[] indecies,
									bool lodTesting)
		{
			if (points == null || indecies == null) return;
			int length = points.Length;
			int[] countStat = new int[64];

			countStat[0] = (_OctreeSize > 0) ? 1 : 0;
			byte depthPrev = 0;

			for (int ii = 1; ii < length; ii++)
			{
				countStat[indecies[ii].Depth]++;
				if (indecies[ii].Depth == 0) SetDebugBreakpoint();
				if (lodTesting && indecies[ii].Depth < depthPrev)
					SetDebugBreakpoint();
				depthPrev = indecies[ii].Depth;
			}

			if (DebugOctreeOutput)
			{
				for (int ii = 0; ii < 64; ii++)
				{
					Trace.WriteLine(string.Format("depth({0}):{1}", ii, countStat[ii]));
					if (countStat[ii] <= 0) break;
				}
			}
		}


		/// <summary>
		/// Does nothing when no debugger is attached, so every check that calls it passes silently
		/// in normal runs.
		/// </summary>
		private static void SetDebugBreakpoint()
		{
			if (Debugger.IsAttached)
				Debugger.Break();
		}

		private delegate void TraversalActionDelegate(int index);
	}
}
