using System;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Constraints = Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Dom.Features;


namespace Alrinor.Sprout.Dom.Infrastructure {
	/// <summary>
	///  Represents an SurfaceElement
	/// </summary>
	///
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(SurfaceElementMetadata))]
    public abstract class SurfaceElement :
        DomainObject, ISurfaceElement, Identifyable, IStyleable, IMetadataProvider,
        IEquatable<ISurfaceElement>, IEquatable<SurfaceElement> {

        #region FIELDS

		[DataMember(Name = "x")]
	    string xid;
        private static EqualsBuilder<SurfaceElement> EqualsBuilder;
        private static HashCodeBuilder<SurfaceElement> HashCodeBuilder;
		[DataMember(Name = "n")]
		string name;
		[DataMember(Name = "d")]
		string description;
		[DataMember(Name = "LB")]
		IAlignment locatedBy;
		[DataMember(Name = "s")]
		string surface;
		[DataMember(Name = "B")]
		Polygon boundary;
		[DataMember(Name = "SP")]
		IFeatureStylePicker stylePicker;
		[DataMember(Name = "Y")]
		IFeatureStyle style;
		/// <summary>
		/// The layer the element shall belong to upon creation.
		/// </summary>
		[DataMember(Name = "L")]
		ILayer layer;
		
		#endregion FIELDS

        #region PROPERTIES

        public string Id {
            get { return xid;  }
            private set { xid = value; }
        }

        internal void CreateNewId() {
			xid = FastConvert.ToString(Guid.NewGuid());
        }

        protected SurfaceElement() {
			xid = FastConvert.ToString(Guid.NewGuid());
		}

        protected SurfaceElement(SurfaceElement other) {
			xid = FastConvert.ToString(Guid.NewGuid());
			CloneFrom(other);
		}

        public string Name {
            get { return name; }
            set {
                ThrowIfReadOnly();
                name = value;
            }
        }
        public string Description {
            get { return description; }
            set {
                ThrowIfReadOnly();
                description = value;
            }
        }
        public IAlignment LocatedBy {
            get { return locatedBy; }
            set {
                ThrowIfReadOnly();
                locatedBy = value;
            }
        }
        public string Surface {
            get { return surface; }
            set {
                ThrowIfReadOnly();
                surface = value;
            }
        }
        public Polygon Boundary {
            get { return boundary; }
            set {
                ThrowIfReadOnly();
                boundary = value;
            }
        }
        public IFeatureStylePicker StylePicker {
            get { return stylePicker; }
            set {
                ThrowIfReadOnly();
                stylePicker = value;
            }
        }
        public IFeatureStyle Style {
            get { return style; }
            set {
                ThrowIfReadOnly();
                style = value;
            }
        }
        public ILayer Layer {
            get { return layer; }
            set {
                ThrowIfReadOnly();
                Constraints.IsNotOfTypeConstraint.ThrowIfNotSatisfied(value, typeof(ILayer));
                layer = value;
            }
        }
        
        #endregion PROPERTIES

        public bool Equals(SurfaceElement other) {
            return null != other && other.GetType() == this.GetType() &&
                   EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj) {
            return Equals(obj as SurfaceElement);
        }

        public bool Equals(ISurfaceElement other) {
            return SurfaceElementMetadata.AreEqual(this, other);
        }

        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        static SurfaceElement() {
			EqualsBuilder = new EqualsBuilder<SurfaceElement>()
				.Include(elt => (elt.Name))
				.Include(elt => (elt.Description))
				.Include(elt => (elt.LocatedBy))
				.Compile();
			HashCodeBuilder = new HashCodeBuilder<SurfaceElement>()
				.Include(elt => (elt.Name))
				.Include(elt => (elt.Description))
				.Include(elt => (elt.LocatedBy))
				.Compile();
		}
    }
}
