/*
 * Metadata attribute that marks a module class as remote-capable. MEF exports both IsRemoteCapable
 * and RemoteCreationPolicy as metadata.
 */
using System;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Core.Modularity
{
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public sealed class RemoteCapableAttribute : Attribute
    {
        private RemoteCreationPolicy remoteCreationPolicy;

        /// <summary>
        /// The parameterless form sets the policy to Any.
        /// </summary>
        public RemoteCapableAttribute()
            : this(RemoteCreationPolicy.Any)
        {
        }

        public RemoteCapableAttribute(RemoteCreationPolicy remoteCreationPolicy)
        {
            this.RemoteCreationPolicy = remoteCreationPolicy;
        }

        /// <summary>
        /// This is a constant true, so the attribute's presence alone shows up in the metadata as
        /// IsRemoteCapable = true.
        /// </summary>
        public bool IsRemoteCapable => true;

      public RemoteCreationPolicy RemoteCreationPolicy
        {
            get
            {
                return this.remoteCreationPolicy;
            }

            private set
            {
                this.remoteCreationPolicy = value;
            }
        }
    }
}
