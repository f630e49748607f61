/*
 * Releases the unmanaged memory held by three mesh enumerators: one over colored vertices, one
 * over colored indexed triangles and one over indexed line segments. Each Dispose frees the
 * buffers through FreeBuffers and then passes control to the base enumerator's Dispose. The
 * pointer fields are cast to their element types and freed with Marshal.FreeHGlobal, so they are
 * expected to come from Marshal.AllocHGlobal.
 */
using System;
using System.Collections.Concurrent;
using System.Numerics;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Gpc.Shapes;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry.Gpc;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Geometry.Gpc.Shapes.Enumerators
{
    internal sealed partial class VertexEnumerator : Enumerator<IPoint3>
    {
        private unsafe void FreeBuffers()
        {
            var ptr = (float*)vertices;
            // A null pointer means this buffer was never allocated or was already freed, so the
            // free is skipped.
            if (ptr != null)
            {
                Marshal.FreeHGlobal((IntPtr)ptr);
                // Resetting the field to default makes a second Dispose skip this block instead of
                // freeing it twice.
                vertices = default;
            }

            var ptr2 = (uint*)colors;
            if (ptr2 != null)
            {
                Marshal.FreeHGlobal((IntPtr)ptr2);
                colors = default;
            }
        }


        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            bool flag = disposing;
            if (flag)
            {
                // The finally runs base.Dispose(true) even if freeing a buffer throws, and the
                // return keeps the base.Dispose(false) call below from also running.
                try
                {
                    FreeBuffers();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            // Reached only when disposing is false; on this path the buffers are left alone and
            // only the base class is notified.
            base.Dispose(false);
        }
    }

    internal sealed partial class IndexEnumerator : Enumerator<IndexedTriangle>
    {
        private unsafe void FreeBuffers()
        {
            var ptr = (uint*)indices;
            if (ptr != null)
            {
                Marshal.FreeHGlobal((IntPtr)ptr);
                indices = default;
            }

            var ptr2 = (uint*)colors;
            if (ptr2 != null)
            {
                Marshal.FreeHGlobal((IntPtr)ptr2);
                colors = default;
            }
        }


        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            bool flag = disposing;
            if (flag)
            {
                try
                {
                    FreeBuffers();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }

    internal sealed partial class WireframeEnumerator : Enumerator<IndexedLineSegment>
    {
        private unsafe void FreeBuffers()
        {
            uint* ptr = indices;
            Marshal.FreeHGlobal((IntPtr)ptr);
            // Keeps this enumerator reachable until FreeHGlobal has returned, so it cannot be
            // collected while its block is being released.
            GC.KeepAlive(this);
        }


        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            bool flag = disposing;
            if (flag)
            {
                try
                {
                    FreeBuffers();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }
}
