/*
 * Counts references under a private lock and disposes the object the first time the count falls to
 * zero or below; after that it ignores further Reference and Dereference calls. The count starts
 * at zero, so a Dereference with no prior Reference disposes at once.
 */
using System;

namespace SelviZa.PrivateUtilities
{
    public class ReferenceCountDisposableBase : IReferenceCount
    {
        private int m_count;
        private bool m_is_dead;

        public int ReferenceCount
        {
            get
            {
                return m_count;
            }
        }

        public void Reference()
        {
            lock (m_lock)
            {
                if (m_is_dead) return;
                m_count++;
            }
        }

        public void Dereference()
        {
            lock (m_lock)
            {
                if (m_is_dead) return;

                m_count--;
                if (m_count <= 0)
                {
                    m_is_dead = true;

                    Dispose(true);
                    System.GC.SuppressFinalize(this);
                }
            }
        }

        protected virtual void Dispose(bool isDisposing)
        {
            m_count = -1;
        }

        private object m_lock = new object();
    }
}
