using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Windows.Bim
{
    /// <summary>
    /// Defines an entity that is a view model representation of <see cref="IfcObject"/> interface.
    /// </summary>
    [MetadataType(typeof(IfcObjectMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class IfcObjectViewModel : IfcRootViewModel, IIfcObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IfcObjectViewModel"></see> class.
        /// </summary>
        /// <param name="boxedObject">The boxed data.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if <paramref name="boxedObject"/> is <see langword="null"/>.</exception>
        public IfcObjectViewModel(IfcObject boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new System.ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IfcObjectViewModel"></see> class.
        /// </summary>
        protected IfcObjectViewModel()
            : base()
        {
        }

        /// <summary>
        /// Gets a value indicating the instance StepID.
        /// </summary>
        /// <value>A <see cref="System.Int64"/> value.</value>
        public long InstanceId
        {
            get
            {
                return this.instanceId;
            }

            set
            {
                if (!object.Equals(value, this.instanceId))
                {
                    instanceId = value; base.RaisePropertyChangedEvent(nameof(InstanceId));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating the IfcType identifier.
        /// </summary>
        /// <value>A <see cref="System.Int32"/> value.</value>
        public int TypeId
        {
            get
            {
                return this.typeId;
            }

            set
            {
                if (!object.Equals(value, this.typeId))
                {
                    typeId = value; this.RaisePropertyChangedEvent(nameof(TypeId));
                }
            }
        }

        /// <value>An optional <see cref="System.Collections.Generic.Dictionary{T1, T2}"/> of <see cref="System.Int32"/> of <see cref="System.String"/> object.</value>
        public System.Collections.Generic.Dictionary<int, string> Arguments
        {
            get
            {
                return this.arguments;
            }

            set
            {
                if (!object.Equals(value, this.arguments))
                {
                    arguments = value; base.RaisePropertyChangedEvent(nameof(Arguments));
                }
            }
        }

        /// <value>An optional <see cref="System.Collections.Generic.List{T}"/> of <see cref="Alrinor.Sprout.Dom.Bim.IIfcObject"/> object.</value>
        public System.Collections.Generic.List<Alrinor.Sprout.Dom.Bim.IIfcObject> Children
        {
            get
            {
                return this.children;
            }

            set
            {
                if (!object.Equals(value, this.children))
                {
                    children = value; base.RaisePropertyChangedEvent(nameof(Children));
                }
            }
        }

        /// <value>An optional <see cref="System.Collections.Generic.List{T}"/> of <see cref="Alrinor.Sprout.Dom.Bim.IIfcPropertySet"/> object.</value>
        public System.Collections.Generic.List<Alrinor.Sprout.Dom.Bim.IIfcPropertySet> PropertySets
        {
            get
            {
                return this.propertySets;
            }

            set
            {
                if (!object.Equals(value, this.propertySets))
                {
                    propertySets = value; base.RaisePropertyChangedEvent(nameof(PropertySets));
                }
            }
        }

        /// <value>An optional <see cref="System.Collections.Generic.List{T}"/> of <see cref="Alrinor.Sprout.Dom.Bim.IIfcQuantitySet"/> object.</value>
        public System.Collections.Generic.List<Alrinor.Sprout.Dom.Bim.IIfcQuantitySet> QuantitySets
        {
            get
            {
                return this.quantitySets;
            }

            set
            {
                if (!object.Equals(value, this.quantitySets))
                {
                    quantitySets = value; base.RaisePropertyChangedEvent(nameof(QuantitySets));
                }
            }
        }

        /// <value>An optional <see cref="System.Collections.Generic.List{T}"/> of <see cref="Alrinor.Sprout.Dom.Bim.IIfcObject"/> object.</value>
        public System.Collections.Generic.List<Alrinor.Sprout.Dom.Bim.IIfcObject> IsDecomposedBy
        {
            get
            {
                return this.isDecomposedBy;
            }

            set
            {
                if (!object.Equals(value, this.isDecomposedBy))
                {
                    isDecomposedBy = value; base.RaisePropertyChangedEvent(nameof(IsDecomposedBy));
                }
            }
        }

        /// <value>An optional <see cref="System.Collections.Generic.List{T}"/> of <see cref="Alrinor.Sprout.Dom.Bim.IIfcObject"/> object.</value>
        public System.Collections.Generic.List<Alrinor.Sprout.Dom.Bim.IIfcObject> Contains
        {
            get
            {
                return this.contains;
            }

            set
            {
                if (!object.Equals(value, this.contains))
                {
                    contains = value; base.RaisePropertyChangedEvent(nameof(Contains));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The <see cref="IShape"/> value.
        /// </value>
        public IShape Shape
        {
            get
            {
                return this.shape;
            }

            set
            {
                if (!object.Equals(value, this.shape))
                {
                    shape = value; this.RaisePropertyChangedEvent(nameof(Shape));
                }
            }
        }

        /// <inheritdoc/>
        public IFeatureStyle Style
        {
            get
            {
                return this.style;
            }

            set
            {
                if (value == this.style)
                {
                    return;
                }

                this.style = value;
                this.RaisePropertyChangedEvent(nameof(Style));
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The layer.</value>
        public ILayer Layer
        {
            get
            {
                return this.layer;
            }

            set
            {
                if (value == this.layer)
                {
                    return;
                }

                layer = value; this.RaisePropertyChangedEvent(nameof(Layer));
            }
        }

        /// <inheritdoc/>
        public bool Equals(IIfcObject other)
        {
            return IfcObjectMetadata.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public object DisplayLayer
        {
            get
            {
                return this.displayLayer;
            }

            set
            {
                if (object.Equals(this.displayLayer, value))
                {
                    return;
                }

                this.displayLayer = value;
                this.RaisePropertyChangedEvent(nameof(DisplayLayer));
            }
        }

        /// <inheritdoc/>
        public bool HasShape
        {
            get
            {
                return this.Shape != null;
            }
        }

        /// <summary>
        /// Gets or sets the front filename from which the current instance was instance at.
        /// </summary>
        /// <value>The filename where the current instance was instance at.</value>
        public string Source
        {
            get
            {
                return this.source;
            }

            set
            {
                if (object.Equals(this.source, value))
                {
                    return;
                }

                this.source = value;
                this.RaisePropertyChangedEvent(nameof(Source));
            }
        }

        /// <inheritdoc/>
        public string TypeName
        {
            get
            {
                return this.typeName;
            }

            set
            {
                if (object.Equals(this.typeName, value))
                {
                    return;
                }

                typeName = value; this.RaisePropertyChangedEvent(nameof(TypeName));
            }
        }

        private long instanceId;
        private int typeId;
        private System.Collections.Generic.Dictionary<int, string> arguments;
        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Bim.IIfcObject> children;
        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Bim.IIfcPropertySet> propertySets;
        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Bim.IIfcQuantitySet> quantitySets;
        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Bim.IIfcObject> isDecomposedBy;
        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Bim.IIfcObject> contains;
        private IShape shape;
        private IFeatureStyle style;
        private ILayer layer;
        private object displayLayer;
        private string source;
        private string typeName;
    }
}
