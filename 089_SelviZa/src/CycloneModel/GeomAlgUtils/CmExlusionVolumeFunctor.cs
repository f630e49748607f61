/*
 * Holds the results of a nearest-point search around mKey: SearchRecord declares the shared index
 * and squared-distance storage, SearchRecordN keeps several candidates in ranges of those arrays,
 * and SearchRecordOne keeps one best point. A caller should compare a candidate's squared distance
 * with MaxDist2 before calling SetResultPoint, which throws unless the new distance is strictly
 * smaller.
 */
using System;

using SelviZa;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CycloneModel.Core;
using SelviZa.Exceptions;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    public abstract class SearchRecord
    {
        public int[] Indices;
        public double[] Distances;

        public Point3D mKey;

        public int mNodesSearched;

        public abstract double MaxDist2();
        public abstract void SetResultPoint( int idx, double dist2 );

        protected SearchRecord( int[] indices, double[] distances )
        {
            Indices = indices;
            Distances = distances;
        }
    }

    public class SearchRecordN : SearchRecord
    {
        public int mpIndicesBegin;
        public int mpIndicesLast;
        public int mpDistance2Begin;
        public int mpDistance2Last;

        public SearchRecordN( int[] indices, double[] distances ) 
            : base( indices, distances )
        {
        }

        /// <summary>
        /// The last slot always holds the largest kept squared distance, so this is the bar a new
        /// candidate must beat.
        /// </summary>
        public override double MaxDist2()
        {
            return Distances[ mpDistance2Last ];
        }

        /// <summary>
        /// Replaces the worst entry, then swaps any larger earlier entry into the last slot.
        /// Example: distances 1,5,9 with new 3 become 1,5,3, then 1,3,5.
        /// </summary>
        public override void SetResultPoint( int idx, double dist2 )
        {
            if ( dist2 >= MaxDist2() )
                throw new System.ArgumentException();

            Indices[ mpIndicesLast ] = idx;
            Distances[ mpDistance2Last ] = dist2;

            for (int i = mpIndicesBegin, ii = mpIndicesLast, j = mpDistance2Begin, l = mpDistance2Last;
                 j < mpDistance2Last; j++, i++)
            {
                if ( Distances[ j ] > Distances[ l ])
                {
                    CmGeomAlgUtils.Swap(ref Distances[ j ] , ref Distances[mpDistance2Last]);
                    CmGeomAlgUtils.Swap( ref Indices[i] , ref Indices[ mpIndicesLast ]);
                }
            }
        }
    }


    internal class SearchRecordOne : SearchRecord
    {
        public double mDistance2;
        public int mIndex;

        public SearchRecordOne( int[] indices, double[] distances ) 
            : base( indices, distances )
        {
        }

        public override double MaxDist2()
        {
            return mDistance2;
        }

        /// <summary>
        /// Overwrites the single kept result; the initial mDistance2 sets the first bar.
        /// </summary>
        public override void SetResultPoint( int idx, double dist2 )
        {
            if ( dist2 >= MaxDist2() )
                throw new System.ArgumentException();

            mIndex = idx;
            mDistance2 = dist2;
        }
    }
}
