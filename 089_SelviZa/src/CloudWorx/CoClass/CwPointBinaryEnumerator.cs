/*
 * Walks the points of a project query, either as raw binary records or as typed values per point.
 * The constructor builds a Cyclone traverser only for Cyclone projects. It turns the query
 * constraint into a Cyclone constraint and the requested PropertyMask into traverser bits: 1 for
 * point, 2 for intensity, 4 for color. Without a traverser, Current and MoveNext throw
 * NotImplementedException, Reset does nothing, RecordSize is 0 and Properties echoes the requested
 * mask. MoveNextBatch loops over the typed MoveNext to fill arrays owned by the caller.
 */
using System;
using System.Runtime.InteropServices;

using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Interface.Native;
using SelviZa.CycloneModel.Geometry;

using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
    #region CwPointBinaryEnumerator
    /// <summary>
    /// The explicit class for the C# enumerator
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointBinaryEnumerator))]
    public class CwPointBinaryEnumerator : ICwPointBinaryEnumerator, ICwPointBinaryEnumeratorEx
    {
        /// <summary>
        /// Supplies the Cyclone project, and its IsCyclone flag decides whether a traverser exists
        /// at all.
        /// </summary>
        private readonly CwProject _Owner;
        public CwProject Owner => _Owner;


        private readonly CwQueryConstraint _Constraint;
        public CwQueryConstraint Constraint => _Constraint;


        /// <summary>
        /// The mask the caller requested, returned by Properties when there is no traverser.
        /// </summary>
        private readonly PropertyMask _Properties;

        private readonly CmPointBinaryTraverser _CmPointTraverser;
        /// <summary>
        /// Scratch values that are reused on every typed MoveNext as ref targets for the traverser.
        /// </summary>
        private Point3D _NextPoint = Point3D.Origin;
        private RGBA _NextColor = RGBA.Black;
        private float _NextIntensity = 0;

        public CwPointBinaryEnumerator(CwProject owner, CwQueryConstraint constraint, PropertyMask properties)
        {
            _Owner = owner;
            _Constraint = constraint;
            _Properties = properties;
            if (owner.IsCyclone)
            {
                CmQueryConstraint cmConstraint = constraint.BuildCycloneConstraint();

                // determine the decoding mask
                int bufferMask = 0;

                // For example, Point|Color gives bufferMask 1|4 = 5.
                if ((_Properties & PropertyMask.Point) != 0)
                {
                    bufferMask |= 1;
                }

                if ((_Properties & PropertyMask.Intensity) != 0)
                {
                    bufferMask |= 2;
                }

                if ((_Properties & PropertyMask.Color) != 0)
                {
                    bufferMask |= 4;
                }
                _CmPointTraverser = new CmPointBinaryTraverser(_Owner.CycloneProject, cmConstraint, bufferMask);
            }
            // various properties should be set by now
            // that reset must be called here avoids a lot of trouble
            // with the client being unaware of this potential misuse of the class
            Reset();
        }

        #region ICwPointBinaryEnumerator Members
        public byte[] Current
        {
            get
            {
                if (_CmPointTraverser != null)
                {
                    // The raw bytes of the current record; RecordSize and Properties describe its
                    // layout.
                    return _CmPointTraverser.Current;
                }
                throw new NotImplementedException();
            }
        }
        public bool MoveNext()
        {
            if (_CmPointTraverser != null)
            {
                return _CmPointTraverser.MoveNext();
            }
            throw new NotImplementedException();
        }
        public void Reset()
        {
            if (_CmPointTraverser != null)
            {
                _CmPointTraverser.Reset();
            }
        }

        public int RecordSize => _CmPointTraverser == null ? 0 : _CmPointTraverser.RecordSize;

        public PropertyMask Properties
        {
            get
            {
                if (_CmPointTraverser != null)
                {
                    // Maps the traverser's bits back to PropertyMask. Bit 8 maps to Normal, which
                    // the constructor's mask never sets itself.
                    int cyProperties = _CmPointTraverser.Properties;
                    PropertyMask cwProperties = (PropertyMask)0;
                    if ((cyProperties & 1) != 0)
                    {
                        cwProperties |= PropertyMask.Point;
                    }
                    if ((cyProperties & 2) != 0)
                    {
                        cwProperties |= PropertyMask.Intensity;
                    }
                    if ((cyProperties & 4) != 0)
                    {
                        cwProperties |= PropertyMask.Color;
                    }
                    if ((cyProperties & 8) != 0)
                    {
                        cwProperties |= PropertyMask.Normal;
                    }
                    return cwProperties;
                }
                else
                {
                    // reached only in the normal query case
                    return _Properties;
                }
            }
        }

        /// <summary>
        /// The normal argument is never written, so the caller's value comes back unchanged. On
        /// false, none of the outputs are touched.
        /// </summary>
        public bool MoveNext(ref CwDouble3D point, ref float intensity, ref CwRGBA color, ref CwDouble3D normal)
        {
            if (_CmPointTraverser != null)
            {
                if (_CmPointTraverser.MoveNext(ref _NextPoint, ref _NextIntensity, ref _NextColor))
                {
                    point = CwConvert.TOCW(_NextPoint);
                    intensity = _NextIntensity;
                    color = new CwRGBA(_NextColor.r, _NextColor.g, _NextColor.b, _NextColor.a);
                    return true;
                }
                return false;
            }
            else
            {
                // not yet implemented
                throw new NotImplementedException();
            }
        }
        #endregion

        #region ICwPointBinaryEnumeratorEx members

        // called by the VC++ CwPointBinaryEnumerator to batch retrieval
        // of points
        public unsafe int MoveNextBatch(int maxSize, double* points, float* intensities, CwRGBA* colors, float* normals)
        {
            // The points buffer holds three doubles per point, read as one CwDouble3D each.
            // Intensities and colors take one entry per point, and normals, if given, take three
            // floats per point. With maxSize 100 and 40 points left it returns 40, and the next
            // call returns 0.
            int count = 0;
            CwDouble3D* cwP = (CwDouble3D*)points;
            CwDouble3D* cwNormals = (CwDouble3D*)normals;
            CwDouble3D pt = default(CwDouble3D);
            float n = 0;
            CwRGBA c = default(CwRGBA);
            // MoveNext never sets the normal, so every point gets this (0,0,1) in the normals
            // buffer.
            CwDouble3D normal = new CwDouble3D(0, 0, 1);
            // The count is checked before MoveNext, so no point is consumed and lost once the
            // buffer is full.
            while (count < maxSize && MoveNext(ref pt, ref n, ref c, ref normal))
            {
                cwP[count] = pt;
                intensities[count] = n;
                colors[count] = c;
                if (cwNormals != null)
                {
                    // The normals buffer holds three floats per point.
                    double* nd = (double*)&normal;
                    normals[3 * count] = (float)nd[0];
                    normals[3 * count + 1] = (float)nd[1];
                    normals[3 * count + 2] = (float)nd[2];
                }
                ++count;
            }
            return count;// return the number actually retrieved
        }

        #endregion
    }
    #endregion
}
