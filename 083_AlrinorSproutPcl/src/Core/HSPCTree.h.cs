/*
 * Three sealed wrappers each bind an instance method to a Cdecl unmanaged-function-pointer
 * delegate so native code can call back into managed code. One forwards slice info, a key and a
 * buffer to an encoder sink. One loads node data for a key, either through a catalog operation
 * unit or from a directory. One writes node data through an operation unit. Each wrapper keeps its
 * delegate in a field and ends every callback with GC.KeepAlive(this), and a partial updater class
 * adds the standard dispose pattern.
 */
#pragma warning disable 1591

using System;

namespace Alrinor.Sprout.Pcl.Core
{
    
    internal sealed unsafe class PclHandleHSPCDelegate
    {
        /// <summary>
        /// Created once in the constructor and held here, so the delegate bound to HandleHSPC is
        /// not collected while this wrapper is reachable.
        /// </summary>
        private Delegate fcn;
        
        private global::Alrinor.Sprout.Pcl.IPclEncoderSink sink;
        
        /// <summary>
        /// Initializes a new instance of the PclHandleHSPCDelegate class.
        /// </summary>
        public PclHandleHSPCDelegate(global::Alrinor.Sprout.Pcl.IPclEncoderSink _sink)
        {
            this.fcn = new Delegate(this.HandleHSPC);
            this.sink = _sink;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        private void HandleHSPC(PclSliceInfo* sliceInfo, std.basic_string* key, byte* buffer, uint size)
        {
            // The native key is copied into a new managed string before the sink sees it, while
            // the slice info and buffer pointers are passed through unchanged.
            this.sink.HandleHSPC(sliceInfo, new string(Native.c_str(key)), buffer, size);
            // Keeps this wrapper, and with it the delegate in fcn, reachable until the sink call
            // has returned.
            GC.KeepAlive(this);
        }
        
        [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe delegate void Delegate(PclSliceInfo* sliceInfo, std.basic_string* key, byte* buffer, uint size);
    }
    
    internal sealed unsafe class PclHSPCTreeLoaderDelegate
    {
        private Delegate fcn;
        
        /// <summary>
        /// Set only by the catalog constructor; when it stays null, Load falls back to the
        /// directory overload.
        /// </summary>
        private global::Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit;
        
        /// <summary>
        /// Set only by the directory constructor and ignored whenever an operation unit is present.
        /// </summary>
        private string directory;
        
        private global::Alrinor.Sprout.Pcl.HSPCTree hspcTree;
        
        /// <summary>
        /// Left at Undefined (0) by the directory constructor and passed on only along the catalog
        /// path.
        /// </summary>
        private global::Alrinor.Sprout.Pcl.HSPCTree.LoadBehavior behavior;
        
        /// <summary>
        /// Initializes a new instance of the PclHSPCTreeLoaderDelegate class.
        /// </summary>
        public PclHSPCTreeLoaderDelegate(string _directory, global::Alrinor.Sprout.Pcl.HSPCTree _hspcTree)
        {
            this.fcn = new Delegate(this.Load);
            this.directory = _directory;
            this.hspcTree = _hspcTree;
        }
        
        /// <summary>
        /// Initializes a new instance of the PclHSPCTreeLoaderDelegate class.
        /// </summary>
        public PclHSPCTreeLoaderDelegate(global::Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit _operationUnit, global::Alrinor.Sprout.Pcl.HSPCTree _hspcTree, global::Alrinor.Sprout.Pcl.HSPCTree.LoadBehavior _behavior)
        {
            this.fcn = new Delegate(this.Load);
            this.operationUnit = _operationUnit;
            this.hspcTree = _hspcTree;
            this.behavior = _behavior;
        }
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        [global::System.Security.SecuritySafeCriticalAttribute()]
        private bool Load(std.basic_string* key, PclHSPCBuffer* buffer)
        {
            bool result;
            global::Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit op = this.operationUnit;
            // The operation unit takes precedence: the catalog constructor makes it non-null,
            // while the directory constructor leaves it null so the directory overload runs.
            if ((op != null))
            {
                result = Native.load(op, this.hspcTree, key, this.behavior, buffer);
            }
            else
            {
                result = Native.load(this.directory, this.hspcTree, key, buffer);
            }
            GC.KeepAlive(this);
            return result;
        }
        
        [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        private unsafe delegate bool Delegate(std.basic_string* key, PclHSPCBuffer* buffer);
    }
    
    internal sealed unsafe class PclHSPCTreeWriterDelegate
    {
        private Delegate fcn;
        
        private global::Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit;
        
        private global::Alrinor.Sprout.Pcl.HSPCTree hspcTree;
        
        /// <summary>
        /// Initializes a new instance of the PclHSPCTreeWriterDelegate class.
        /// </summary>
        public PclHSPCTreeWriterDelegate(global::Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit _operationUnit, global::Alrinor.Sprout.Pcl.HSPCTree _hspcTree)
        {
            this.fcn = new Delegate(this.Write);
            this.operationUnit = _operationUnit;
            this.hspcTree = _hspcTree;
        }
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        [global::System.Security.SecuritySafeCriticalAttribute()]
        private bool Write(std.basic_string* key, byte* data, uint size)
        {
            // Every write goes through the operation unit, because this wrapper has no directory
            // path.
            bool result = Native.write(this.operationUnit, this.hspcTree, key, data, size);
            GC.KeepAlive(this);
            return result;
        }
        
        [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        private unsafe delegate bool Delegate(std.basic_string* key, byte* data, uint size);
    }
    
    internal unsafe partial class PclHSPCUpdater :  global::System.IDisposable
    {
        protected PclDecoderProfile* profile;
        
        private global::Alrinor.Sprout.Pcl.Shapes.PointCloud pointCloud;
        
        private global::Alrinor.Sprout.Pcl.Shapes.PointCloudRevision pointCloudRevision;
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Resources are released only on explicit disposal; when disposing is false, this
            // method does nothing.
            if (disposing)
            {
                this.ReleaseResources();
            }
        }
        
        public void Dispose()
        {
            this.Dispose(true);
            // Marks the object as cleaned up, so the runtime skips any finalizer for it.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}

#pragma warning restore 1591
