/*
 * Carries the name of a resource that is about to be disposed, as passed to ResourceDisposing
 * subscribers; the name is required and fixed once constructed.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    public sealed class ResourceDisposingEventArgs : EventArgs
    {
        private string resourceName;

        public ResourceDisposingEventArgs(string resourceName)
        {
            // Empty names are rejected as well as null.
            if (string.IsNullOrEmpty(resourceName))
            {
                throw new ArgumentNullException("resourceName");
            }

            ResourceName = resourceName;
        }

        public string ResourceName
        {
            get
            {
                return this.resourceName;
            }

            private set
            {
                this.resourceName = value;
            }
        }
    }
}
