using System;
using System.Collections.Generic;

using SelviZa;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CycloneModel.Core;
using System.Runtime.InteropServices;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    //! <summary>
    //! Exclusion volume
    //! </summary>    
    public partial class CmExclusionVolume
    {
        private double[] mMinimumLengths = new double[3];
        private double[] mBoxLengths = new double[3];
        private bool mKeepMinimal = false;
        private Transform mFrame = Transform.Identity;
        private Point3D mMinimumCenter;
        private Transform mXForm = Transform.Identity;
        private bool mIsFrameSet = false;

        public CmExclusionVolume() {}

        /// <summary>
        /// Lower bound, in metres, for every box side: 0.0254 is one inch, so a flat or
        /// single-point cloud still gets a box with some thickness.
        /// </summary>
        public const double MINIMUM_BOX_SIZE = 0.0254;

        //! <summary>
        //! A wrapper for the QuickConvexHull3d function in libqhull.dll
        //! </summary>
        [DllImport("libqhull.dll", EntryPoint = "QuickConvexHull3d")]
        public static extern int QuickConvexHull3dInner(int numpoints, IntPtr points, out int hullCt, out IntPtr hullIndices);

        //! <summary>
        //! A wrapper for the QHullFree function in libqhull.dll
        //! </summary>
        [DllImport("libqhull.dll", EntryPoint = "QHullFree")]
        public static extern void QHullFree(IntPtr pMem);

        //! <summary>
        //! Get width
        //! </summary>
        public double Width
        {
            get{ return mBoxLengths[0]; }
        }

        //! <summary>
        //! Get height
        //! </summary>
        public double Height
        {
            get{ return mBoxLengths[1]; }
        }
        
        //! <summary>
        //! Get depth
        //! </summary>
        public double Depth
        {
            get{ return mBoxLengths[2]; }
        }

        //! <summary>
        //! Get frame
        //! </summary>
        //! <returns>frame</returns>
        public Transform GetFrame()
        {
            // Returns a fresh Transform built from the parts, so a caller holding the result
            // cannot alter this volume's frame.
            return new Transform(mFrame.Quaternion, mFrame.Translation, mFrame.Scale);
        }

        //! <summary>
        //! The frame's X axis (by definition, unit length)
        //! </summary>
        public Vector3D XAxis
        {
            get
            {
                return mFrame.Quaternion * new Vector3D(1.0, 0.0, 0.0);
            }
        }

        //! <summary>
        //! The frame's Y axis (by definition, unit length)
        //! </summary>
        public Vector3D YAxis
        {
            get
            {
                return mFrame.Quaternion * new Vector3D(0.0, 1.0, 0.0);
            }
        }

        //! <summary>
        //! The frame's Z axis (by definition, unit length)
        //! </summary>
        public Vector3D ZAxis
        {
            get
            {
                return mFrame.Quaternion * new Vector3D(0.0, 0.0, 1.0);
            }
        }

        //! <summary>
        //! A wrapper around libqhull.dll's QuickConvexHull3d function
        //! </summary>
        //! <param name="numpoints">number of points</param>
        //! <param name="points">pointer to points</param>
        //! <param name="hullCt">number of hull indices</param>
        //! <param name="hullIndices">hull indices</param>
        //! <returns>dll error code</returns>
        unsafe private static int QuickConvexHull3D(int numpoints, double* points, out int hullCt, out IntPtr hullIndices)
        {
            // Zero or one point cannot form a hull, so the native call is skipped and -1 is
            // returned with a null index pointer.
            if (numpoints <= 1)
            {
                hullCt = 0;
                hullIndices = IntPtr.Zero;
                return -1;
            }
             return QuickConvexHull3dInner(numpoints, new IntPtr( points ), out hullCt, out hullIndices);
        }

        //! <summary>
        //! Minimize the exclusion volume with respect to the xy and yz, and xz planes.
        //! </summary>
        //! <param name="points">about which to enclose</param>
        //! <param name="npoint">number of points</param>
        unsafe public void Minimize(Point3D* points, int npoint)
        {
            // Copies the raw buffer into a list; npoint must not exceed the memory behind points,
            // because nothing here checks it.
            List<Point3D> rPointArray = new List<Point3D>(npoint);
            for (int i = 0; i < npoint; i++)
                rPointArray.Add(points[i]);
            Minimize(rPointArray);
        }


        public void Minimize(List<Point3D> rPoints)
        {
            // Records the last stage reached, so the rethrown exception says roughly where the
            // failure happened; any inner exception is replaced by this message.
            string error_line = "line 1";
            try
            {
                // A growth factor of zero means the box is not padded beyond the hull of the
                // points.
                double GrowthFactor = 0;
                List<Point3D> pPointArray = new List<Point3D>();

                // Builds the reduced point set that the search functor evaluates, while the full
                // rPoints are still used below to size the box.
                AddPointsToConvex(rPoints, pPointArray, true);

                error_line = "line 5";
                CmExclusionVolumeFunctor Functor = new CmExclusionVolumeFunctor(pPointArray);

                List<double> X = new List<double>();
                // The search starts from three zero angles, which is the identity orientation.
                X.Add(0.0);
                X.Add(0.0);
                X.Add(0.0);

                //hooke and jeeves method
                CmMinimizerHookeJeeves Minimizer = new CmMinimizerHookeJeeves(Functor);
                double SignifReduction = Minimizer.GetSignificantReduction();
                int hc = 0;
                // Retries with a looser threshold after each failure: the significant reduction
                // grows tenfold each time, up to a factor of 10^10 after ten retries, and the
                // eleventh failure throws.
                while(true)
                {
                    Minimizer.SetSignificantReduction( SignifReduction );

                    if ( 0 == Minimizer.Minimize(X) )
                    {
                        break;
                    }

                    if (hc == 10)
                        throw new ComputationFailedException("CmExclusionVolume::Minimize: minimization failed");
                    hc++;

                    SignifReduction *= 10.0;
                }

                error_line = "line 8";
                double[] AxisArray = new double[3];
                for (int i = 0; i < 3; i++)
                {
                    AxisArray[i] = X[i];
                }

                Vector3D[] pAxisArr = new Vector3D[3];
                CmGeomUtils.GetAxis(AxisArray, out pAxisArr[0], out pAxisArr[1], out pAxisArr[2]);

                // The box is sized from the original points, not the hull subset, so every input
                // point falls inside it.
                SetFrame( this.Origin(), pAxisArr[0], pAxisArr[1], pAxisArr[2], rPoints, GrowthFactor);

                // Re-centres on the tight box and takes its lengths, which drops the growth that
                // SetTransformation added to reach the prior origin.
                SetOrigin( mMinimumCenter );

                for (int i = 0; i < 3; i++)
                {
                    mBoxLengths[i] = mMinimumLengths[i];
                }
            }
            catch(System.Exception)
            {
                string s_error = String.Format("Unknown Error in ImpExclusionVolume::Minimize: {0}", error_line);
                throw new SelviZa.Exceptions.ComputationFailedException(s_error);
            }
        }

        //! <summary>
        //! Set frame
        //! </summary>
        //! <param name="origin">origin</param>
        //! <param name="xAxis">x-axis</param>
        //! <param name="yAxis">y-axis</param>
        //! <param name="zAxis">z-axis</param>
        //! <param name="pPointArray">points array</param>
        //! <param name="GrowthFactor">grow factor</param>
        private void SetFrame(Point3D origin, Vector3D xAxis, Vector3D yAxis, Vector3D zAxis, List<Point3D> pPointArray, double GrowthFactor)
        {
            // The matrix is transposed, so the stored rotation maps box axes to world axes; XAxis,
            // YAxis and ZAxis read the columns back from it.
            Quaternion pXBoxUnitVec = new Quaternion(new Matrix3x3(xAxis, yAxis, zAxis).Transpose());
            Transform xform = new Transform( pXBoxUnitVec, (Vector3D)origin, 1.0 );
            SetTransformation(xform, pPointArray, GrowthFactor);     // xform of point -> volume space
        }

        //! <summary>
        //! Set transormation
        //! </summary>
        //! <param name="pXform">pointer to transform</param>
        //! <param name="pPointArray">points array</param>
        //! <param name="GrowthFactor">grow factor</param>
        private void SetTransformation( Transform xform, List<Point3D> pPointArray, double GrowthFactor )
        {
            mXForm = new Transform( xform.Quaternion, xform.Translation, xform.Scale );
            mFrame = new Transform( xform.Quaternion, xform.Translation, xform.Scale );
            mIsFrameSet = true;

            Vector3D vOrigin = mXForm.Translation;

            List<CmGeometricObj> pPrimArray = new List<CmGeometricObj>();

            GetMinimumBox(pPointArray, GrowthFactor);

            // When mKeepMinimal is set, the box snaps to the tight fit; otherwise it keeps its
            // current extent and only grows where the tight box pokes out.
            if ( mKeepMinimal )     // if we want to keep the minimum box(from GetMinimumBox),then we push
            {                       // the box lengths to the min lengths, and push the origin to the minimum center
                for (int i = 0; i < 3; i++)
                {
                    mBoxLengths[ i ] = mMinimumLengths[ i ];
                    SetOrigin( mMinimumCenter );
                }
            }
            else
            {
                Vector3D[] pAxisArr = new Vector3D[ 3 ];
                pAxisArr[ 0 ] = XAxis;
                pAxisArr[ 1 ] = YAxis;
                pAxisArr[ 2 ] = ZAxis;
                for (int AxisIndex = 0; AxisIndex < 3; ++AxisIndex)
                {
                    // For each axis, both faces of the current box are projected onto the tight
                    // box's axis line. A face that lies inside the tight extent is pushed outward,
                    // and the origin moves by half of that push so the opposite face stays where
                    // it is. Example: with half length 2, a face at 1.5 grows the box by 0.5 and
                    // moves the origin by 0.25.
                    double halfLength = mMinimumLengths[ AxisIndex ] / 2.0;
                    CmLine3d rAxisLine = new CmLine3d( mMinimumCenter, (Point3D)pAxisArr[ AxisIndex ]);
                    double distMinus = pAxisArr[ AxisIndex ].Dot( (Vector3D)rAxisLine.ClosestPointToLine( (Point3D)(vOrigin - pAxisArr[ AxisIndex ] * mBoxLengths[ AxisIndex ] / 2.0) ) ) - pAxisArr[ AxisIndex ].Dot( (Vector3D)mMinimumCenter );
                    if( distMinus > (halfLength * -1.0) )
                    {
                        mBoxLengths[ AxisIndex ] += distMinus - (halfLength * -1.0);
                        vOrigin -= pAxisArr[ AxisIndex ] * (distMinus - (halfLength * -1.0)) / 2.0;
                    }

                    double distPlus = pAxisArr[ AxisIndex ].Dot( (Vector3D)rAxisLine.ClosestPointToLine( (Point3D)(vOrigin + pAxisArr[ AxisIndex ] * mBoxLengths[ AxisIndex ] / 2.0) ) ) - pAxisArr[ AxisIndex ].Dot( (Vector3D)mMinimumCenter);
                    if (distPlus < halfLength)
                    {
                        mBoxLengths[ AxisIndex ] += halfLength - distPlus;
                        vOrigin += pAxisArr[ AxisIndex ] * (halfLength - distPlus) / 2.0;
                    }
                }
                // The new origin is applied only after all three axes have been handled, so every
                // axis measures against the same translation.
                SetOrigin( (Point3D)vOrigin );
            }
        }
        //! <summary>
        //! Get minimum box
        //! </summary>
        //! <param name="pPointArray">points array</param>
        //! <param name="GrowthFactor">grow factor</param>
        private void GetMinimumBox(List<Point3D> pPointArray, double GrowthFactor)
        {
            Transform xfm = Transform.Identity;
            Transform xfminv = Transform.Identity;

            Quaternion q = this.mXForm.Quaternion;
            // Only the rotation is kept: the points are rotated into box axes without being
            // translated, so the min and max values are measured about the world origin along
            // those axes.
            xfm = new Transform(q, xfm.Translation, xfm.Scale);
            xfminv = xfm.Inverse;

            double[] Mmin = new double[3];
            double[] Mmax = new double[3];

            // Always define a box centered at the origin...
            for (int i = 0; i < 3; ++i)
            {
                // The minimum starts at MaxValue and the maximum at MinValue, so the first point
                // added sets both. With no points they stay at these values, the width then
                // overflows to infinity, and the side length comes out infinite.
                Mmin[i] = double.MaxValue;
                Mmax[i] = double.MinValue;
            }

            int numpoint = pPointArray.Count;
            if ( numpoint > 0 )
            {
                CmBbox3d rBox3d = new CmBbox3d();

                for (int j = numpoint, i = 0; i < j; ++i)
                {
                    rBox3d.Add( xfm.Inverse.ApplyTo(pPointArray[ i ]) );
                }
                rBox3d.InflateBySize( GrowthFactor ); // make it slightly bigger
                GetMinimumBox(rBox3d, Mmin, Mmax);
            }

            for (int i = 0; i < 3; ++i)
            {
                // Sides thinner than one inch are clamped; the clamp does not move the centre.
                if ( Math.Abs( Mmax[ i ] - Mmin[ i ] ) > MINIMUM_BOX_SIZE )
                {
                    mMinimumLengths[ i ] = Math.Abs( Mmax[ i ] - Mmin[ i ] );
                }
                else
                {
                    mMinimumLengths[ i ] = MINIMUM_BOX_SIZE;
                }
            }

            mMinimumCenter = (Point3D)((Mmin[0] + Mmax[0]) / 2.0 * new Vector3D(1.0, 0.0, 0.0) +
                               (Mmin[1] + Mmax[1]) / 2.0 * new Vector3D(0.0, 1.0, 0.0) +
                               (Mmin[2] + Mmax[2]) / 2.0 * new Vector3D(0.0, 0.0, 1.0));
            // The centre is found in box space and rotated back into world coordinates here.
            mMinimumCenter = xfm.ApplyTo( mMinimumCenter );
        }

        //! <summary>
        //! Shift to a new origin in world coordinates, retaining current orientation
        //! </summary>
        //! <param name="origin">New origin</param>
        private void SetOrigin(Point3D origin)
        {
            Vector3D v = (Vector3D)origin;

            mXForm = new Transform( mXForm.Quaternion, v, mXForm.Scale);
            mFrame = new Transform(mFrame.Quaternion, v, mFrame.Scale);
        }

        //! <summary>
        //! Get minimum box
        //! </summary>
        //! <param name="rBox3d">the box</param>
        //! <param name="Mmin">minimum point</param>
        //! <param name="Mmax">maximum point</param>
        private void GetMinimumBox(CmBbox3d rBox3d, double[] Mmin, double[] Mmax)
        {
            if (Mmax == null || Mmin == null || Mmax.Length != 3 || Mmin.Length != 3)
                throw new ArgumentException();

            Point3D MBmin = rBox3d.MinCorner;
            Point3D MBmax = rBox3d.MaxCorner;

            for (int i = 0; i < 3; ++i)
            {
                // Merges the box into the running min and max instead of overwriting them, which
                // is why the caller seeds them with extreme values.
                Mmin[i] = Math.Min(Mmin[i], MBmin[i]);
                Mmax[i] = Math.Max(Mmax[i], MBmax[i]);
            }
        }

        //! <summary>
        //! Get origin
        //! </summary>
        //! <returns>origin</returns>
        private Point3D Origin()
        {
            Vector3D v = mXForm.Translation;
            return new Point3D(v.X, v.Y, v.Z);
        }
    }
}
