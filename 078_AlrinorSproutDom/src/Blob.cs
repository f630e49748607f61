using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;

// ReSharper disable UnassignedReadonlyField

namespace Alrinor.Sprout.Dom
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof (BlobMetadata))]
	public sealed class Blob: Entity, IBlob, IBlobEntity, IMetadataProvider, IEquatable<IBlob>, IEquatable<Blob>
    {
        #region Private variables
        private static readonly EqualsBuilder<Blob> EqualsBuilder;
        private static readonly HashCodeBuilder<Blob> HashCodeBuilder;
        [DataMember(Name = "v")]
        private byte[] value = default;
        [DataMember(Name = "p")]
        private IDictionary<string, object> properties = default;

        #endregion Private variables

        /// <summary>
        /// Prefix to use for Blob identifiers.
        /// </summary>
        public const char IdPrefix = (char)0x7F;


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Blob class.
        /// </summary>
        public Blob()
            : base()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">An instance of Blob to copy.</param>
        public Blob(Blob other)
            : base()
        {
            this.CloneFrom(other);
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        public byte[] Value
        {
            get
            {
                return value;
            }
set { ThrowIfReadOnly();
                this.value = value;
            }
        }

        /// <inheritdoc />
        public IDictionary<string, object> Properties
        {
            get
            {
                return properties;
            }
set { ThrowIfReadOnly();
                properties = value;
            }
        }

	#endregion Properties

        #region Equals/GetHashCode

        /// <inheritdoc />
        public bool Equals(Blob other)
        {
            if (!base.Equals((Entity)other))
                return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(Object obj)
        {
            return Equals(obj as Blob);
        }

        /// <inheritdoc />
        public bool Equals(IBlob other)
        {
            return BlobMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        #endregion Equals/GetHashCode

        #region Interface properties

    /// <inheritdoc />
    public string Id
    {
        get
        {
            return base.Id;
        }
        set
        {
            base.Id = value;
        }
    }
        #endregion

        /// <inheritdoc />
        public Blob AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <inheritdoc />
        public Blob AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <inheritdoc />
        public Blob CreateWritableClone()
        {
            return new Blob(this);
        }

        static Blob()
        {
            HashCodeBuilder = new HashCodeBuilder<Blob>().Compile();
            
            EqualsBuilder = new EqualsBuilder<Blob>().Compile();
            
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Blob class.
        /// </summary>
        /// <param name="value">The assigned value of the Value property.</param>
        public Blob(byte[] value)
            : base()
        {
            if (value == null)
                throw new ArgumentNullException("value");
            Value = value;
        }

        #endregion
    }
}
