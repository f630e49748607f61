/*
 * Frees unmanaged memory through dispose-pattern helpers, streams point vertices into a ring of
 * dynamic Direct3D 11 vertex buffers, and manages the lifecycle of point clouds that decode slices
 * into per-layer vertex arrays. XnaPointCloud2.Draw walks its render slices for one layer and
 * hands each vertex array to XnaPointBatch.Add. Add fills the mapped buffer; when that buffer
 * fills, Flush unmaps it, binds it and draws it as a point list, and the batch moves to the next
 * buffer in the ring. Initialize creates the cancellation source that slice handling depends on,
 * and Uninitialize cancels and releases it.
 */
namespace msclr
{
    internal struct _detail_class
    {
        /// <summary>
        /// Holds a non-null reference taken from dummy_struct.dummy_string, so the two fields
        /// differ only in whether they are null.
        /// </summary>
        public static string _safe_true = _detail_class.dummy_struct.dummy_string;
        public static string _safe_false = null;

        public struct dummy_struct
        {
            public static readonly string dummy_string = "";
        }
    }
}

namespace msclr.interop
{
    /// <summary>
    /// Has no instance state; subclasses share one mutable static flag through it.
    /// </summary>
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        /// <summary>
        /// Static, so a change is seen by every subclass and every instance at once.
        /// </summary>
        public static bool _Needs_Context = true;
    }

    internal class NativeBufferHandle : context_node_base, System.IDisposable
    {
        /// <summary>
        /// Native allocation owned by this handle, released through NativeHeap.Free.
        /// </summary>
        private unsafe sbyte* _ptr;

        private unsafe void ReleaseManaged()
        {
            NativeHeap.Free((void*)this._ptr);
        }

        private unsafe void ReleaseNative()
        {
            NativeHeap.Free((void*)this._ptr);
        }

        ~NativeBufferHandle()
        {
            this.Dispose(false);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.ReleaseManaged();
            }
            else
            {
                this.ReleaseNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Stops the finalizer from running Dispose(false) again after an explicit Dispose.
            System.GC.SuppressFinalize(this);
        }
    }

    internal class NativeUnicodeString : context_node_base, System.IDisposable
    {
        private System.IntPtr _ip;

        /// <summary>
        /// Copies the managed string into a UTF-16 block in the global heap and writes its address
        /// into the caller's slot; the caller's pointer stays valid only until this object is
        /// disposed. A null string yields IntPtr.Zero, so the slot receives a null pointer.
        /// </summary>
        public unsafe NativeUnicodeString(char** _to_object, string _from_object)
        {
            System.IntPtr ip = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(_from_object);
            this._ip = ip;
            *_to_object = (char*)this._ip.ToPointer();
        }

        private void ReleaseManaged()
        {
            this.ReleaseNative();
        }

        private void ReleaseNative()
        {
            // Skips the zero handle that a null source string produces.
            if (this._ip != System.IntPtr.Zero)
                System.Runtime.InteropServices.Marshal.FreeHGlobal(this._ip);
        }

        ~NativeUnicodeString()
        {
            this.Dispose(false);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            // Both the explicit and the finalizer paths do the same release, because the HGlobal
            // block is the only resource held.
            if (A_0)
            {
                this.ReleaseNative();
            }
            else
            {
                this.ReleaseNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Collects objects whose lifetime is tied to this context and disposes them when the context
    /// is disposed. It has no finalizer, so cleanup runs only through an explicit Dispose.
    /// </summary>
    internal class marshal_context : System.IDisposable
    {
        public marshal_context()
        {
        }

        /// <summary>
        /// Items are disposed in insertion order; entries that do not implement IDisposable are
        /// skipped rather than rejected.
        /// </summary>
        internal readonly System.Collections.Generic.LinkedList<object> _clean_up_list = new System.Collections.Generic.LinkedList<object>();

        private void CleanUp()
        {
            foreach (object item in this._clean_up_list)
            {
                System.IDisposable disposable = item as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            // Dispose(false) does nothing here, since the listed objects have finalizers of their
            // own.
            if (A_0)
            {
                this.CleanUp();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public class PinnedScope
        {
            /// <summary>
            /// Carries no state; constructing one has no effect.
            /// </summary>
            public PinnedScope()
            {
            }
        }

        public class CleanUpScope
        {
            /// <summary>
            /// Carries no state; constructing one has no effect.
            /// </summary>
            public CleanUpScope()
            {
            }
        }
    }
}

namespace Alrinor.Sprout.Pcl.Graphics
{
    internal sealed partial class XnaPointBatch : System.IDisposable
    {
        private SharpDX.Toolkit.Graphics.GraphicsDevice graphicsDevice;
        /// <summary>
        /// Kept for callers through PointBudget; Add and Flush do not read it.
        /// </summary>
        private long pointBudget;
        private SharpDX.Toolkit.Graphics.VertexInputLayout vertexInputLayout;
        private SharpDX.Direct3D11.Device device;
        /// <summary>
        /// Ring of equally sized dynamic buffers; idx selects the one being written.
        /// </summary>
        private SharpDX.Direct3D11.Buffer[] vertexBuffers;
        /// <summary>
        /// Parallel to vertexBuffers, so the same index binds the buffer that was just filled.
        /// </summary>
        private SharpDX.Direct3D11.VertexBufferBinding[] vertexBufferBindings;
        /// <summary>
        /// Position in the ring, advanced modulo vertexBufferCount when a buffer fills.
        /// </summary>
        private int idx;
        /// <summary>
        /// Vertices written into the current buffer, from 0 up to vertexBufferSize.
        /// </summary>
        private int count;
        /// <summary>
        /// Mapped write view of vertexBuffers[idx]; Flush disposes it and sets it to null.
        /// </summary>
        private SharpDX.DataStream stream;
        /// <summary>
        /// Running total of vertices drawn by Flush; it is reset only in the constructor.
        /// </summary>
        private long renderedPoints;

        /// <summary>
        /// Static defaults read by the constructor, giving 8 buffers of 98304 vertices each; Add
        /// also reads vertexBufferSize on every call, so a later change must still match the
        /// buffers already allocated.
        /// </summary>
        private static int vertexBufferCount = 8;
        private static int vertexBufferSize = 98304;

        public unsafe XnaPointBatch(SharpDX.Toolkit.Graphics.GraphicsDevice graphicsDevice, long pointBudget)
        {
            this.graphicsDevice = graphicsDevice;
            this.pointBudget = pointBudget;
            // Describes VertexPositionColor as the vertex format on input slot 0.
            this.vertexInputLayout = SharpDX.Toolkit.Graphics.VertexInputLayout.New<SharpDX.Toolkit.Graphics.VertexPositionColor>(0);
            this.device = null;
            this.vertexBuffers = null;
            this.vertexBufferBindings = null;
            this.idx = 0;
            this.count = 0;
            this.stream = null;
            this.renderedPoints = 0;
            {
                // Each buffer holds vertexBufferSize vertices of this byte size; for a 16-byte
                // vertex that is 16 * 98304 = 1,572,864 bytes. Dynamic usage with CPU write access
                // is what allows Add to map it with WriteDiscard.
                int size = sizeof(SharpDX.Toolkit.Graphics.VertexPositionColor);
                SharpDX.Direct3D11.BufferDescription bufferDescription = new SharpDX.Direct3D11.BufferDescription(size * XnaPointBatch.vertexBufferSize, SharpDX.Direct3D11.ResourceUsage.Dynamic, SharpDX.Direct3D11.BindFlags.VertexBuffer, SharpDX.Direct3D11.CpuAccessFlags.Write, SharpDX.Direct3D11.ResourceOptionFlags.None, size);
                this.vertexBuffers = new SharpDX.Direct3D11.Buffer[XnaPointBatch.vertexBufferCount];
                this.vertexBufferBindings = new SharpDX.Direct3D11.VertexBufferBinding[XnaPointBatch.vertexBufferCount];
                for (int i = 0; i < XnaPointBatch.vertexBufferCount; ++i)
                {
                    // All buffers share one description and are created on the Direct3D 11 device
                    // taken from graphicsDevice.
                    this.vertexBuffers[i] = new SharpDX.Direct3D11.Buffer((SharpDX.Direct3D11.Device)this.graphicsDevice, bufferDescription);
                    // Bindings are built once with the vertex stride and offset 0, so Flush only
                    // has to select one.
                    this.vertexBufferBindings[i] = new SharpDX.Direct3D11.VertexBufferBinding(this.vertexBuffers[i], sizeof(SharpDX.Toolkit.Graphics.VertexPositionColor), 0);
                }
            }
        }

        /// <summary>
        /// Static property, so it is shared by all batches.
        /// </summary>
        public static int VertexBufferCount
        {
            get
            {
                return XnaPointBatch.vertexBufferCount;
            }

            set
            {
                XnaPointBatch.vertexBufferCount = value;
            }
        }

        public static int VertexBufferSize
        {
            get
            {
                return XnaPointBatch.vertexBufferSize;
            }

            set
            {
                XnaPointBatch.vertexBufferSize = value;
            }
        }

        public long PointBudget
        {
            get
            {
                return this.pointBudget;
            }

            set
            {
                // Values of zero or less are ignored and the budget stays unchanged.
                if (value > 0)
                {
                    this.pointBudget = value;
                }
            }
        }

        /// <summary>
        /// Appends vertices to the mapped buffer and splits them across buffers when they would
        /// overflow. A null array is ignored.
        /// </summary>
        public void Add(Alrinor.Sprout.Graphics.Xna.Contracts.IXnaRenderViewport renderViewport, SharpDX.Toolkit.Graphics.VertexPositionColor[] vertices)
        {
            SharpDX.Direct3D11.DeviceContext immediateContext = this.device.ImmediateContext;
            if (vertices != null)
            {
                int vertexOffset = 0;
                int vertexCount = vertices.Length;
                // Example: count 98000 and 500 new vertices exceed 98304, so n = 304 vertices fill
                // the buffer. The remaining 196 are written from offset 304 into the next buffer,
                // which leaves count at 196.
                if (this.count + vertexCount > XnaPointBatch.vertexBufferSize)
                {
                    int n = XnaPointBatch.vertexBufferSize - this.count;
                    if (n > 0)
                    {
                        this.stream.WriteRange(vertices, 0, n);
                        this.count = this.count + n;
                        vertexOffset = n;
                        vertexCount = vertexCount - n;
                    }
                    // Draws the full buffer before moving on, so no written vertices are lost.
                    this.Flush(renderViewport);
                    // Wraps around the ring; with 8 buffers, idx 7 becomes 0.
                    int nextIndex = (this.idx + 1) % XnaPointBatch.vertexBufferCount;
                    this.idx = nextIndex;
                    // WriteDiscard hands back fresh memory, so the GPU can still read earlier
                    // contents of a reused buffer while new vertices are written.
                    immediateContext.MapSubresource(this.vertexBuffers[nextIndex], SharpDX.Direct3D11.MapMode.WriteDiscard, SharpDX.Direct3D11.MapFlags.None, out this.stream);
                    this.count = 0;
                }
                this.stream.WriteRange(vertices, vertexOffset, vertexCount);
                this.count = this.count + vertexCount;
            }
        }

        private void DisposeBuffers()
        {
            this.ReleaseBuffers();
        }

        /// <summary>
        /// Disposes each non-null buffer and clears both arrays; a second call finds vertexBuffers
        /// null and disposes nothing.
        /// </summary>
        private void ReleaseBuffers()
        {
            SharpDX.Direct3D11.Buffer[] buffers = this.vertexBuffers;
            if (buffers != null)
            {
                foreach (SharpDX.Direct3D11.Buffer buffer in buffers)
                {
                    System.IDisposable disposable = buffer;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                this.vertexBuffers = null;
            }
            this.vertexBufferBindings = null;
        }

        /// <summary>
        /// Unmaps the current buffer, then draws its count vertices as points from vertex 0 and
        /// adds them to renderedPoints.
        /// </summary>
        private void Flush(Alrinor.Sprout.Graphics.Xna.Contracts.IXnaRenderViewport renderViewport)
        {
            SharpDX.Direct3D11.DeviceContext immediateContext = this.device.ImmediateContext;
            if (this.stream != null)
            {
                // The buffer must be unmapped before it can be bound as input for the draw.
                immediateContext.UnmapSubresource(this.vertexBuffers[this.idx], 0);
                System.IDisposable disposable = this.stream;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                this.stream = null;
            }
            // An empty buffer is neither bound nor drawn.
            if (this.count > 0)
            {
                immediateContext.InputAssembler.SetVertexBuffers(0, this.vertexBufferBindings[this.idx]);
                renderViewport.Draw(SharpDX.Toolkit.Graphics.PrimitiveType.PointList, this.count, 0);
                this.renderedPoints = this.count + this.renderedPoints;
                this.count = 0;
            }
        }

        ~XnaPointBatch()
        {
            this.Dispose(false);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.ReleaseBuffers();
            }
            else
            {
                this.ReleaseBuffers();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>Common base class for XNA point clouds.</summary>
    public abstract partial class XnaPointCloudBase : Alrinor.Sprout.Graphics.Xna.Geometry.XnaBufferedDrawableBase, Alrinor.Sprout.Pcl.Graphics.Contracts.IXnaPointCloud
    {
        /// <summary>
        /// Required to be non-null; Invalidate forwards to it.
        /// </summary>
        private XnaPointClouds owner;
        private Alrinor.Sprout.Geometry.StyledShape styledShape;
        protected static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private Alrinor.Sprout.Pcl.Shapes.PointCloud pointCloud;
        private int remainingSlices;
        private Alrinor.Sprout.Media.Contracts.IShapeStyle style;
        private Alrinor.Sprout.Graphics.Xna.Geometry.XnaGeometryLayer geometryLayer;
        /// <summary>
        /// Created in Initialize, disposed and set to null in Uninitialize. HandlePointCloudSlice
        /// drops any slice that arrives while it is null.
        /// </summary>
        private System.Threading.CancellationTokenSource cancellationTokenSource;
        private SharpDX.Toolkit.Graphics.GraphicsDevice graphicsDevice;
        private Alrinor.Sprout.Math.Vector3D shift;
        private Alrinor.Sprout.Math.Vector3D scale;
        private bool createVoxelSearchTrees;
        /// <summary>
        /// Native map passed to Destroy and set to null in Uninitialize.
        /// </summary>
        private unsafe std.VoxelSearchTreeMap* voxelSearchTrees;
        private bool isSelected;
        private SharpDX.Vector4 selectionColor;
        /// <summary>
        /// Bytes reported to the GC as memory pressure; Uninitialize removes exactly this amount
        /// and then zeroes it.
        /// </summary>
        private long nativeBytesAllocated;
        private Alrinor.Sprout.Media.Color defaultDiffuseColor;
        /// <summary>
        /// Starts at 1.
        /// </summary>
        private int pointFilter;

        /// <summary>
        /// Subclasses build a decoder for one slice into result, using the given profile.
        /// </summary>
        protected abstract unsafe std.DecoderHandle* CreateDecoder(std.DecoderHandle* result, Alrinor.Sprout.Pcl.Core.PclDecoderProfile* profile, Alrinor.Sprout.Pcl.Shapes.PointCloudSlice pointCloudSlice);

        /// <summary>
        /// Fields are assigned before the null checks, and pointCloud is null when the shape is not
        /// a PointCloud. IsDirty starts true, so the first Freeze(workUnit) commits.
        /// </summary>
        public unsafe XnaPointCloudBase(XnaPointClouds owner, Alrinor.Sprout.Geometry.StyledShape styledShape, Alrinor.Sprout.Graphics.Xna.Geometry.XnaGeometryLayer geometryLayer, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool createVoxelSearchTrees)
        {
            this.owner = owner;
            this.styledShape = styledShape;
            this.pointCloud = null;
            this.remainingSlices = 0;
            this.style = null;
            this.geometryLayer = geometryLayer;
            this.cancellationTokenSource = null;
            this.graphicsDevice = null;
            this.createVoxelSearchTrees = createVoxelSearchTrees;
            this.voxelSearchTrees = null;
            this.isSelected = false;
            this.selectionColor = SharpDX.Vector4.Zero;
            this.nativeBytesAllocated = 0;
            this.pointFilter = 1;
            if (this.owner == null)
            {
                throw new System.ArgumentNullException("owner");
            }
            Alrinor.Sprout.Geometry.StyledShape styledShape1 = this.styledShape;
            if (styledShape1 == null)
            {
                throw new System.ArgumentNullException("styledShape");
            }
            if (this.geometryLayer == null)
            {
                throw new System.ArgumentNullException("geometryLayer");
            }
            this.pointCloud = styledShape1.Shape as Alrinor.Sprout.Pcl.Shapes.PointCloud;
            this.style = this.styledShape.ShapeStyle;
            this.IsDirty = true;
        }

        public XnaPointClouds Owner
        {
            get
            {
                return this.owner;
            }
        }

        public Alrinor.Sprout.Pcl.Shapes.PointCloud PointCloud
        {
            get
            {
                return this.pointCloud;
            }
        }

        public SharpDX.Toolkit.Graphics.GraphicsDevice GraphicsDevice
        {
            get
            {
                return this.graphicsDevice;
            }
        }

        public Alrinor.Sprout.Graphics.Xna.Contracts.XnaDrawTransformation DrawTransformation
        {
            get
            {
                Alrinor.Sprout.Graphics.Xna.Geometry.XnaGeometryLayer geometryLayer = this.geometryLayer;
                Alrinor.Sprout.Graphics.Xna.Contracts.XnaDrawTransformation drawTransformation;
                if (geometryLayer != null)
                {
                    drawTransformation = geometryLayer.DrawTransformation;
                }
                else
                {
                    drawTransformation = null;
                }
                return drawTransformation;
            }
        }

        /// <summary>
        /// A selected cloud reports itself visible even when hidden. Example: base false and
        /// isSelected true give true. The setter changes only the base flag.
        /// </summary>
        public override bool IsVisible
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool isVisible;
                if (!base.IsVisible && !this.isSelected)
                {
                    isVisible = false;
                }
                else
                {
                    isVisible = true;
                }
                return isVisible;
            }

            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                base.IsVisible = value;
            }
        }

        public virtual bool IsSelected
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.isSelected;
            }

            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                this.isSelected = value;
            }
        }

        public SharpDX.Vector4 SelectionColor
        {
            get
            {
                return this.selectionColor;
            }

            set
            {
                this.selectionColor = value;
            }
        }

        public Alrinor.Sprout.Media.Color DefaultDiffuseColor
        {
            get
            {
                return this.defaultDiffuseColor;
            }
        }

        /// <summary>
        /// Runs under SyncRoot. It starts a new cancellation source and destroys existing resources
        /// before creating them again, so calling it again rebuilds from empty.
        /// </summary>
        public override void Initialize(SharpDX.Toolkit.Graphics.GraphicsDevice graphicsDevice)
        {
            lock (this.SyncRoot)
            {
                this.remainingSlices = 0;
                this.cancellationTokenSource = new System.Threading.CancellationTokenSource();
                this.graphicsDevice = graphicsDevice;
                this.DestroyResources(graphicsDevice);
                this.CreateResources(this.graphicsDevice);
            }
        }

        /// <summary>
        /// Destroys the voxel trees and returns the recorded memory pressure, then drops the device
        /// and cancellation source before the base class cleans up.
        /// </summary>
        public override unsafe void Uninitialize(SharpDX.Toolkit.Graphics.GraphicsDevice graphicsDevice)
        {
            this.Destroy(this.voxelSearchTrees);
            this.voxelSearchTrees = null;
            {
                long nativeBytesAllocated = this.nativeBytesAllocated;
                // The zero check and reset keep the same bytes from being removed from GC pressure
                // twice.
                if (nativeBytesAllocated != 0)
                {
                    System.GC.RemoveMemoryPressure(nativeBytesAllocated);
                    this.nativeBytesAllocated = 0;
                }
            }
            this.graphicsDevice = null;
            System.Threading.CancellationTokenSource cancellationTokenSource = this.cancellationTokenSource;
            if (cancellationTokenSource != null)
            {
                cancellationTokenSource.Dispose();
                this.cancellationTokenSource = null;
            }
            base.Uninitialize(graphicsDevice);
        }

        /// <summary>
        /// Committing without a work unit is refused; use Freeze(workUnit).
        /// </summary>
        public override void Commit()
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Sets IsFrozen under the lock but commits outside it. A second call returns early, and a
        /// clean cloud is frozen without a commit.
        /// </summary>
        public virtual void Freeze(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit workUnit)
        {
            bool isDirty;
            lock (this.SyncRoot)
            {
                if (!this.IsFrozen)
                {
                    this.IsFrozen = true;
                    isDirty = this.IsDirty;
                }
                else
                {
                    return;
                }
            }
            if (isDirty)
            {
                this.Commit(workUnit);
            }
        }

        /// <summary>
        /// Freezing without a work unit is refused, as with Commit().
        /// </summary>
        public override void Freeze()
        {
            throw new System.InvalidOperationException();
        }

        internal virtual int PointFilter
        {
            get
            {
                return this.pointFilter;
            }

            set
            {
                this.pointFilter = value;
            }
        }

        protected System.Threading.CancellationTokenSource CancellationTokenSource
        {
            get
            {
                return this.cancellationTokenSource;
            }
        }

        /// <summary>
        /// Does nothing before Initialize or after Uninitialize, when there is no source.
        /// </summary>
        protected void Cancel()
        {
            System.Threading.CancellationTokenSource cancellationTokenSource = this.cancellationTokenSource;
            if (cancellationTokenSource != null)
            {
                cancellationTokenSource.Cancel();
            }
        }

        protected void Invalidate()
        {
            this.owner.Invalidate();
        }

        protected virtual void PointCloudSliceLoaded(int _remainingSlices)
        {
        }

        protected override void CreateResources(SharpDX.Toolkit.Graphics.GraphicsDevice graphicsDevice)
        {
        }

        protected override void Frozen()
        {
        }

        protected unsafe void ReleaseVoxelSearchTreeMap(std.VoxelSearchTreeMap* map)
        {
            lock (this.SyncRoot)
            {
                this.Release(map);
            }
        }

        /// <summary>
        /// Explicit positions take precedence when the list has at least one entry. Otherwise the
        /// default ramp is used, and a null default throws.
        /// </summary>
        protected unsafe void ToColorRampPositions(System.Collections.Generic.IList<PointCloudColorRampPosition> pointCloudColorRampPositions, Alrinor.Sprout.Media.ColorRamp defaultColorRamp, std.ColorRampPositionBuffer* colorRampPositions, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool rescale)
        {
            if (pointCloudColorRampPositions != null && pointCloudColorRampPositions.Count > 0)
            {
                this.ToColorRampPositions(pointCloudColorRampPositions, colorRampPositions, rescale);
                return;
            }
            if (defaultColorRamp == null)
            {
                throw new System.ArgumentNullException("defaultColorRampItems");
            }
            this.ToColorRampPositions(defaultColorRamp, colorRampPositions, rescale);
        }

        /// <summary>
        /// Reads the point count and token under the lock, then decodes outside it.
        /// </summary>
        private void HandlePointCloudSlice(Alrinor.Sprout.Pcl.Shapes.PointCloudRevision pointCloudRevision, Alrinor.Sprout.Pcl.Shapes.PointCloudSlice pointCloudSlice)
        {
            ulong numberOfPoints;
            System.Threading.CancellationToken cancellationToken;
            lock (this.SyncRoot)
            {
                if (this.cancellationTokenSource == null)
                {
                    return;
                }
                numberOfPoints = (ulong)this.pointCloud.PointCount;
                cancellationToken = this.cancellationTokenSource.Token;
            }
            // Example: 2,500,000 points are decoded through StartNew with the token, while
            // 12,000,000 points are decoded on the calling thread.
            if (numberOfPoints < 10000000)
            {
                TaskFactory<Alrinor.Sprout.Utility.Pair<Alrinor.Sprout.Pcl.Shapes.PointCloudRevision, Alrinor.Sprout.Pcl.Shapes.PointCloudSlice>>.StartNew(new System.Action<Alrinor.Sprout.Utility.Pair<Alrinor.Sprout.Pcl.Shapes.PointCloudRevision, Alrinor.Sprout.Pcl.Shapes.PointCloudSlice>>(this.DecodePointCloudSlice), new Alrinor.Sprout.Utility.Pair<Alrinor.Sprout.Pcl.Shapes.PointCloudRevision, Alrinor.Sprout.Pcl.Shapes.PointCloudSlice>(pointCloudRevision, pointCloudSlice), cancellationToken);
            }
            else
            {
                this.DecodePointCloudSlice(new Alrinor.Sprout.Utility.Pair<Alrinor.Sprout.Pcl.Shapes.PointCloudRevision, Alrinor.Sprout.Pcl.Shapes.PointCloudSlice>(pointCloudRevision, pointCloudSlice));
            }
        }
    }

    /// <summary>XNA point cloud.</summary>
    public sealed partial class XnaPointCloud2 : XnaPointCloudBase
    {
        /// <summary>
        /// Number of layers; set to 10 in the static constructor.
        /// </summary>
        public static int LayerCount;

        public struct SliceData
        {
            /// <summary>
            /// Indexed first by layer, then by vertex array within that layer.
            /// </summary>
            public System.Collections.Generic.List<System.Collections.Generic.List<SharpDX.Toolkit.Graphics.VertexPositionColor[]>> vertices;
        }

        /// <summary>
        /// Set to 5 in the static constructor.
        /// </summary>
        public static int BranchGroupDepth;
        /// <summary>
        /// Both maps are keyed by a long slice key; Draw reads only renderSlices, and
        /// DestroyResources clears both.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<long, XnaPointCloud2.SliceData> slices;
        private System.Collections.Concurrent.ConcurrentDictionary<long, XnaPointCloud2.SliceData> renderSlices;
        /// <summary>
        /// True once PointCloudSliceLoaded reports zero slices remaining.
        /// </summary>
        private bool isLoaded;
        private Alrinor.Sprout.Math.Matrix4D transform;
        private Alrinor.Sprout.Math.Matrix4D reverseTransform;

        public XnaPointCloud2(XnaPointClouds owner, Alrinor.Sprout.Geometry.StyledShape styledShape, Alrinor.Sprout.Graphics.Xna.Geometry.XnaGeometryLayer geometryLayer) : base(owner, styledShape, geometryLayer, true)
        {
            this.slices = new System.Collections.Concurrent.ConcurrentDictionary<long, XnaPointCloud2.SliceData>();
            this.renderSlices = new System.Collections.Concurrent.ConcurrentDictionary<long, XnaPointCloud2.SliceData>();
            this.isLoaded = false;
            this.IsDirty = true;
        }

        /// <summary>
        /// Feeds every vertex array of the given layer in each render slice to the batch. A slice
        /// with fewer layers is skipped; for example, layer 5 is skipped for a slice with 3 layers.
        /// </summary>
        internal void Draw(Alrinor.Sprout.Graphics.Xna.Contracts.IXnaRenderViewport renderViewport, SharpDX.Toolkit.Graphics.GraphicsDevice graphicsDevice, int layer, XnaPointBatch pointBatch)
        {
            if (renderViewport == null)
            {
                throw new System.ArgumentNullException("renderViewport");
            }
            if (graphicsDevice == null)
            {
                throw new System.ArgumentNullException("gd");
            }
            if (this.renderSlices.Count > 0)
            {
                // A ConcurrentDictionary enumerator does not throw if slices change during the
                // loop, and may or may not see those changes.
                using (System.Collections.Generic.IEnumerator<XnaPointCloud2.SliceData> sliceDataEnumerator = this.renderSlices.Values.GetEnumerator())
                {
                    while (sliceDataEnumerator.MoveNext())
                    {
                        XnaPointCloud2.SliceData sliceData = sliceDataEnumerator.Current;
                        if (layer < sliceData.vertices.Count)
                        {
                            foreach (SharpDX.Toolkit.Graphics.VertexPositionColor[] vertex in sliceData.vertices[layer])
                            {
                                pointBatch.Add(renderViewport, vertex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empty, because drawing goes through the layered overload with a shared XnaPointBatch.
        /// </summary>
        public sealed override void Draw(Alrinor.Sprout.Graphics.Xna.Contracts.IXnaRenderViewport renderViewport, SharpDX.Toolkit.Graphics.GraphicsDevice graphicsDevice)
        {
        }

        /// <summary>
        /// Combines RawTransform with Transform and stores its inverse before the base class sets
        /// up cancellation and resources.
        /// </summary>
        public sealed override void Initialize(SharpDX.Toolkit.Graphics.GraphicsDevice graphicsDevice)
        {
            Alrinor.Sprout.Math.Matrix4D matrix = this.PointCloud.Transform;
            matrix = this.PointCloud.RawTransform * matrix;
            this.transform = matrix;
            matrix = Alrinor.Sprout.Math.Matrix4D.Invert(this.transform);
            this.reverseTransform = matrix;
            base.Initialize(graphicsDevice);
        }

        /// <summary>
        /// Cancels pending decoding under the lock before the base class disposes the token source.
        /// </summary>
        public sealed override void Uninitialize(SharpDX.Toolkit.Graphics.GraphicsDevice graphicsDevice)
        {
            lock (this.SyncRoot)
            {
                this.Cancel();
                base.Uninitialize(graphicsDevice);
            }
        }

        protected sealed override void DestroyResources(SharpDX.Toolkit.Graphics.GraphicsDevice graphicsDevice)
        {
            this.renderSlices.Clear();
            this.slices.Clear();
        }

        protected sealed override void PointCloudSliceLoaded(int _remainingSlices)
        {
            // Loading counts as complete only when no slices remain; every notification
            // invalidates the owner so it redraws.
            bool flag = _remainingSlices == 0 ? true : false;
            this.isLoaded = flag;
            this.Invalidate();
        }

        /// <summary>
        /// Multiplies the plane (x, y, z, d) as a column vector by the transform: each output
        /// component is row i of the matrix dotted with it. With the identity the plane is
        /// unchanged. If M41 = 3 and the rest is identity, the plane with normal (1,0,0) and D -5
        /// gets D = 3 * 1 - 5 = -2.
        /// </summary>
        private Alrinor.Sprout.Geometry.Plane3 TransformClipPlane(ref Alrinor.Sprout.Geometry.Plane3 plane)
        {
            Alrinor.Sprout.Geometry.Plane3 plane1 = default(Alrinor.Sprout.Geometry.Plane3);
            double normal = plane.Normal.X;
            double y = plane.Normal.Y;
            double z = plane.Normal.Z;
            double d = plane.D;
            plane1.Normal.X = this.transform.M12 * y + this.transform.M11 * normal + this.transform.M13 * z + this.transform.M14 * d;
            plane1.Normal.Y = this.transform.M22 * y + this.transform.M21 * normal + this.transform.M23 * z + this.transform.M24 * d;
            plane1.Normal.Z = this.transform.M32 * y + this.transform.M31 * normal + this.transform.M33 * z + this.transform.M34 * d;
            plane1.D = this.transform.M42 * y + this.transform.M41 * normal + this.transform.M43 * z + this.transform.M44 * d;
            return plane1;
        }

        /// <summary>
        /// Sets the shared defaults before any instance is used.
        /// </summary>
        static XnaPointCloud2()
        {
            XnaPointCloud2.BranchGroupDepth = 5;
            XnaPointCloud2.LayerCount = 10;
        }
    }
}
