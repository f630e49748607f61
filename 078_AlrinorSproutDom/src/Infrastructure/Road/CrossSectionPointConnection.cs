#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

using MetadataBase = Alrinor.Sprout.Model.MetadataObject;

#endregion

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    #region DomainObject

    [Serializable]
    [MetadataType(typeof(CrossSectionPointConnectionMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CrossSectionPointConnection 
        : DomainObject
        , ICrossSectionPointConnection
        , IMetadataProvider
        , IEquatable<ICrossSectionPointConnection>
        , IEquatable<CrossSectionPointConnection>
    {
        private static EqualsBuilder<CrossSectionPointConnection> EqualsBuilder;
        private static HashCodeBuilder<CrossSectionPointConnection> HashCodeBuilder;

        static CrossSectionPointConnection()
        {
            {
                var arg0 = System.Linq.Expressions.Expression.Parameter(typeof(CrossSectionPointConnection), "x");
                EqualsBuilder = new EqualsBuilder<CrossSectionPointConnection>()
                               .Include(System.Linq.Expressions.Expression.Lambda<Func<CrossSectionPointConnection,CrossSectionPointConnectionKind>>(System.Linq.Expressions.Expression.Property(arg0, typeof(CrossSectionPointConnection).GetMethod("get_ConnectionKind",new Type[]{})),arg0))
                               .Include(System.Linq.Expressions.Expression.Lambda<Func<CrossSectionPointConnection,ICrossSectionPoint>>(System.Linq.Expressions.Expression.Property(arg0, typeof(CrossSectionPointConnection).GetMethod("get_To",new Type[]{})),arg0))
                                .Compile()
                                ;
            }
            {
                var arg0 = System.Linq.Expressions.Expression.Parameter(typeof(CrossSectionPointConnection), "x");
                HashCodeBuilder = new HashCodeBuilder<CrossSectionPointConnection>()
                               .Include(System.Linq.Expressions.Expression.Lambda<Func<CrossSectionPointConnection,CrossSectionPointConnectionKind>>(System.Linq.Expressions.Expression.Property(arg0, typeof(CrossSectionPointConnection).GetMethod("get_ConnectionKind",new Type[]{})),arg0))
                               .Include(System.Linq.Expressions.Expression.Lambda<Func<CrossSectionPointConnection,ICrossSectionPoint>>(System.Linq.Expressions.Expression.Property(arg0, typeof(CrossSectionPointConnection).GetMethod("get_To",new Type[]{})),arg0))
                                .Compile()
                                ;
            }
        }

        public CrossSectionPointConnection() {
        }

        public CrossSectionPointConnection(CrossSectionPointConnection other)
        {
            // clone from other object
            this.CloneFrom(other);
        }

        [DataMember(Name = "ck")]
        private CrossSectionPointConnectionKind connectionKind;
        
        public CrossSectionPointConnectionKind ConnectionKind
        {
            get {
                return this.connectionKind;
            }
            set
            {
                ThrowIfReadOnly();
                connectionKind = value;
            }
        }

        [DataMember(Name = "TO")]
        private ICrossSectionPoint to;
        
        public ICrossSectionPoint To
        {
            get {
                return this.to;
            }
            set
            {
                ThrowIfReadOnly();
                to = value;
            }
        }

        public bool Equals(CrossSectionPointConnection other)
        {
            return other != null && other.GetType() == this.GetType() 
                && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as CrossSectionPointConnection);
        }

        public bool Equals(ICrossSectionPointConnection other)
        {
            return CrossSectionPointConnectionMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Turns this into a read-only object.
        /// </summary>
        public CrossSectionPointConnection AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Turns this into a constant object.
        /// </summary>
        public CrossSectionPointConnection AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable version of this object by cloning it.
        /// </summary>
        public CrossSectionPointConnection CreateWritableClone()
        {
            return new CrossSectionPointConnection(this);
        }
    }

    #endregion
    #region Metadata
 
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CrossSectionPointConnectionMetadata : MetadataBase
    {
        private static Lazy<IDictionary<string,IPropertyMetadata>> properties;
        private static EqualsBuilder<ICrossSectionPointConnection> EqualsBuilder;

        static CrossSectionPointConnectionMetadata()
        {
            {
                var arg0 = System.Linq.Expressions.Expression.Parameter(typeof(ICrossSectionPointConnection), "x");
                EqualsBuilder = new EqualsBuilder<ICrossSectionPointConnection>()
                               .Include(System.Linq.Expressions.Expression.Lambda<Func<ICrossSectionPointConnection,CrossSectionPointConnectionKind>>(System.Linq.Expressions.Expression.Property(arg0, typeof(ICrossSectionPointConnection).GetMethod("get_ConnectionKind",new Type[]{})),arg0))
                               .Include(System.Linq.Expressions.Expression.Lambda<Func<ICrossSectionPointConnection,ICrossSectionPoint>>(System.Linq.Expressions.Expression.Property(arg0, typeof(ICrossSectionPointConnection).GetMethod("get_To",new Type[]{})),arg0))
                                .Compile()
                                ;
            }
            properties = new Lazy<IDictionary<string,IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string,IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }
        public override Type DomType
        {
            get { return typeof(CrossSectionPointConnection); }
        }
        public override Type InterfaceType
        {
            get { return typeof(ICrossSectionPointConnection); }
        }

        public static bool AreEqual(ICrossSectionPointConnection a, ICrossSectionPointConnection b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return CrossSectionPointConnectionMetadata.AreEqual(a as ICrossSectionPointConnection, b as ICrossSectionPointConnection);
        }

        private static Dictionary<string,IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string,IPropertyMetadata>(){ { "ConnectionKind", new PropertyMetadata<ICrossSectionPointConnection,CrossSectionPointConnectionKind>("ConnectionKind", null, Model.Constraints.CheckedConstraints<CrossSectionPointConnectionKind>.Empty, Model.Constraints.EnforcedConstraints<CrossSectionPointConnectionKind>.Empty, false) }, { "To", new PropertyMetadata<ICrossSectionPointConnection,ICrossSectionPoint>("To", null, Model.Constraints.CheckedConstraints<ICrossSectionPoint>.Empty, Model.Constraints.EnforcedConstraints<ICrossSectionPoint>.Empty, false) } };
        }
    }

    #endregion
}
