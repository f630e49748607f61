/*
 * Builds level-of-detail tables for a 256 by 256 grid and a point block that loads its data from a
 * per-block point cache obtained through the project's LOD manager. PreLoadData records the
 * transform, the scale and the available property types. ReloadData then fetches all points,
 * passes them through the base-class setters (which apply that transform) and rebuilds set IDs,
 * bounds and render data. Level queries map a level to a slice of the coarse-to-fine grid order
 * built by the static constructor.
 */
using System;

using EvraVan;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.Cyclone.Com;
using System.Runtime.InteropServices;


using ComPointCache = SelviZa.CloudWorx.Cyclone.Com.CmPointCacheBlockPce;
using SelviZa.PrivateUtilities;

namespace SelviZa.CloudWorx.Cyclone
{
    /// <summary>
    /// Level-of-detail tables for a 256 x 256 point grid.
    /// </summary>
    internal static class GriddedLod256
    {
        public const int GridSize = 256;
        public static int LodCount;
        public static int[] Lodc;
        public static int[] GridIndices;

        static GriddedLod256()
        {
            // Counts how many times 256 can be halved before reaching 0 (256, 128, ..., 1), so
            // LodCount ends as 9.
            LodCount = 0; int n = GridSize; while (n > 0) { LodCount++; n >>= 1; };
            Lodc = new int[LodCount];

            int i, m;
            // Lodc[i] is 4^i, the cell count of a 2^i by 2^i subgrid: 1, 4, 16, ..., 65536, the
            // last being the whole grid.
            for (i = 0, m = 1; i < LodCount; i++, m *= 4) Lodc[i] = m;

            // Lodi holds running cell totals per level; it stays local and ends equal to Lodc.
            int[] Lodi = new int[LodCount];
            GridIndices = new int[GridSize * GridSize];
            GridIndices[0] = 0; Lodi[0] = 1;

            // Fills GridIndices from coarse to fine. Level l visits cells at spacing 256>>l and
            // skips cells already placed at the double spacing, so the first Lodc[l] entries
            // always form the complete level-l subgrid. For l = 1 the step is 128, and cells 128,
            // 32768 and 32896 follow cell 0.
            for (int x = 1, l = 1; l < LodCount; l++)
            {
                int step = GridSize >> l;
                int db = 2 * step;
                int c = 0;
                for (int j = 0; j < GridSize; j += step)
                {
                    bool jb = (j % db) == 0;
                    for (int k = 0; k < GridSize; k += step)
                    {
                        if (jb && (k % db) == 0) continue;
                        GridIndices[x++] = j * GridSize + k;
                        c++;
                    }
                }
                Lodi[l] = c + Lodi[l - 1];
            }
        }



    }
    public class CmPointBlockPce : CmPointBlock
    {
        public const int PcePointSetId = 600000;

        public CmPointBlockPce(CmPointBlocks owner, CmBlockId blockId)
            : base(owner, blockId)
        {
            // Interface casts _BlockId to CmBlockIdPce, so any other ID type is rejected here
            // rather than failing later.
            if ((blockId as CmBlockIdPce) == null)
                throw new ArgumentException();
        }



        public override int GetLevelMatchingView(CmView view)
        {
            // Always answers the finest level, 8, whatever the view.
            return GriddedLod256.LodCount - 1;
        }

        public override int GetLevelLowerBy(int level, double errorToPixel)
        {
            return GriddedLod256.LodCount - 1;
        }

        public override int GetLevelLowerBy(int level, int backLevels)
        {
            // The result can be negative; GetLevelChunkSize treats a negative level as valid but
            // with an empty chunk.
            return level - backLevels;
        }


        // 256x24 = 1024x3 = 6144: too small. So PCCA should always pass a large size.
        public override bool GetLevelChunkSize(int level, out int start, out int length)
        {
            // Level l spans GridIndices positions Lodc[l-1] up to Lodc[l], and level 0 is the
            // single first cell. For example, level 2 gives start 4 and length 12. Levels of 9 or
            // more return false.
            start = 0; length = 0;
            if (level < 0) return true;
            if (level >= GriddedLod256.LodCount) return false;
            int lower = (level == 0) ? 0 : GriddedLod256.Lodc[level - 1];
            int upper = GriddedLod256.Lodc[level];
            if (upper <= lower) return true;
            start = lower;
            length = upper - lower;
            return true;
        }

        private ICyComPointCacheBlockPce Interface
        {
            get { return OwnerProject.LodManager.GetPcePointCacheBlock((CmBlockIdPce)_BlockId, _ViewRef); }
        }

