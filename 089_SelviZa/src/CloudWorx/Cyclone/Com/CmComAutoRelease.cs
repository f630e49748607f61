using System;
using SelviZa.CloudWorx.Cyclone.Com;
using System.Collections.Generic;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    /// <summary>
    /// This class takes care of releasing COM interfaces when they are no longer needed.
    /// </summary>
    public class CmComAutoRelease : CmDisposable
    {
        /// <summary>
        /// Maps each tracked COM object to the number of times it was added; each count must be
        /// matched by one ReleaseComObject call.
        /// </summary>
        private readonly Dictionary<object, int> _ReleasableObjects;
        private bool _Disposed = false;

        public CmComAutoRelease()
        {
            _ReleasableObjects = new Dictionary<object, int>();
        }

        /// <summary>
        /// Adds into list of objects to autorelease
        /// </summary>
        /// <param name="releasable"></param>        
        public void Add(object releasable)
        {
            if (releasable == null) return;
            // Adding the same object again raises its count instead of storing it twice.
            if (!_ReleasableObjects.ContainsKey(releasable)) _ReleasableObjects[releasable] = 1;
            else ++_ReleasableObjects[releasable];
        }

        /// <summary>
        /// Removes from list of objects to automatically release
        /// </summary>
        /// <param name="releasable"></param>        
        public void Remove(object releasable)
        {
            if (releasable == null) return;
            if (_ReleasableObjects.ContainsKey(releasable))
            {
                // One entry is taken off per call, with no COM release, and the key is dropped
                // once the count reaches zero.
                int count = _ReleasableObjects[releasable] - 1;
                if (count > 0) _ReleasableObjects[releasable] = count;
                else _ReleasableObjects.Remove(releasable);
            }
        }

        /// <summary>
        /// Stops tracking a COM interface and releases it as often as it was tracked
        /// </summary>
        /// <param name="releasable"></param>
        public void Release(object releasable)
        {
            if (releasable == null) return;

            if (_ReleasableObjects.ContainsKey(releasable))
            {
                int refCount = _ReleasableObjects[releasable];
                // The entry is removed before releasing, so if a release throws, the remaining
                // counts are not released later by Dispose.
                _ReleasableObjects.Remove(releasable);
                while (refCount > 0)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(releasable);
                    --refCount;
                }
            }
        }

        /// <summary>
        /// Retrieves an dbobject by reference and tracks the specified interface
        /// </summary>
        /// <param name="dbRef">A reference to become interface for</param>
        /// <param name="iid">The interface id to retrieve</param>
        /// <returns>The reference to the interface</returns>
        public object GetAndTrack(CmDbRef dbRef, string iid)
        {
            try
            {
                // A failed lookup is logged and null is returned, so callers must check for null
                // instead of catching.
                var obj = CmOpContext.GetObjIfc(dbRef, iid);
                Add(obj);
                return obj;
            }
            catch (Exception e)
            {
                CmLog.WriteException("Exception in GetAndTrack.", e);
                return null;
            }
        }

        /// <summary>
        /// Getting this far means we are now responsible for COM interface of 
        /// specified object since a ref count has been returned for it 
        /// on our behalf       
        /// </summary>
        /// <param name="releasable">An object that needs to be tracked</param>
        /// <returns></returns>
        public object Track(object releasable)
        {
            Add(releasable);
            return releasable;
        } 

        public object Untrack(object releasable)
        {
            Remove(releasable);
            return releasable;
        }

        public ICyType GetAndTrack<ICyType>(CmDbRef dbRef, string iid) where ICyType : class
        {
            try
            {
                var obj = CmOpContext.GetObjIfc(dbRef, iid);
                // A null result is returned without being tracked.
                if (obj == null) return null;
                Add(obj);
                return (ICyType)obj;
            }
            catch (Exception e)
            {
                CmLog.WriteException("Exception in GetAndTrack<>.", e);
                return null;
            }
        }

        public ICyType Track<ICyType>(object releasable) where ICyType : class
        {
            try
            {
                if (releasable == null) return null;
                Add(releasable);
                // A failed cast is logged and returns null, but the object stays tracked and will
                // still be released on dispose.
                return (ICyType)releasable;
            }
            catch (Exception e)
            {
                CmLog.WriteException("Exception in Track<>.", e);
                return null;
            }
        }

        public ICyType Untrack<ICyType>(object releasable) where ICyType : class
        {
            try
            {
                if (releasable == null) return null;
                Remove(releasable);
                // The count is lowered before the cast, so a failed cast still untracks the
                // object.
                return (ICyType)releasable;
            }
            catch (Exception e)
            {
                CmLog.WriteException("Exception in Untrack<>.", e);
                return null;
            }
        }

        /// <summary>
        /// Release all COM interfaces.
        /// <remarks>
        /// You should only call this if you're the owner of this instance of CmComAutoRelease.
        /// </remarks>
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (_Disposed) return;
            // The flag is set first, so a second Dispose does nothing even if a release threw.
            _Disposed = true;

            // COM release happens only on explicit Dispose; during finalization the wrappers may
            // already be collected, so tracked objects are not released then.
            if (isDisposing)
            {
                foreach (var releasableInfo in _ReleasableObjects)
                {
                    int refCount = releasableInfo.Value;
                    while (refCount > 0)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(releasableInfo.Key);
                        --refCount;
                    }
                }
                _ReleasableObjects.Clear();
            }
        }
    }
}
