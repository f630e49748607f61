namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;


    /// <summary>
    /// The GNSS network DOM entity.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    [MetadataType(typeof(GNSSNetworkMetadata))]
    public sealed class GNSSNetwork : DomainObject, IGNSSNetwork, IEquatable<GNSSNetwork> {
        /// <summary>
        /// The ToString method builder.
        /// </summary>
        static ToStringBuilder<GNSSNetwork> ToStringBuilder = new ToStringBuilder<GNSSNetwork>().IncludeAllPublic().Compile();

        /// <summary>
        /// The Equals method builder.
        /// </summary>
        static EqualsBuilder<GNSSNetwork> EqualsBuilder = new EqualsBuilder<GNSSNetwork>()
            .Include(i => i.NetworkKind)
            .Include(i => i.IPAddress)
            .Include(i => i.Port)
            .Include(i => i.MountPoint)
            .Include(i => i.GPUID)
            .Compile();

        /// <summary>
        /// The GetHashCode method builder.
        /// </summary>
        static HashCodeBuilder<GNSSNetwork> HashCodeBuilder = new HashCodeBuilder<GNSSNetwork>()
            .Include(i => i.NetworkKind)
            .Include(i => i.IPAddress)
            .Include(i => i.Port)
            .Include(i => i.MountPoint)
            .Include(i => i.GPUID)
            .Compile();

        /// <summary>
        /// Gets or sets the NetworkKind property value.
        /// </summary>
        /// <value>The NetworkKind property value.</value>
        [DataMember(Name = "nk")]
        private NetworkKind networkKind;

        /// <summary>
        /// Gets or sets the IPAddress property value.
        /// </summary>
        /// <value>The IPAddress property value.</value>
        [DataMember(Name = "ip")]
        private string iPAddress;

        /// <summary>
        /// Gets or sets the Port property value.
        /// </summary>
        /// <value>The Port property value.</value>
        [DataMember(Name = "p")]
        private int port;

        /// <summary>
        /// Gets or sets the MountPoint property value.
        /// </summary>
        /// <value>The MountPoint property value.</value>
        [DataMember(Name = "mp")]
        private string mountPoint;

        /// <summary>
        /// Gets or sets the GPUID property value.
        /// </summary>
        /// <value>The GPUID property value.</value>
        [DataMember(Name = "gpuid")]
        private string gPUID;

        /// <summary>
        /// Gets or sets the NetworkKind property value.
        /// </summary>
        /// <value>The NetworkKind property value.</value>
        public NetworkKind NetworkKind {
            get { return this.networkKind; }
            set { this.networkKind = value; }
        }

        /// <summary>
        /// Gets or sets the IPAddress property value.
        /// </summary>
        /// <value>The IPAddress property value.</value>
        public string IPAddress {
            get { return this.iPAddress; }
            set { this.iPAddress = value; }
        }

        /// <summary>
        /// Gets or sets the Port property value.
        /// </summary>
        /// <value>The Port property value.</value>
        public int Port {
            get { return this.port; }
            set { this.port = value; }
        }

        /// <summary>
        /// Gets or sets the MountPoint property value.
        /// </summary>
        /// <value>The MountPoint property value.</value>
        public string MountPoint {
            get { return this.mountPoint; }
            set { this.mountPoint = value; }
        }

        /// <summary>
        /// Gets or sets the GPUID property value.
        /// </summary>
        /// <value>The GPUID property value.</value>
        public string GPUID {
            get { return this.gPUID; }
            set { this.gPUID = value; }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString() { return ToStringBuilder.ToString(this); }

        /// <summary>
        /// Determines whether the specified <see cref="Alrinor.Sprout.Dom.Gnss.GNSSNetwork"/> is equal to the current <see cref="object"/>.
        /// </summary>
        /// <param name="other">The <see cref="Alrinor.Sprout.Dom.Gnss.GNSSNetwork"/> to compare with the current <see cref="object"/>.</param>
        /// <returns>true if the specified <see cref="object"/> is equal to the current
        /// <see cref="object"/>; otherwise, false.</returns>
        public bool Equals(GNSSNetwork other) { return EqualsBuilder.Equals(this, other); }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current
        /// <see cref="object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current
        /// <see cref="object"/>.</param>
        /// <returns>true if the specified <see cref="object"/> is equal to the
        /// current <see cref="object"/>; otherwise, false.</returns>
        public override bool Equals(object obj) { return Equals(obj as GNSSNetwork); }

        /// <summary>
        /// Determines whether the specified <see cref="Alrinor.Sprout.Dom.Gnss.IGNSSNetwork"/> is equal to the current <see cref="object"/>.
        /// </summary>
        /// <param name="other">The <see cref="Alrinor.Sprout.Dom.Gnss.IGNSSNetwork"/> to compare with the current <see cref="object"/>.</param>
        /// <returns>true if the specified <see cref="object"/> is equal to the current
        /// <see cref="object"/>; otherwise, false.</returns>
        public bool Equals(IGNSSNetwork other) { return Equals(other as GNSSNetwork); }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="object"/>.</returns>
        public override int GetHashCode() { return HashCodeBuilder.GetHashCode(this); }
    }

    /// <summary>
    /// The Metadata-Type for <see cref="GNSSNetwork"/>.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    public sealed class GNSSNetworkMetadata : SproutMetadataObject {
        /// <summary>
        /// The <see cref="IGNSSNetwork"/> static properties.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        /// <summary>
        /// The AreEqual method builder.
        /// </summary>
        private static EqualsBuilder<IGNSSNetwork> EqualsBuilder = new EqualsBuilder<IGNSSNetwork>()
            .Include(i => i.NetworkKind)
            .Include(i => i.IPAddress)
            .Include(i => i.Port)
            .Include(i => i.MountPoint)
            .Include(i => i.GPUID)
            .Compile();

        /// <summary>
        /// Gets the dictionary of <see cref="IPropertyMetadata"/> for type <see cref="IGNSSNetwork"/>.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

        /// <summary>
        /// Gets type of DOM entity.
        /// </summary>
        /// <returns>The systems <see cref="Type"/> instance of the DOM entity type.</returns>
        public override Type DomType { get { return typeof(GNSSNetwork); } }

        /// <summary>
        /// Gets type of DOM interface.
        /// </summary>
        /// <returns>The systems <see cref="Type"/> instance of the DOM interface type.</returns>
        public override Type InterfaceType { get { return typeof(IGNSSNetwork); } }

        /// <summary>
        /// Compares two items of type <see cref="IGNSSNetwork"/> and checks if they are equal.
        /// </summary>
        /// <param name="left">The first <see cref="IGNSSNetwork"/> object specified in the comparison.</param>
        /// <param name="right">The second <see cref="IGNSSNetwork"/> object specified in the comparison.</param>
        /// <returns><see langword="true"/> if <paramref name="left"/> equals <paramref name="right"/>; otherwise <see langword="false"/>.</returns>
        public static bool AreEqual(IGNSSNetwork left, IGNSSNetwork right) { return EqualsBuilder.Equals(left, right); }

        /// <summary>
        /// The equals method for type <see cref="IGNSSNetwork"/>.
        /// </summary>
        /// <param name="a">the first object.</param>
        /// <param name="b">the second object.</param>
        /// <returns><see langword="true"/> if both objects are equal, otherwise <see langword="false"/>.</returns>
        public override bool AreInterfaceEqual(object a, object b) { return AreEqual(a as IGNSSNetwork, b as IGNSSNetwork); }

        /// <summary>
        /// Creates the properties.
        /// </summary>
        /// <returns>Returns the properties of <see cref="IGNSSNetwork"/>.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata>(5) {
                { "NetworkKind", new SproutPropertyMetadata {
                    IsBindable = true,
                    IsEnum = true,
                    IsReference = false,
                    Name = "NetworkKind",
                    OwnerType = typeof(GNSSNetworkMetadata),
                    MakeGetter = (DomainObject item) => ((GNSSNetwork)item).NetworkKind,
                    ValueType = typeof(NetworkKind),
                    Flags = PropertyFlags.Enum | PropertyFlags.Scalar | PropertyFlags.Nullable | PropertyFlags.Bindable,
                    ItemTypes = new [] { typeof(NetworkKind) }
                } },
                { "IPAddress", new SproutPropertyMetadata {
                    IsBindable = true,
                    IsEnum = false,
                    IsReference = false,
                    Name = "IPAddress",
                    OwnerType = typeof(GNSSNetworkMetadata),
                    MakeGetter = (DomainObject item) => ((GNSSNetwork)item).IPAddress,
                    ValueType = typeof(string),
                    Flags = PropertyFlags.Scalar | PropertyFlags.Bindable,
                    ItemTypes = new [] { typeof(string) }
                } },
                { "Port", new SproutPropertyMetadata {
                    IsBindable = true,
                    IsEnum = false,
                    IsReference = false,
                    Name = "Port",
                    OwnerType = typeof(GNSSNetworkMetadata),
                    MakeGetter = (DomainObject item) => ((GNSSNetwork)item).Port,
                    ValueType = typeof(int),
                    Flags = PropertyFlags.Scalar | PropertyFlags.NonNullable | PropertyFlags.Bindable,
                    ItemTypes = new [] { typeof(int) }
                } },
                { "MountPoint", new SproutPropertyMetadata {
                    IsBindable = true,
                    IsEnum = false,
                    IsReference = false,
                    Name = "MountPoint",
                    OwnerType = typeof(GNSSNetworkMetadata),
                    MakeGetter = (DomainObject item) => ((GNSSNetwork)item).MountPoint,
                    ValueType = typeof(string),
                    Flags = PropertyFlags.Scalar | PropertyFlags.Bindable,
                    ItemTypes = new [] { typeof(string) }
                } },
                { "GPUID", new SproutPropertyMetadata {
                    IsBindable = true,
                    IsEnum = false,
                    IsReference = false,
                    Name = "GPUID",
                    OwnerType = typeof(GNSSNetworkMetadata),
                    MakeGetter = (DomainObject item) => ((GNSSNetwork)item).GPUID,
                    ValueType = typeof(string),
                    Flags = PropertyFlags.Scalar | PropertyFlags.Bindable,
                    ItemTypes = new [] { typeof(string) }
                } }
            };
        }
    }
}