        public override int PreLoadData(CmRigidTxf txf, double scale, int view)
        {
            // Loads no points. It keeps a copy of the transform and the scale that ReloadData's
            // point setters apply, so it has to run before ReloadData. It returns -1 when no cache
            // block exists for this block and view.
            ICyComPointCacheBlockPce access = Interface; if (access == null) return -1;

            _Txf = new CmRigidTxf(txf);
            _Scale = scale;

            _LoadSize = 0;

            CmPCBTypeEnum storedTypes = (CmPCBTypeEnum)access.StoredTypes;

            _PropertyTypes = 0;
            if ((storedTypes & CmPCBTypeEnum.XYZ_DATA) != 0) _PropertyTypes += (int)CmTraverserTypeEnum.XYZ;
            if ((storedTypes & CmPCBTypeEnum.INTENSITY_DATA) != 0) _PropertyTypes += (int)CmTraverserTypeEnum.INTENSITY;
            if ((storedTypes & CmPCBTypeEnum.RGB_DATA) != 0) _PropertyTypes += (int)CmTraverserTypeEnum.RGB;

            return 0;
        }

        public override int ReloadData(int view)
        {
            ICyComPointCacheBlockPce access = Interface; if (access == null) return -1;

            _PropertyTypes = 0;

            CmPCBTypeEnum storedTypes = (CmPCBTypeEnum)access.StoredTypes;

            bool fnPoint = ((storedTypes & CmPCBTypeEnum.XYZ_DATA) != 0);
            bool fnIntensity = ((storedTypes & CmPCBTypeEnum.INTENSITY_DATA) != 0);
            bool fnColor = ((storedTypes & CmPCBTypeEnum.RGB_DATA) != 0);

            _PropertyTypes = 0;
            if (fnPoint) _PropertyTypes += (int)CmTraverserTypeEnum.XYZ;
            if (fnIntensity) _PropertyTypes += (int)CmTraverserTypeEnum.INTENSITY;
            if (fnColor) _PropertyTypes += (int)CmTraverserTypeEnum.RGB;

            // Resetting the count first makes the base setters treat the block as empty, so each
            // reload replaces the data instead of appending to it.
            _LoadSize = 0;

            // Display-colour variant bits are cleared from the set of types requested from the
            // cache.
            storedTypes &= ~CmPCBTypeEnum.DISPCOL_VARIANTS;

            int nPoint;
            ChunkedArray<Point3D> points;
            ChunkedArray<Point3DFloat> pointsf; Vector3D offset;

            ChunkedArray<float> intensities;
            ChunkedArray<byte> colors;
            ChunkedArray<int> ownerIds;
            int numHeads;
            int r = ComPointCache.GetData(access, storedTypes,
                0, -1, out nPoint,
                out points, out pointsf, out offset,
                out intensities, out colors, out ownerIds, out numHeads);
            // Any non-zero status from the cache aborts the reload with error code 1003.
            if (r != 0) throw new ExternalException("Internal error", 1003);

            CmLog.WriteLine2("\tBlockPce.ReLoad Size({0}), {1}", nPoint, _BlockId);

            if (fnPoint && (points != null || pointsf != null))
            {
                // Large transfers (over 999 double points, or more than 20000 float points)
                // advance the counter that forces a full garbage collection on every 20th call.
                if ((points != null && points.Length > 999) || 
                    (pointsf != null && pointsf.Length * 4 > 80000))
                    IncrementComMarshalCounting();

                if (points != null) SetPoints(points, nPoint);
                else SetPoints(pointsf, offset, nPoint);

                // Because the count is still 0 here, this creates nPoint zero clash flags whenever
                // external clash data is enabled.
                SetExtClashData(0, nPoint);
            }

            if (fnIntensity && intensities != null)
            {
                SetIntensities(intensities, nPoint);
            }

            if (fnColor && colors != null)
            {
                SetColors(colors, nPoint);
            }

            // The count grows only after all the setters have run, because they use the old count
            // as their write offset.
            _LoadSize += nPoint;
            // Set IDs are reallocated only when the size changes. Every point gets the fixed PCE
            // set ID.
            if (_SetIds == null || (_SetIds.Length != _LoadSize))
            {
                _SetIds = new int[_LoadSize];

                for (int i = 0; i < _SetIds.Length; i++) _SetIds[i] = PcePointSetId;

                OnPointDataChange();
            }

            // DataChanged is not cleared here; CmPointBlocks.ApplyClippingOnPointChange clears it
            // after reclipping the block.
            if (DataChanged)
            {
                CalcBBox();
                InitVisibleBits(true);
                OptimizeForRenderer(3);
            }

            OwnerProject.VerifyPointCountChanges(_BlockId.Id, _LoadSize);
            return 0;
        }
        public override CmDbRef GetPointRef(int index)
        {
            // The index is ignored: every point refers to this block's view.
            return (CmDbRef)_ViewRef.Clone();
        }
    }
}
