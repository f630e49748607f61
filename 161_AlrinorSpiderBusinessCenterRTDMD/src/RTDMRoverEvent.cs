using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Common properties for all the server internal RTDMRover events.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(RTDMRoverEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class RTDMRoverEvent : RTDMEvent, IRTDMRoverEvent, IMetadataProvider, IEquatable<IRTDMRoverEvent>, IEquatable<RTDMRoverEvent>
    {
        [System.Runtime.Serialization.DataMember(Name = "jid")]
        private Guid jobID;

        [System.Runtime.Serialization.DataMember(Name = "ojid")]
        private uint oldJobID;

        [System.Runtime.Serialization.DataMember(Name = "nws")]
        private string networkServer;

        [System.Runtime.Serialization.DataMember(Name = "rtk")]
        private string rtkServer;

        protected RTDMRoverEvent()
        {
        }

        protected RTDMRoverEvent(RTDMRoverEvent other)
        {
            CloneFrom(other);
        }

        /// <summary>
        /// Unique job ID of the server connection.
        /// </summary>
        public Guid JobID
        {
            get
            {
                return jobID;
            }

            set
            {
                ThrowIfReadOnly();
                jobID = value;
            }
        }

        /// <summary>
        /// Old job ID of the server connection. Using an uint, because only the last 8 digits are transferred.
        /// </summary>
        public uint OldJobID
        {
            get
            {
                return oldJobID;
            }

            set
            {
                ThrowIfReadOnly();
                oldJobID = value;
            }
        }

        /// <summary>
        /// Name of the network server/client. Example: "B" for Base, "R" for Rover, "S" for SmartNet and "KM" for Korean VRS-3.
        /// </summary>
        public string NetworkServer
        {
            get
            {
                return networkServer;
            }

            set
            {
                ThrowIfReadOnly();
                networkServer = value;
            }
        }

        /// <summary>
        /// Format Version number of the RTK server provider. Example "1,0018,1000" changes to "001.0018.1000". Legacy format can be up to 8 characters long.
        /// </summary>
        public string RtkServer
        {
            get
            {
                return rtkServer;
            }

            set
            {
                ThrowIfReadOnly();
                rtkServer = value;
            }
        }

        /// <inheritdoc />
        public bool Equals(RTDMRoverEvent other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as RTDMRoverEvent);
        }

        /// <inheritdoc />
        public bool Equals(IRTDMRoverEvent other)
        {
            return RTDMRoverEventMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        private static readonly EqualsBuilder<RTDMRoverEvent> EqualsBuilder = new EqualsBuilder<RTDMRoverEvent>()
.Include<Guid>(e => e.JobID)
.Include<uint>(e => e.OldJobID)
.Include<string>(e => e.NetworkServer)
.Include<string>(e => e.RtkServer)
.Compile();

        private static readonly HashCodeBuilder<RTDMRoverEvent> HashCodeBuilder = new HashCodeBuilder<RTDMRoverEvent>()
.Include<Guid>(e => e.JobID)
.Include<uint>(e => e.OldJobID)
.Include<string>(e => e.NetworkServer)
.Include<string>(e => e.RtkServer)
.Compile();
    }
}
