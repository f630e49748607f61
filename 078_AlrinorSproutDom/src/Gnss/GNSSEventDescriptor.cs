using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(GNSSEventDescriptorMetadata))]
    public sealed class GNSSEventDescriptor : Groupable, IGNSSEventDescriptor, IMetadataProvider, IEquatable<IGNSSEventDescriptor>, IEquatable<GNSSEventDescriptor>
    {
        #region Fields

        private static EqualsBuilder<GNSSEventDescriptor> EqualsBuilder;
        private static HashCodeBuilder<GNSSEventDescriptor> HashCodeBuilder;
        [DataMember(Name = "dt")]
        private DateTime created;
        [DataMember(Name = "d")]
        private string description;
        [DataMember(Name = "po")]
        private int port;
        [DataMember(Name = "ib")]
        private int internalBias;
        [DataMember(Name = "eb")]
        private int externalBias;
        [DataMember(Name = "py")]
        private PolarityKind polarity;

        #endregion
        #region Constructors

        public GNSSEventDescriptor()
        {
        }

        public GNSSEventDescriptor(GNSSEventDescriptor other)
        {
            this.CloneFrom(other);
        }

        #endregion
        #region Properties

        public DateTime Created
        {
            get
            {
                return this.created;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.created = value;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.description = value;
            }
        }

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

        public int InternalBias
        {
            get
            {
                return this.internalBias;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.internalBias = value;
            }
        }

        public int ExternalBias
        {
            get
            {
                return this.externalBias;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.externalBias = value;
            }
        }

        public PolarityKind Polarity
        {
            get
            {
                return this.polarity;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.polarity = value;
            }
        }

        #endregion
        #region Methods

        public bool Equals(GNSSEventDescriptor other)
        {
            return base.Equals((Groupable)other)
                && GNSSEventDescriptor.EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as GNSSEventDescriptor);
        }

        public bool Equals(IGNSSEventDescriptor other)
        {
            return GNSSEventDescriptorMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return GNSSEventDescriptor.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public GNSSEventDescriptor AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        public GNSSEventDescriptor AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        public GNSSEventDescriptor CreateWritableClone()
        {
            return new GNSSEventDescriptor(this);
        }

        #endregion
        #region Class Initializer
        static GNSSEventDescriptor()
        {
            Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor> equalsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor>();
            System.Linq.Expressions.ParameterExpression parameter;
            parameter = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor), "this");
            equalsBuilder = equalsBuilder.Include<System.DateTime>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor, System.DateTime>>(Expression.Property(parameter, typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor).GetMethod("get_Created")), new ParameterExpression[] { parameter }));
            parameter = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor), "this");
            equalsBuilder = equalsBuilder.Include<System.String>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor, System.String>>(Expression.Property(parameter, typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor).GetMethod("get_Description")), new ParameterExpression[] { parameter }));
            parameter = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor), "this");
            equalsBuilder = equalsBuilder.Include<System.Int32>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor, System.Int32>>(Expression.Property(parameter, typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor).GetMethod("get_Port")), new ParameterExpression[] { parameter }));
            parameter = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor), "this");
            equalsBuilder = equalsBuilder.Include<System.Int32>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor, System.Int32>>(Expression.Property(parameter, typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor).GetMethod("get_InternalBias")), new ParameterExpression[] { parameter }));
            parameter = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor), "this");
            equalsBuilder = equalsBuilder.Include<System.Int32>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor, System.Int32>>(Expression.Property(parameter, typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor).GetMethod("get_ExternalBias")), new ParameterExpression[] { parameter }));
            parameter = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor), "this");
            equalsBuilder = equalsBuilder.Include<Alrinor.Sprout.Dom.Gnss.PolarityKind>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor, Alrinor.Sprout.Dom.Gnss.PolarityKind>>(Expression.Property(parameter, typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor).GetMethod("get_Polarity")), new ParameterExpression[] { parameter }));
            GNSSEventDescriptor.EqualsBuilder = equalsBuilder.Compile();
            Alrinor.Sprout.Utility.HashCodeBuilder<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor> hashCodeBuilder = new Alrinor.Sprout.Utility.HashCodeBuilder<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor>();
            System.Linq.Expressions.ParameterExpression parameter2;
            parameter2 = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor), "this");
            hashCodeBuilder = hashCodeBuilder.Include<System.DateTime>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor, System.DateTime>>(Expression.Property(parameter2, typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor).GetMethod("get_Created")), new ParameterExpression[] { parameter2 }));
            parameter2 = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor), "this");
            hashCodeBuilder = hashCodeBuilder.Include<System.String>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor, System.String>>(Expression.Property(parameter2, typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor).GetMethod("get_Description")), new ParameterExpression[] { parameter2 }));
            parameter2 = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor), "this");
            hashCodeBuilder = hashCodeBuilder.Include<System.Int32>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor, System.Int32>>(Expression.Property(parameter2, typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor).GetMethod("get_Port")), new ParameterExpression[] { parameter2 }));
            parameter2 = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor), "this");
            hashCodeBuilder = hashCodeBuilder.Include<System.Int32>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor, System.Int32>>(Expression.Property(parameter2, typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor).GetMethod("get_InternalBias")), new ParameterExpression[] { parameter2 }));
            parameter2 = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor), "this");
            hashCodeBuilder = hashCodeBuilder.Include<System.Int32>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor, System.Int32>>(Expression.Property(parameter2, typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor).GetMethod("get_ExternalBias")), new ParameterExpression[] { parameter2 }));
            parameter2 = Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor), "this");
            hashCodeBuilder = hashCodeBuilder.Include<Alrinor.Sprout.Dom.Gnss.PolarityKind>(Expression.Lambda<Func<Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor, Alrinor.Sprout.Dom.Gnss.PolarityKind>>(Expression.Property(parameter2, typeof(Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor).GetMethod("get_Polarity")), new ParameterExpression[] { parameter2 }));
            GNSSEventDescriptor.HashCodeBuilder = hashCodeBuilder.Compile();
        }
        #endregion
    }
}
