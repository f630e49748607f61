/*
 * Three enumerators decode an optimized mesh's byte buffers into unmanaged memory once, in their
 * constructors, and then walk that memory on each MoveNext call. Vertex data becomes world-space
 * points moved by a shift, index triplets become triangles, and the same triplets become edges
 * with duplicates removed. When a color buffer is given, it is decoded next to the main buffer,
 * and its colors are attached per vertex or per face. The memory comes from Marshal.AllocHGlobal.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Gpc.Shapes.Enumerators
{
    /// <summary>
    /// Decodes the vertex buffer (and the vertex colors) of an optimized mesh into native memory and yields
    /// the vertices in world coordinates, moved by the shift.
    /// </summary>
    internal sealed partial class VertexEnumerator
    {
        private readonly OptimizedMesh mesh;
        private readonly Vector3D shift;
        private readonly int count;
        /// <summary>
        /// Holds count * 3 floats, that is x, y and z for each vertex, in the mesh's local
        /// coordinates.
        /// </summary>
        private unsafe float* vertices;
        /// <summary>
        /// Holds one packed ARGB value per vertex. It stays null when no color buffer is given, and
        /// MoveNext then yields uncolored points.
        /// </summary>
        private unsafe uint* colors;

        public unsafe VertexEnumerator(OptimizedMesh mesh, Vector3D shift, byte[] vertexBuffer, byte[] colorBuffer)
        {
            this.mesh = mesh;
            this.shift = shift;
            count = mesh.VertexCount;
            // The allocation is count * 3 * 4 bytes, so 100 vertices take 1200 bytes. Decoding
            // throws ArgumentException if the buffer holds fewer bytes than that.
            vertices = (float*)Marshal.AllocHGlobal(count * 3 * sizeof(float));
            OptimizedMesh.DecodeFloatBuffer(vertexBuffer, vertices, (ulong)count * 3, mesh.Flags, OptimizedMesh.EncoderFlags.Vertices);
            if (colorBuffer != null)
            {
                colors = (uint*)Marshal.AllocHGlobal(count * sizeof(uint));
                OptimizedMesh.DecodeColorBuffer(colorBuffer, colors, (ulong)count, mesh.Flags);
            }
        }

        public override unsafe bool MoveNext()
        {
            // A null pointer or a position past the last vertex ends the enumeration.
            if (vertices == null || position >= count)
            {
                return false;
            }

            // ToWorld reads the three floats at the current vertex and applies the mesh transform.
            // The shift is added afterwards, in world space.
            var v = mesh.ToWorld(vertices + position * 3) + shift;
            current = colors == null
                ? new Point3(v, mesh.GetDimension())
                : new ColoredPoint3(v.X, v.Y, v.Z, Color.FromArgb(colors[position]), mesh.GetDimension());
            position++;
            return true;
        }
    }

    /// <summary>
    /// Decodes the index buffer (and the face colors) of an optimized mesh into native memory and yields its faces.
    /// </summary>
    internal sealed partial class IndexEnumerator
    {
        private readonly int count;
        /// <summary>
        /// Three vertex indices per face, with face f starting at f * 3.
        /// </summary>
        private unsafe uint* indices;
        private unsafe uint* colors;

        public unsafe IndexEnumerator(OptimizedMesh mesh, byte[] indexBuffer, byte[] colorBuffer)
        {
            count = mesh.FaceCount;
            indices = (uint*)Marshal.AllocHGlobal(count * 3 * sizeof(uint));
            OptimizedMesh.DecodeUInt32Buffer(indexBuffer, indices, (ulong)count * 3, mesh.Flags, OptimizedMesh.EncoderFlags.Indices);
            if (colorBuffer != null)
            {
                colors = (uint*)Marshal.AllocHGlobal(count * sizeof(uint));
                OptimizedMesh.DecodeColorBuffer(colorBuffer, colors, (ulong)count, mesh.Flags);
            }
        }

        public override unsafe bool MoveNext()
        {
            if (indices == null || position >= count)
            {
                return false;
            }

            // Points at the first of the current face's three indices.
            var i = indices + position * 3;
            current = colors == null
                ? new IndexedTriangle((int)i[0], (int)i[1], (int)i[2])
                : new ColoredIndexedTriangle((int)i[0], (int)i[1], (int)i[2], Color.FromArgb(colors[position]));
            position++;
            return true;
        }
    }

    /// <summary>
    /// Decodes the index buffer of an optimized mesh into native memory and yields each edge of its faces once,
    /// whatever its direction.
    /// </summary>
    internal sealed partial class WireframeEnumerator
    {
        /// <summary>
        /// Counts indices, three per face, not faces.
        /// </summary>
        private readonly int count;
        /// <summary>
        /// Each edge is keyed as a long, with the smaller index in the high 32 bits and the larger
        /// in the low 32 bits, so A→B and B→A give the same key.
        /// </summary>
        private readonly HashSet<long> edges = new HashSet<long>();
        private unsafe uint* indices;

        public unsafe WireframeEnumerator(OptimizedMesh mesh, byte[] indexBuffer, byte[] colorBuffer)
        {
            count = mesh.FaceCount * 3;
            indices = (uint*)Marshal.AllocHGlobal(count * sizeof(uint));
            OptimizedMesh.DecodeUInt32Buffer(indexBuffer, indices, (ulong)count, mesh.Flags, OptimizedMesh.EncoderFlags.Indices);
        }

        public override unsafe bool MoveNext()
        {
            // Each index starts the edge to the next corner of its face.
            while (position < count)
            {
                var start = indices[position];
                // The last corner of a face (position % 3 == 2) closes back to the first. For a
                // face at positions 6, 7 and 8, the edges are 6→7, 7→8 and 8→6.
                var end = indices[position % 3 == 2 ? position - 2 : position + 1];
                position++;
                // For the edge (5, 3) the key is (3 << 32) | 5. An edge already seen fails Add, so
                // the loop goes on to the next index instead of returning.
                if (edges.Add(((long)System.Math.Min(start, end) << 32) | System.Math.Max(start, end)))
                {
                    current = new IndexedLineSegment((int)start, (int)end);
                    return true;
                }
            }

            return false;
        }

        public override void Reset()
        {
            base.Reset();
            // The seen edges must be cleared as well; otherwise a second pass would find every
            // edge already seen and yield nothing.
            edges.Clear();
        }
    }
}
