using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;

namespace SelviZa.CycloneModel.GeomFacet
{
    /// <summary>
    /// A non-indexed triangle strip representation.
    /// Essentially, each triangle shares one edge with
    /// the previous and one edge with the next triangle in the strip
    /// The non-indexed vertex list is used to build a set of
    /// 3D triangles.  This provides a means of creating a strip of
    /// 3D triangles with a smaller memory footprint for
    /// certain primitives like cylinders or spheres.
    ///
    /// NOTE: The 3D rendered face is facing -Z; the default is for closed manhole covers
    /// to have a closure
    /// !!!Do NOT change this!!! because it's 'OpenGL'.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CwTriStrip
    {
        #region Attributes
        private readonly bool _IsFan;
        private readonly List<int> _StripVertices;
        #endregion
        
        #region Public Properties
        public int FaceCount
        {
            // A strip of n vertices gives n - 2 triangles; with fewer than three vertices this is
            // zero or negative and GetFaces yields nothing.
            get { return _StripVertices.Count - 2; }
        }

        public bool IsFan
        {
            get { return _IsFan; }
        }
        #endregion
        
        #region Indexer
        public int this[int index]
        {
            get { return _StripVertices[index]; }
        }
        #endregion
        
        #region Public Methods
        public IEnumerable<CwTriFace> GetFaces()
        {
            int stripCount = FaceCount;
            CwTriFace triFace;

            // Returned indices are positions in _StripVertices; callers map them through the
            // indexer.
            for (int i = 0; i < stripCount; i++)
            {
                // A fan shares vertex 0: triangle i is (0, i+1, i+2).
                if (IsFan)
                    triFace = new CwTriFace(0, i + 1, i + 2);
                else
                {
                    // In a plain strip the first two indices swap on even triangles so neighbours
                    // keep the same winding. Example: vertices 0..4 give (1,0,2), (1,2,3),
                    // (3,2,4).
                    if ((i & 0x1) == 0)
                        triFace = new CwTriFace(i + 1, i, i + 2);
                    else
                        triFace = new CwTriFace(i, i + 1, i + 2);
                }

                yield return triFace;
            }
        }
        #endregion
        
        #region Constructors
        /// <summary>
        /// Construct empty strip of a given capacity.
        /// </summary>
        /// <param name="isFan">whether or not it's a fan (otherwise strip)</param>
        /// <param name="capacity">initial capacity of strip</param>
        public CwTriStrip(bool isFan, int capacity)
        {
            _IsFan = isFan;
            _StripVertices = new List<int>(capacity);
        }

        /// <summary>
        /// Construct from an existing list of vertices.
        ///
        /// TRICKY: this must be set in a particular order.
        ///         For strips, items in the list must toggle
        ///         being left-handed/right-handed triangles as one
        ///         goes through the vertex list.
        /// </summary>
        /// <param name="isFan">whether or not it's a fan (otherwise strip)</param>
        /// <param name="vertices">list of vertex indexes</param>
        public CwTriStrip(bool isFan, ICollection<int> vertices)
        {
            _IsFan = isFan;
            _StripVertices = new List<int>(vertices.Count);
            foreach (int vertex in vertices)
                _StripVertices.Add(vertex);
        }
        #endregion

        #region Modifers
        /// <summary>
        /// Add a new vertex to the end of the strip.
        /// NOTE: each new vertex creates a new triangle
        /// </summary>
        /// <param name="vertex">index of vertex to add</param>
        public void AddVertex(int vertex)
        {
            _StripVertices.Add(vertex);
        }
        #endregion

        #region Public Static Methods
        public static CwTriStrip CreateLineStrip(int start, int count)
        {
            // Strip vertices are consecutive point indices from start to start + count - 1.
            CwTriStrip strip = new CwTriStrip(false, count);

            int end = start + count;
            for (int i = start; i < end; i++)
                strip.AddVertex(i);

            return strip;
        }

        public static CwTriStrip CreateLineStrip(int start, int count, int inc)
        {
            CwTriStrip strip = new CwTriStrip(false, count);

            // Example: start 10, count 3, inc -2 gives 10, 8, 6. If inc is zero the loop never
            // runs, so the strip is empty.
            int desEnd = start + count * inc;
            if (inc > 0)
            {
                for (int i = start; i < desEnd; i += inc)
                    strip.AddVertex(i);
            }
            else
            {
                for (int i = start; i > desEnd; i += inc)
                    strip.AddVertex(i);
            }

            return strip;
        }

        public static CwTriStrip CreateDoubleLineStrip(int start1, int start2, int count)
        {
            CwTriStrip strip = new CwTriStrip(false, count * 2);

            // The two rows are interleaved, i then j, so each pair of triangles forms a quad
            // between the rows.
            int end = start1 + count;
            for (int i = start1, j = start2; i < end; i++, j++)
            {
                strip.AddVertex(i);
                strip.AddVertex(j);
            }

            return strip;
        }

        public static CwTriStrip CreateDoubleLineStrip(int start1, int start2, int count, int inc)
        {
            CwTriStrip strip = new CwTriStrip(false, count * 2);

            // Only the first row is bounds-checked; the second row steps in lock-step with the
            // same inc.
            int desEnd = start1 + count * inc;
            if (inc > 0)
            {
                for (int i = start1, j = start2; i < desEnd; i += inc, j += inc)
                {
                    strip.AddVertex(i);
                    strip.AddVertex(j);
                }
            }
            else
            {
                for (int i = start1, j = start2; i > desEnd; i += inc, j += inc)
                {
                    strip.AddVertex(i);
                    strip.AddVertex(j);
                }
            }

            return strip;
        }

        public static CwTriStrip CreateFanStrip(int center, int start, int count)
        {
            // The centre comes first because GetFaces uses position 0 as the shared fan vertex.
            CwTriStrip strip = new CwTriStrip(true, count + 1);

            strip.AddVertex(center);
            int end = start + count;
            for (int i = start; i < end; i++)
                strip.AddVertex(i);

            return strip;
        }

        public static CwTriStrip CreateFanStrip(int center, int start, int count, int inc)
        {
            CwTriStrip strip = new CwTriStrip(true, count + 1);

            strip.AddVertex(center);
            int desEnd = start + count * inc;
            if (inc > 0)
            {
                for (int i = start; i < desEnd; i += inc)
                    strip.AddVertex(i);
            }
            else
            {
                for (int i = start; i > desEnd; i += inc)
                    strip.AddVertex(i);
            }

            return strip;
        }
        #endregion
    }
}
