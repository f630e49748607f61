/*
 * Stores a triangle mesh whose float vertices are offsets from Origin. Optional per-vertex colours
 * and normals are kept only when their count matches the vertex count. The index array holds
 * either plain triples or triangle strips whose lengths are listed in _TriStripLens.
 * ComputeFaceCount and the TriFaces enumerator both read that pair of arrays, so the two must stay
 * consistent. TransformBy writes the mesh's rotation into the vertices and normals and then resets
 * Rotation. GetBoundingBox caches its result in _BoundingBox.
 */
using System;
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry
{    
    public class CmTriangularMesh : CmSurface
    {
        #region Properties

        /// <summary>
        /// Vertices specified in cs and in float format.
        /// The point should be added with the surface location to get the absolute location.
        /// </summary>
        private Point3DFloat[] _Vertices;
        public Point3DFloat[] Vertices
        {
            get { return _Vertices; }
        }

        private RGBA[] _Colors;
        public RGBA[] Colors
        {
            get { return _Colors; }
        }

        private Vector3DFloat[] _Normals;
        public Vector3DFloat[] Normals
        {
            get { return _Normals; }
        }

        private Int32[] _TriStripIndexes;
        public Int32[] TriStripIndexes
        {
            get { return _TriStripIndexes; }
        }

        private Int32[] _TriStripLens;
        public Int32[] TriStripLens
        {
            get { return _TriStripLens; }
        }

        public Int32 VertexCount
        {
            get { return _Vertices.Length; }
        }

        /// <summary>
        /// Get the absolute vertex location.
        /// </summary>
        public Point3D Vertex(Int32 index)
        {
            return (Origin + _Vertices[index]);
        }

        /// <summary>
        /// get color.
        /// </summary>
        public RGBA Color(Int32 index)
        {
            return _Colors[index];
        }

        /// <summary>
        /// get normal.
        /// </summary>
        public Vector3D Normal(Int32 index)
        {
            return _Normals[index];
        }

        private Int32 _FaceCount;
        public Int32 FaceCount
        {
            get { return _FaceCount; }
        }

        /// <summary>
        /// Get the triangle faces 
        /// face is accessed as indecies of the vertices so that the geometry is sharable
        /// </summary>
        public struct CmTriFace
        {
            
            public CmTriFace(Int32 _v1, Int32 _v2, Int32 _v3)
            {
                v1 = _v1;
                v2 = _v2;
                v3 = _v3;
            }
             
            public Int32 v1;
            public Int32 v2;
            public Int32 v3;
        }

        /// <summary>
        /// Return the collection of all faces made by the vertices
        /// </summary>
        public IEnumerable<CmTriFace> TriFaces
        {
            // Faces are decoded lazily from the index array on each enumeration, so nothing extra
            // is stored per face.
            get
            {
                // With no strip lengths, every three consecutive indexes make one face; any
                // trailing indexes beyond a multiple of three are ignored.
                if (_TriStripLens == null)
                {
                    for (Int32 triInd = 0; triInd < _FaceCount; triInd++)
                    {
                        Int32 indStart = triInd * 3;
                        yield return new CmTriFace(_TriStripIndexes[indStart], _TriStripIndexes[indStart + 1],
                                                   _TriStripIndexes[indStart + 2]);
                    }
                }
                else
                {
                    Int32 prevStripEnd = 0;

                    foreach (Int32 end in _TriStripLens)
                    {
                        //record the end position of the strip.
                        Int32 iEnd = prevStripEnd + end;
                        // The first triangle of a strip needs three indexes, so decoding starts at
                        // the strip's third entry. A strip of length n yields n-2 faces.
                        Int32 indStart = prevStripEnd + 2;

                        //The orientation of the new triangle changes each time
                        for (Int32 orientation = 0; indStart < iEnd; orientation = 1 - orientation)
                        {
                            // The winding alternates to keep all strip faces facing the same way.
                            // For example, strip [a,b,c,d] gives (b,a,c) and then (b,c,d).
                            if (orientation == 0)
                            {
                                yield return new CmTriFace(_TriStripIndexes[indStart - 1], _TriStripIndexes[indStart - 2],
                                                           _TriStripIndexes[indStart]);
                            }
                            else
                            {
                                yield return new CmTriFace(_TriStripIndexes[indStart - 2], _TriStripIndexes[indStart - 1],
                                                           _TriStripIndexes[indStart]);
                            }
                            indStart++;
                        }
                        // Strips sit back to back in the index array, so each one starts where the
                        // previous one ended.
                        prevStripEnd = iEnd;
                    }
                }
            }
        }

        #endregion Properties
        #region Constructors

        public CmTriangularMesh(CmTriangularMesh other) : base(other)
        {
            // Every array is copied into a new one, so edits to the new mesh's arrays do not reach
            // the source mesh.
            _Vertices = new Point3DFloat[other._Vertices.Length];
            other._Vertices.CopyTo(_Vertices, 0);
            _Colors = null;
            if (other._Colors != null)
            {
                _Colors = new RGBA[other._Colors.Length];
                other._Colors.CopyTo(_Colors, 0);
            }
            _Normals = null;
            if (other._Normals != null)
            {
                _Normals = new Vector3DFloat[other._Normals.Length];
                other._Normals.CopyTo(_Normals, 0);
            }
            _TriStripIndexes = new Int32[other._TriStripIndexes.Length];
            other._TriStripIndexes.CopyTo(_TriStripIndexes, 0);
            if (other._TriStripLens == null)
            {
                _TriStripLens = null;
            }
            else
            {
                _TriStripLens = new Int32[other._TriStripLens.Length];
                other._TriStripLens.CopyTo(_TriStripLens, 0);
            }
            // The face count is derived again from the copied index and strip arrays instead of
            // being copied.
            ComputeFaceCount();
            //Reset the bounding box
            _BoundingBox = null;
        }

        /// <summary>
        /// CmTriangularMesh constructor
        /// </summary>
        public CmTriangularMesh(Point3D origin, IList<Point3DFloat> vertices, IList<Int32> triStrips, IList<Int32> triStripLens)
            : base(origin, new Quaternion())
        {
            _Vertices = new Point3DFloat[vertices.Count];
            vertices.CopyTo(_Vertices, 0);
            _Colors = null;
            _Normals = null;
            _TriStripIndexes = new Int32[triStrips.Count];
            triStrips.CopyTo(_TriStripIndexes, 0);
            if (triStripLens == null)
            {
                _TriStripLens = null;
            }
            else
            {
                _TriStripLens = new Int32[triStripLens.Count];
                triStripLens.CopyTo(_TriStripLens, 0);
            }
            ComputeFaceCount();
            _BoundingBox = null;
        }

        public CmTriangularMesh(Point3D origin, IList<Point3DFloat> vertices, IList<RGBA> colors,
                                IList<Vector3DFloat> normals, IList<Int32> triStrips, IList<Int32> triStripLens)
            : this(origin, vertices, triStrips, triStripLens)
        {
            // Colours whose count differs from the vertex count are dropped without notice,
            // leaving _Colors null; normals below are handled the same way.
            if (colors != null && colors.Count == _Vertices.Length)
            {
                _Colors = new RGBA[colors.Count];
                colors.CopyTo(_Colors, 0);
            }
            if (normals != null && normals.Count == _Vertices.Length)
            {
                _Normals = new Vector3DFloat[normals.Count];
                normals.CopyTo(_Normals, 0);
            }
        }

        private void ComputeFaceCount()
        {
            if (_TriStripLens == null)
            {
                _FaceCount = _TriStripIndexes.Length / 3;
            }
            else
            {
                Int32 faceCount = 0;
                // Each strip of length n adds n-2 faces. For example, lengths [4,3] give 2+1=3
                // faces.
                foreach (Int32 stripLen in _TriStripLens) faceCount += stripLen - 2;
                _FaceCount = faceCount;
            }
        }

        #endregion Constructors

        #region Operations

        /// <summary>
        /// Apply a CmTransform on the mesh.
        /// The transformation is done by first removing the rotation, after the transform it will
        /// be added back.
        /// </summary>
        public override void TransformBy(CmTransform transform)
        {
            //Remove the rotation of the mesh before transformation
            CmTransform translate = transform * new CmTransform((Vector3D)Origin) * new CmTransform(Rotation);
            // The composite built above captures the Origin and Rotation from before this call,
            // since base.TransformBy changes the placement.
            base.TransformBy(transform);
            Vector3D origin = (Vector3D)Origin;
            //the rotation is canceled out by considering the vertices as a whole.
            for (Int32 index = 0; index < VertexCount; index++)
            {
                // Each local vertex is taken through the old rotation, the old origin and the
                // transform into world space, then made relative to the new Origin. This folds the
                // rotation into the stored offsets.
                _Vertices[index] = (Point3DFloat)(translate * (Point3D)_Vertices[index] - origin);
            }
            //Normals also needs to be rotated back.
            if (_Normals != null)
            {
                for (Int32 indNormal = 0; indNormal < _Normals.Length; indNormal++)
                {
                    // This reads Rotation after base.TransformBy has run and before it is reset
                    // below.
                    _Normals[indNormal] = (Vector3DFloat)(Rotation * (Vector3D)_Normals[indNormal]);
                }
            }
            // Rotation becomes the default quaternion, since the vertex offsets now carry the
            // orientation themselves.
            Rotation = new Quaternion();
        }

        /// <summary>
        /// get bounding box
        /// </summary>
        /// <returns>true if successful</returns>
        public override Boolean GetBoundingBox(out CmBbox3d pBox)
        {
            if (_BoundingBox != null)
            {
                pBox = new CmBbox3d(_BoundingBox);
                return true;
            }

            pBox = new CmBbox3d();

            // Vertices are offset by Origin only, with no rotation applied. An empty vertex array
            // leaves the box as newly constructed.
            foreach (Point3DFloat vertex in _Vertices)
            {
                Point3D p = vertex;
                pBox.Add(Origin + p);
            }

            // A copy is cached so that later changes to the returned box do not alter the cache.
            _BoundingBox = new CmBbox3d(pBox);
            return true;
        }

        #endregion Operations
    }
}
