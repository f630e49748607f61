#region

using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Alrinor.Sprout.Model;
using Constraints = Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

#endregion

namespace Alrinor.Sprout.Dom.Features {
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof (LayerMetadata))]
    public class VirtualLayer : DomainObject, IContainsLayer, ILayer, IMetadataProvider, IEquatable<ILayer>, IEquatable<VirtualLayer> {
        private static EqualsBuilder<VirtualLayer> EqualsBuilder;
        private static HashCodeBuilder<VirtualLayer> HashCodeBuilder;
        [DataMember(Name = "n")] private string name;
        [DataMember(Name = "d")] private string description;
        [DataMember(Name = "v")] private bool isVisible;
        [DataMember(Name = "l")] private bool isLocked;
        [DataMember(Name = "f")] private bool isFrozen;
        [DataMember(Name = "e")] private bool isExportable;
        [DataMember(Name = "p")] private bool isPlottable;
        [DataMember(Name = "do")] private int drawOrder;
        [DataMember(Name = "lk")] private LayerKind layerKind;
        [DataMember(Name = "Y")] private IFeatureStyle style;

        ILayer IContainsLayer.Layer {
            get { return this; }
        }

        public VirtualLayer() {
            // Set default values
            this.isVisible = true;
            this.isExportable = true;
            this.isPlottable = true;
        }

        public VirtualLayer(VirtualLayer other) {
            // Set default values
            this.isVisible = true;
            this.isExportable = true;
            this.isPlottable = true;
            this.CloneFrom(other);
        }

        /// <summary>
        /// The name of the layer.
        /// </summary>
        public string Name {
            get { return name; }
            set {
                this.ThrowIfReadOnly();
                Constraints.NotNullConstraint.ThrowIfNotSatisfied(value);
                Constraints.NotEmptyConstraint.ThrowIfNotSatisfied(value);
                name = value;
            }
        }

        public string Description {
            get { return description; }
            set {
                this.ThrowIfReadOnly();
                description = value;
            }
        }

        /// <summary>
        /// Determines whether or not the features on this layer are visible.
        /// Doesn't determine whether or not ths layer itself is visible -
        /// the containing Layer datastructure does this.
        /// </summary>
        public bool IsVisible {
            get { return isVisible; }
            set {
                this.ThrowIfReadOnly();
                isVisible = value;
            }
        }

        public bool IsLocked {
            get { return isLocked; }
            set {
                this.ThrowIfReadOnly();
                isLocked = value;
            }
        }

        /// <summary>
        /// Determines whether or not to display the features on this layer.
        /// This is distinct from IsVisible because that property determines whether or not the
        /// features are part of a CadFile, whereas this property controls whether they are actually
        /// visualised in DrawingHost.
        /// </summary>
        public bool IsFrozen {
            get { return isFrozen; }
            set {
                this.ThrowIfReadOnly();
                isFrozen = value;
            }
        }

        public bool IsExportable {
            get { return isExportable; }
            set {
                this.ThrowIfReadOnly();
                isExportable = value;
            }
        }

        public bool IsPlottable {
            get { return isPlottable; }
            set {
                this.ThrowIfReadOnly();
                isPlottable = value;
            }
        }

        public int DrawOrder {
            get { return drawOrder; }
            set {
                this.ThrowIfReadOnly();
                drawOrder = value;
            }
        }

        public LayerKind LayerKind {
            get { return layerKind; }
            set {
                this.ThrowIfReadOnly();
                layerKind = value;
            }
        }

        public IFeatureStyle Style {
            get { return style; }
            set {
                this.ThrowIfReadOnly();
                style = value;
            }
        }

        public override bool Equals(object obj) {
            return Equals(obj as VirtualLayer);
        }

        public bool Equals(VirtualLayer other) {
            if (other == null) {
                return false;
            }
            if (other.GetType() != this.GetType()) {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }

        public bool Equals(ILayer other) {
            return LayerMetadata.AreEqual(this, other);
        }

        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, base.GetType().GetHashCode());
        }

        public VirtualLayer AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }

        public VirtualLayer AsConstant() {
            this.MakeConstant();
            return this;
        }

        public VirtualLayer CreateWritableClone() {
            return new VirtualLayer(this);
        }

        static VirtualLayer() {
            EqualsBuilder = new EqualsBuilder<VirtualLayer>()
                            .Include(obj => obj.Name)
                            .Include(obj => obj.Description)
                            .Include(obj => obj.DrawOrder)
                            .Include(obj => obj.LayerKind)
                            .Compile();
            HashCodeBuilder = new HashCodeBuilder<VirtualLayer>()
                              .Include(obj => obj.Name)
                              .Include(obj => obj.Description)
                              .Include(obj => obj.DrawOrder)
                              .Include(obj => obj.LayerKind)
                              .Compile();
        }
    }
}
