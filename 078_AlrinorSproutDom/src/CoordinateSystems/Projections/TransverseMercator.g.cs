namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections {
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Utility;
    using Contracts = System.Diagnostics.Contracts;
    using Alrinor.Sprout.Model;
    
    
    /// <summary>
    /// Implements the TransverseMercator domain class.
    /// </summary>
    [SerializableAttribute()]
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercatorMetadata))]
    public sealed class TransverseMercator : global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ProjectionParam, global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator, global::Alrinor.Sprout.Model.IMetadataProvider, IEquatable<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator>, IEquatable<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator> {
        
        private static EqualsBuilder<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator> EqualsBuilder;
        private static HashCodeBuilder<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator> HashCodeBuilder;
        
        [DataMemberAttribute(Name="fe")]
        private double falseE = default(double);
        
        [DataMemberAttribute(Name="fn")]
        private double falseN = default(double);
        
        [DataMemberAttribute(Name="p0")]
        private double phi0 = default(double);
        
        [DataMemberAttribute(Name="l0")]
        private double lambda0 = default(double);
        
        [DataMemberAttribute(Name="s")]
        private double scale = default(double);
        
        [DataMemberAttribute(Name="zw")]
        private double zoneWidth = default(double);

        /// <summary>
        /// Initializes a new instance of the <see cref="TransverseMercator"/> class.
        /// </summary>
        public TransverseMercator() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransverseMercator"/> class.
        /// </summary>
        public TransverseMercator(TransverseMercator other) {
            this.CloneFrom(other);
        }

        public double FalseE {
            get {
                return this.falseE;
            }
            set {
                this.ThrowIfReadOnly();
                this.falseE = value;
            }
        }

        public double FalseN {
            get {
                return this.falseN;
            }
            set {
                this.ThrowIfReadOnly();
                this.falseN = value;
            }
        }

        public double Phi0 {
            get {
                return this.phi0;
            }
            set {
                this.ThrowIfReadOnly();
                this.phi0 = value;
            }
        }

        public double Lambda0 {
            get {
                return this.lambda0;
            }
            set {
                this.ThrowIfReadOnly();
                this.lambda0 = value;
            }
        }

        public double Scale {
            get {
                return this.scale;
            }
            set {
                this.ThrowIfReadOnly();
                this.scale = value;
            }
        }

        public double ZoneWidth {
            get {
                return this.zoneWidth;
            }
            set {
                this.ThrowIfReadOnly();
                this.zoneWidth = value;
            }
        }

        public bool Equals(TransverseMercator other) {
            if (base.Equals(((global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ProjectionParam)(other)))) {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }

        public override bool Equals(object obj) {
            return this.Equals(obj as TransverseMercator);
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are interface-equal.
        /// </summary>
        /// <param name="other">Another object to compare to.</param>
        /// <returns>true if other and this instance are the equal; otherwise, false.</returns>
        public bool Equals(ITransverseMercator other) {
            return TransverseMercatorMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns the hash code for this object.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Sets the instance to a read-only state.
        /// </summary>
        /// <returns>The current instance to enable chaining.</returns>
        public TransverseMercator AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Sets constant state.
        /// </summary>
        /// <returns>The current instance to enable chaining.</returns>
        public TransverseMercator AsConstant() {
            this.MakeConstant();
            return this;
        }

        public TransverseMercator CreateWritableClone() {
            return new TransverseMercator(this);
        }
        
        static TransverseMercator() {
            EqualsBuilder<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator> builderEqualsBuilder = new EqualsBuilder<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator>();
            ParameterExpression builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator), "builder")));
            builderEqualsBuilder = builderEqualsBuilder.IncludeWithPrecision<double>(Expression.Lambda<Func<TransverseMercator, double>>(Expression.Property(builderParameterExpression, typeof(TransverseMercator).GetMethod("get_FalseE", new Type[0])), builderParameterExpression), 12);
            builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator), "builder")));
            builderEqualsBuilder = builderEqualsBuilder.IncludeWithPrecision<double>(Expression.Lambda<Func<TransverseMercator, double>>(Expression.Property(builderParameterExpression, typeof(TransverseMercator).GetMethod("get_FalseN", new Type[0])), builderParameterExpression), 12);
            builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator), "builder")));
            builderEqualsBuilder = builderEqualsBuilder.Include<double>(Expression.Lambda<Func<TransverseMercator, double>>(Expression.Property(builderParameterExpression, typeof(TransverseMercator).GetMethod("get_Phi0", new Type[0])), builderParameterExpression));
            builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator), "builder")));
            builderEqualsBuilder = builderEqualsBuilder.Include<double>(Expression.Lambda<Func<TransverseMercator, double>>(Expression.Property(builderParameterExpression, typeof(TransverseMercator).GetMethod("get_Lambda0", new Type[0])), builderParameterExpression));
            builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator), "builder")));
            builderEqualsBuilder = builderEqualsBuilder.IncludeWithPrecision<double>(Expression.Lambda<Func<TransverseMercator, double>>(Expression.Property(builderParameterExpression, typeof(TransverseMercator).GetMethod("get_Scale", new Type[0])), builderParameterExpression), 12);
            builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator), "builder")));
            EqualsBuilder = builderEqualsBuilder.Include<double>(Expression.Lambda<Func<TransverseMercator, double>>(Expression.Property(builderParameterExpression, typeof(TransverseMercator).GetMethod("get_ZoneWidth", new Type[0])), builderParameterExpression)).Compile();
            HashCodeBuilder<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator> builderHashCodeBuilder = new HashCodeBuilder<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator>();
            builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator), "builder")));
            builderHashCodeBuilder = builderHashCodeBuilder.IncludeWithPrecision<double>(Expression.Lambda<Func<TransverseMercator, double>>(Expression.Property(builderParameterExpression, typeof(TransverseMercator).GetMethod("get_FalseE", new Type[0])), builderParameterExpression), 12);
            builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator), "builder")));
            builderHashCodeBuilder = builderHashCodeBuilder.IncludeWithPrecision<double>(Expression.Lambda<Func<TransverseMercator, double>>(Expression.Property(builderParameterExpression, typeof(TransverseMercator).GetMethod("get_FalseN", new Type[0])), builderParameterExpression), 12);
            builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator), "builder")));
            builderHashCodeBuilder = builderHashCodeBuilder.Include<double>(Expression.Lambda<Func<TransverseMercator, double>>(Expression.Property(builderParameterExpression, typeof(TransverseMercator).GetMethod("get_Phi0", new Type[0])), builderParameterExpression));
            builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator), "builder")));
            builderHashCodeBuilder = builderHashCodeBuilder.Include<double>(Expression.Lambda<Func<TransverseMercator, double>>(Expression.Property(builderParameterExpression, typeof(TransverseMercator).GetMethod("get_Lambda0", new Type[0])), builderParameterExpression));
            builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator), "builder")));
            builderHashCodeBuilder = builderHashCodeBuilder.IncludeWithPrecision<double>(Expression.Lambda<Func<TransverseMercator, double>>(Expression.Property(builderParameterExpression, typeof(TransverseMercator).GetMethod("get_Scale", new Type[0])), builderParameterExpression), 12);
            builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator), "builder")));
            HashCodeBuilder = builderHashCodeBuilder.Include<double>(Expression.Lambda<Func<TransverseMercator, double>>(Expression.Property(builderParameterExpression, typeof(TransverseMercator).GetMethod("get_ZoneWidth", new Type[0])), builderParameterExpression)).Compile();
        }
    }
}
