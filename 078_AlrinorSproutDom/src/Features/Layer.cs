using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom;
using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;


namespace Alrinor.Sprout.Dom.Features {
    /// <summary>
    /// Represents a layer containing (indirectly) other types.
    /// </summary>
    [MetadataType(typeof(LayerMetadata))]
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Layer : Groupable, IContainsLayer, ILayer, IMetadataProvider, IEquatable<ILayer>, IEquatable<Layer> {
        ILayer IContainsLayer.Layer { get { return this; } }
        public Layer() {
            isVisible = true;
            isExportable = true;
            isPlottable = true;
        }

        public Layer(Layer other) {
            isVisible = true;
            isExportable = true;
            isPlottable = true;
            CloneFrom(other);
        }

        [DataMember(Name = "n")]
        private string name;

        public string Name {
            get { return name; }
            set {
                #region Preconditions
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                NotEmptyConstraint.ThrowIfNotSatisfied(value);
                #endregion
                name = value;
            }
        }

        [DataMember(Name = "d")]
        private string description;

        public string Description {
            get { return description; }
            set {
                #region Preconditions
                ThrowIfReadOnly();
                #endregion
                description = value;
            }
        }

        [DataMember(Name = "v")]
        private bool isVisible;

        public bool IsVisible {
            get { return isVisible; }
            set {
                #region Preconditions
                ThrowIfReadOnly();
                #endregion
                isVisible = value;
            }
        }

        [DataMember(Name = "l")]
        private bool isLocked;

        public bool IsLocked {
            get { return isLocked; }
            set {
                #region Preconditions
                ThrowIfReadOnly();
                #endregion
                isLocked = value;
            }
        }

        [DataMember(Name = "f")]
        private bool isFrozen;

        public bool IsFrozen {
            get { return isFrozen; }
            set {
                #region Preconditions
                ThrowIfReadOnly();
                #endregion
                isFrozen = value;
            }
        }

        [DataMember(Name = "e")]
        private bool isExportable;

        public bool IsExportable {
            get { return isExportable; }
            set {
                #region Preconditions
                ThrowIfReadOnly();
                #endregion
                isExportable = value;
            }
        }

        [DataMember(Name = "p")]
        private bool isPlottable;

        public bool IsPlottable {
            get { return isPlottable; }
            set {
                #region Preconditions
                ThrowIfReadOnly();
                #endregion
                isPlottable = value;
            }
        }

        [DataMember(Name = "do")]
        private int drawOrder;

        public int DrawOrder {
            get { return drawOrder; }
            set {
                #region Preconditions
                ThrowIfReadOnly();
                #endregion
                drawOrder = value;
            }
        }

        [DataMember(Name = "lk")]
        private LayerKind layerKind;

        public LayerKind LayerKind {
            get { return layerKind; }
            set {
                #region Preconditions
                ThrowIfReadOnly();
                #endregion
                layerKind = value;
            }
        }

        [DataMember(Name = "Y")]
        private IFeatureStyle style;

        public IFeatureStyle Style {
            get { return style; }
            set {
                #region Preconditions
                ThrowIfReadOnly();
                #endregion
                style = value;
            }
        }

        /// <summary>
        /// Determines whether the specified objects are structurally equal to each other.
        /// </summary>
        /// <param name="other">The layer to compare to this instance.</param>
        /// <returns><see langword="true"/> if the layers are structurally equal; otherwise, <see langword="false"/>. If <paramref name="other"/> is <see langword="null"/>, the method returns <see langword="false"/>.</returns>
        public bool Equals(Layer other) => other is not null && base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        public override bool Equals(object obj) => Equals(obj as Layer);

        /// <summary>
        /// Determines whether the specified objects are structurally equal to each other.
        /// </summary>
        /// <param name="other">The layer to compare to this instance.</param>
        /// <returns><see langword="true"/> if the layers are structurally equal; otherwise, <see langword="false"/>. If <paramref name="other"/> is <see langword="null"/>, the method returns <see langword="false"/>.</returns>
        public bool Equals(ILayer other) => LayerMetadata.AreEqual(this, other);

        /// <summary>
        /// Returns the hash code for this element.
        /// </summary>
        /// <returns>Hash code for this element.</returns>
        public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());

        /// <summary>
        /// Makes this instance read-only and returns it.
        /// </summary>
        /// <returns><see langword="this"/>, now read-only.</returns>
        public Layer AsReadOnly() {
            MakeReadOnly();
            return this;
        }
        /// <summary>
        /// Makes this instance constant and returns it.
        /// </summary>
        /// <returns><see langword="this"/>, now constant.</returns>
        public Layer AsConstant() {
            MakeConstant();
            return this;
        }
        /// <summary>
        /// Creates a new writable copy of this instance.
        /// </summary>
        /// <returns>Returns a new writable copy of this instance (containing the current state).</returns>
        public Layer CreateWritableClone() => new(this);
        /// <summary>
        /// The equals builder instance for the <see cref="Layer"/> class.
        /// </summary>
        private static EqualsBuilder<Layer> EqualsBuilder;
        /// <summary>
        /// The hash code builder instance for the <see cref="Layer"/> class.
        /// </summary>
        private static HashCodeBuilder<Layer> HashCodeBuilder;
    }

}
