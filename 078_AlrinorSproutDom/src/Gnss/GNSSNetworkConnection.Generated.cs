namespace Alrinor.Sprout.Dom.Gnss
{
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    #region Types

    /// <summary>
    /// <para>
    /// Defines a connection/configuration to an external network correction data source.
    /// </para>
    /// </summary>
    [Serializable]
    [MetadataType(typeof(GNSSNetworkConnectionMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSNetworkConnection : DomainObject, IGNSSNetworkConnection
    {
        static GNSSNetworkConnection()
        {
        }

        /// <summary>
        /// <para>
        /// Creates a new network connection.
        /// </para>
        /// </summary>
        public GNSSNetworkConnection()
        {
        }

        /// <summary>
        /// <para>
        /// Clones an instance of a network connection.
        /// </para>
        /// </summary>
        /// <param name="other">
        /// <para>
        /// The instance to copy.
        /// </para>
        /// </param>
        public GNSSNetworkConnection(GNSSNetworkConnection other)
        {
            this.CloneFrom(other);
        }

        [DataMember(Name = "nk")]
        private NetworkCorrectionKind networkCorrection;

        /// <summary>
        /// <para>
        /// Defines the network correction kind used for a GNSS station.
        /// </para>
        /// </summary>
        public NetworkCorrectionKind NetworkCorrection
        {
            get
            {
                return this.networkCorrection;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.networkCorrection = value;
            }
        }

        [DataMember(Name = "ip")]
        private string iPAddress;

        /// <summary>
        /// <para>
        /// Defines the TCP/IP address used to connect to the correction server.
        /// </para>
        /// </summary>
        public string IPAddress
        {
            get
            {
                return this.iPAddress;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.iPAddress = value;
            }
        }

        [DataMember(Name = "p")]
        private int port;

        /// <summary>
        /// <para>
        /// Defines the TCP port used to connect to the correction server.
        /// </para>
        /// </summary>
        public int Port
        {
            get
            {
                return this.port;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.port = value;
            }
        }

        [DataMember(Name = "mp")]
        private string mountPoint;

        /// <summary>
        /// <para>
        /// Defines the mount point used to connect to the correction server.
        /// </para>
        /// </summary>
        public string MountPoint
        {
            get
            {
                return this.mountPoint;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.mountPoint = value;
            }
        }

        [DataMember(Name = "o")]
        private string @operator;

        /// <summary>
        /// <para>
        /// Defines the operator of the correction network.
        /// </para>
        /// </summary>
        public string Operator
        {
            get
            {
                return this.@operator;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.@operator = value;
            }
        }

        [DataMember(Name = "gpuid")]
        private string gPUID;

        /// <summary>
        /// <para>
        /// Defines the GPUID.
        /// </para>
        /// </summary>
        public string GPUID
        {
            get
            {
                return this.gPUID;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.gPUID = value;
            }
        }

        /// <summary>
        /// <para>
        /// Compares another [T:Alrinor.Sprout.Dom.Gnss.GNSSNetworkConnection] value with the current value.
        /// </para>
        /// </summary>
        /// <param name="other">
        /// <para>
        /// The value to compare with.
        /// </para>
        /// </param>
        /// <returns>
        /// <para>
        /// Returns true if the values are equal, otherwise false.
        /// </para>
        /// </returns>
        public bool Equals(GNSSNetworkConnection other)
        {
            return this.GetType() == other?.GetType() && GNSSNetworkConnection.EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// <para>
        /// Compares another value with the current value.
        /// </para>
        /// </summary>
        /// <param name="obj">
        /// <para>
        /// The value to compare with.
        /// </para>
        /// </param>
        /// <returns>
        /// <para>
        /// Returns true if the values are equal, otherwise false.
        /// </para>
        /// </returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as GNSSNetworkConnection);
        }

        /// <summary>
        /// <para>
        /// Compares another [T:Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection] value with the current value.
        /// </para>
        /// </summary>
        /// <param name="other">
        /// <para>
        /// The value to compare with.
        /// </para>
        /// </param>
        /// <returns>
        /// <para>
        /// Returns true if the values are equal, otherwise false.
        /// </para>
        /// </returns>
        public bool Equals(IGNSSNetworkConnection other)
        {
            return GNSSNetworkConnectionMetadata.AreEqual(this, other);
        }

        private static EqualsBuilder<GNSSNetworkConnection> EqualsBuilder = new EqualsBuilder<GNSSNetworkConnection>()
            .Include(_ => _.NetworkCorrection)
            .Include(_ => _.IPAddress)
            .Include(_ => _.Port)
            .Include(_ => _.MountPoint)
            .Include(_ => _.Operator)
            .Include(_ => _.GPUID)
            .Compile();

        private static HashCodeBuilder<GNSSNetworkConnection> HashCodeBuilder = new HashCodeBuilder<GNSSNetworkConnection>()
            .Include(_ => _.NetworkCorrection)
            .Include(_ => _.IPAddress)
            .Include(_ => _.Port)
            .Include(_ => _.MountPoint)
            .Include(_ => _.Operator)
            .Include(_ => _.GPUID)
            .Compile();

        /// <summary>
        /// <para>
        /// Returns the hash code of the current value.
        /// </para>
        /// </summary>
        /// <returns>
        /// <para>
        /// Returns the hash code of the current value.
        /// </para>
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// <para>
        /// Makes this value read-only and returns it.
        /// </para>
        /// </summary>
        /// <returns>
        /// <para>
        /// Returns this value as read-only.
        /// </para>
        /// </returns>
        public GNSSNetworkConnection AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// <para>
        /// Makes this value constant and returns it.
        /// </para>
        /// </summary>
        /// <returns>
        /// <para>
        /// Returns this value as constant.
        /// </para>
        /// </returns>
        public GNSSNetworkConnection AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// <para>
        /// Creates a writable clone of this value.
        /// </para>
        /// </summary>
        /// <returns>
        /// <para>
        /// Returns a writable clone of this value.
        /// </para>
        /// </returns>
        public GNSSNetworkConnection CreateWritableClone()
        {
            return new GNSSNetworkConnection(
                this);
        }
    }

    /// <summary>
    /// <para>
    /// Defines the metadata for the [T:Alrinor.Sprout.Dom.Gnss.GNSSNetworkConnection] type.
    /// </para>
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSNetworkConnectionMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        static GNSSNetworkConnectionMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGNSSNetworkConnection>()
                .Include(_ => _.NetworkCorrection)
                .Include(_ => _.IPAddress)
                .Include(_ => _.Port)
                .Include(_ => _.MountPoint)
                .Include(_ => _.Operator)
                .Include(_ => _.GPUID)
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { nameof(GNSSNetworkConnection.NetworkCorrection), new PropertyMetadata<IGNSSNetworkConnection, NetworkCorrectionKind>(nameof(GNSSNetworkConnection.NetworkCorrection), null, CheckedConstraints<NetworkCorrectionKind>.Empty, EnforcedConstraints<NetworkCorrectionKind>.Empty, false) },
                { nameof(GNSSNetworkConnection.IPAddress), new PropertyMetadata<IGNSSNetworkConnection, string>(nameof(GNSSNetworkConnection.IPAddress), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { nameof(GNSSNetworkConnection.Port), new PropertyMetadata<IGNSSNetworkConnection, int>(nameof(GNSSNetworkConnection.Port), null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
                { nameof(GNSSNetworkConnection.MountPoint), new PropertyMetadata<IGNSSNetworkConnection, string>(nameof(GNSSNetworkConnection.MountPoint), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { nameof(GNSSNetworkConnection.Operator), new PropertyMetadata<IGNSSNetworkConnection, string>(nameof(GNSSNetworkConnection.Operator), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { nameof(GNSSNetworkConnection.GPUID), new PropertyMetadata<IGNSSNetworkConnection, string>(nameof(GNSSNetworkConnection.GPUID), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }
            };
        }

        /// <summary>
        /// <para>
        /// Gets the metadata for the properties of the [T:Alrinor.Sprout.Dom.Gnss.GNSSNetworkConnection] type.
        /// </para>
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

        /// <summary>
        /// <para>
        /// Gets the type that implements the interface for an instance of the [T:Alrinor.Sprout.Dom.Gnss.GNSSNetworkConnection] type.
        /// </para>
        /// </summary>
        public override Type DomType { get { return typeof(GNSSNetworkConnection); } }

        /// <summary>
        /// <para>
        /// Gets the type of the interface for an instance of the [T:Alrinor.Sprout.Dom.Gnss.GNSSNetworkConnection] type.
        /// </para>
        /// </summary>
        public override Type InterfaceType { get { return typeof(IGNSSNetworkConnection); } }

        /// <summary>
        /// <para>
        /// Compares the values of the [T:Alrinor.Sprout.Dom.Gnss.GNSSNetworkConnection] interfaces for equality.
        /// </para>
        /// </summary>
        /// <param name="a">
        /// <para>
        /// The first value to compare.
        /// </para>
        /// </param>
        /// <param name="b">
        /// <para>
        /// The second value to compare.
        /// </para>
        /// </param>
        /// <returns>
        /// <para>true if the values are equal; otherwise, false.</para>
        /// </returns>
        /// <remarks>
        /// <para>
        /// Uses a cached compiled version of the comparer for maximum performance.
        /// </para>
        /// </remarks>
        public static bool AreEqual(IGNSSNetworkConnection a, IGNSSNetworkConnection b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// <para>
        /// Compares the values of the [T:Alrinor.Sprout.Dom.Gnss.GNSSNetworkConnection] type.
        /// </para>
        /// </summary>
        /// <param name="a">
        /// <para>
        /// The first value to compare.
        /// </para>
        /// </param>
        /// <param name="b">
        /// <para>
        /// The second value to compare.
        /// </para>
        /// </param>
        /// <returns>
        /// <para>true if the values are equal; otherwise, false.</para>
        /// </returns>
        /// <remarks>
        /// <para>
        /// Uses a cached compiled version of the comparer for maximum performance.
        /// </para>
        /// </remarks>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return GNSSNetworkConnectionMetadata.AreEqual(a as IGNSSNetworkConnection, b as IGNSSNetworkConnection);
        }

        private static EqualsBuilder<IGNSSNetworkConnection> EqualsBuilder;
    }

    #endregion
}
