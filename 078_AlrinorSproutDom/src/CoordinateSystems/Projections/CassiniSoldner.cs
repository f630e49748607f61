using System; 
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis; 
using System.Runtime.Serialization; 
using Alrinor.Sprout.Model; 
using Alrinor.Sprout.Model.Constraints; 
using Alrinor.Sprout.Model.Measures; 
using Alrinor.Sprout.Utility; 
 
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections         
{ 
    [Serializable] 
	[MetadataType(typeof(CassiniSoldnerMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")] 
    public sealed class CassiniSoldner : ProjectionParam, ICassiniSoldner, IMetadataProvider, IEquatable<ICassiniSoldner>, IEquatable<CassiniSoldner> {
	private static EqualsBuilder<CassiniSoldner> EqualsBuilder; 
	        private static HashCodeBuilder<CassiniSoldner> HashCodeBuilder; 
 
		[DataMember(Name = "fe")]
        private double falseE;

		[DataMember(Name = "fn")]
        private double falseN;

		[DataMember(Name = "p0")]
        private double phi0;

		[DataMember(Name = "l0")]
        private double lambda0;

		static CassiniSoldner() { 
			EqualsBuilder = new EqualsBuilder<CassiniSoldner>().IncludeWithPrecision(it => it.FalseE, 12).IncludeWithPrecision(it => it.FalseN, 12).Include(it => it.Phi0).Include(it => it.Lambda0).Compile();
			HashCodeBuilder = new HashCodeBuilder<CassiniSoldner>().IncludeWithPrecision(it => it.FalseE, 12).IncludeWithPrecision(it => it.FalseN, 12).Include(it => it.Phi0).Include(it => it.Lambda0).Compile();
        } 

        /// <summary> 
        /// Initializes a new instance of the <see cref="CassiniSoldner" /> class.
        /// </summary>
        public CassiniSoldner() 
        { 
        }
 
        /// <summary> 
        /// Clone Constructor. Initializes a new instance of the <see cref="CassiniSoldner" /> class.
        /// </summary>
        public CassiniSoldner(CassiniSoldner other) 
        { 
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
 
        /// <summary> 
        /// Tests for equality with <paramref name="other"/> object. 
        /// </summary> 
        public bool Equals(CassiniSoldner other) {
			return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        } 
 
        /// <summary> 
        /// Tests for equality with <paramref name="obj"/> object. 
        /// </summary> 
        public override bool Equals(object obj) {
			return this.Equals(obj as CassiniSoldner);
        } 
 
        /// <summary> 
        /// Tests for property equality with <paramref name="other"/> object.
        /// </summary>
        public bool Equals(ICassiniSoldner other) { 
            return CassiniSoldnerMetadata.AreEqual(this, other); 
        }
	
        /// <summary> 
        /// Computes hash code for this instance. 
        /// </summary> 
        public override int GetHashCode() {
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        } 

			public CassiniSoldner AsReadOnly()
            {
                this.MakeReadOnly();

				return this;
            }

			public CassiniSoldner AsConstant()
            {
                this.MakeConstant();

				return this;
            }

			public CassiniSoldner CreateWritableClone()
            {
                return new CassiniSoldner(this);
            }
	}             
            
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CassiniSoldnerMetadata : MetadataObject {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<ICassiniSoldner> EqualsBuilder;

		static CassiniSoldnerMetadata() { 
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<ICassiniSoldner>().IncludeWithPrecision(it => it.FalseE, 12).IncludeWithPrecision(it => it.FalseN, 12).Include(it => it.Phi0).Include(it => it.Lambda0).Compile();
        } 

        /// <summary>
        /// Contains information about all the properties of <see cref="ICassiniSoldner" />.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties { 
			get { return properties.Value; }
        }  

        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata> {
                { "FalseE", new PropertyMetadata<ICassiniSoldner, double>("FalseE", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "FalseN", new PropertyMetadata<ICassiniSoldner, double>("FalseN", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Phi0", new PropertyMetadata<ICassiniSoldner, double>("Phi0", new Latitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Lambda0", new PropertyMetadata<ICassiniSoldner, double>("Lambda0", new Longitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            };
        }
        
        public override Type DomType {
            get {
                return typeof(CassiniSoldner);
            }
        }

        public override Type InterfaceType {
            get {
                return typeof(ICassiniSoldner);
            }
        }
 
        /// <summary>
        /// Tests for property equality between this instance and <paramref name="a"/> and <paramref name="b"/>.
        /// </summary>
        public static bool AreEqual(ICassiniSoldner a, ICassiniSoldner b) { 
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Tests for property equality between this instance and <paramref name="a"/> and <paramref name="b"/>.
        /// </summary>
        /// <remarks>This method implements a trusted-subtype call.</remarks>
        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as ICassiniSoldner, b as ICassiniSoldner);
        }
	} 
} 
