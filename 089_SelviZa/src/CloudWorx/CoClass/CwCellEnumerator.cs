/*
 * Enumerates the centre points of volume cells that divide a Cyclone project, one at a time
 * through MoveNext and Current or in batches written to a caller's buffer. The cells are built and
 * extracted once in the constructor, and only for Cyclone projects. Otherwise no cell volumes
 * exist and CellSize falls back to a value derived from the project scale.
 */
using System.Collections.Generic;

using LSG = SelviZa;
using CLD = SelviZa.CloudWorx;
using LA = SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// Enumerator for cell centers.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(SelviZa.CloudWorx.Interface.ICwCellEnumerator))]
    public class CwCellEnumerator : SelviZa.CloudWorx.Interface.ICwCellEnumerator,SelviZa.CloudWorx.Interface.Native.ICwCellEnumeratorEx
    {
        /// <summary>
        /// Fixed by the constructor; only _Current changes afterward.
        /// </summary>
        readonly CwProject _Owner;
        readonly CLD.Cyclone.CmCellVolumes _CellVolumes;
        readonly IList<LA.Point3D> _Cells;
        readonly int _CellCount;
        int _Current;



        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner">Owner project</param>
        /// <param name="cellSize">Minimum cell width (appprox)</param>
        /// <param name="maxCells">Maximum number of cells to be generated</param>
        /// <param name="clippedOnly">If true will not count cells rejected by clip planes</param>
        public CwCellEnumerator(LSG.CloudWorx.Interface.ICwProject owner, double cellSize, int maxCells, bool clippedOnly)
        {
            // The cast throws if the project is not a CwProject.
            _Owner = (CwProject)owner;
            if (_Owner.IsCyclone) // a basic clash tool only handles cyclone projects
            {
                _CellVolumes = new CLD.Cyclone.CmCellVolumes(cellSize,maxCells);
                _CellVolumes.BuildVolumes(_Owner.CycloneProject, clippedOnly);
                _Cells = _CellVolumes.ExtractVolumes(maxCells);
                _CellCount = _Cells.Count;
                Reset();
            }
        }
        #region ICwCellEnumerator Members

        public LSG.CloudWorx.Interface.CwDouble3D Current
        {
            get { return CwConvert.TOCW(_Cells[_Current]); }
        }

        public bool MoveNext()
        {
            ++_Current;
            if (_Current >= _CellCount)
                return false;
            return true;
        }

        /// <summary>
        /// Starts at -1, so the first MoveNext moves to index 0.
        /// </summary>
        public void Reset()
        {
            _Current = -1;
        }

        /// <summary>
        /// Treats the double buffer as an array of CwDouble3D and fills at most maxSize entries. It
        /// returns how many were written, which is 0 once the cells are used up. The buffer must
        /// have room for maxSize CwDouble3D values.
        /// </summary>
        public unsafe int MoveNextBatch(int maxSize, double* points)
        {
            int batchSize = 0;
            CLD.Interface.CwDouble3D* batchPoints = (CLD.Interface.CwDouble3D*)points;
            while (batchSize < maxSize && MoveNext())
                batchPoints[batchSize++] = Current;
            return batchSize;
        }

        #endregion

        #region ICwCellEnumeratorEx Members

        /// <summary>
        /// Cells are axis-aligned, so the rotation is always a default-constructed quaternion.
        /// </summary>
        public LSG.CloudWorx.Interface.CwQuat4D Rotation
        {
            get { return CwConvert.TOCW(new LA.Quaternion()); }
        }

        public double CellSize
        {
            get
            {
                // With no cell volumes built, the size is 0.025 times the project scale.
                if (_CellVolumes == null)
                    return 0.025 * _Owner.Scale;
                return _CellVolumes.CellSize;
            }
        }

        #endregion
    }
}
