using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Windows.Bim
{
    /// <summary>
    /// Defines an entity that is a view model representation of <see cref="IfcPropertySet"/> interface.
    /// </summary>
    [MetadataType(typeof(IfcPropertySetMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class IfcPropertySetViewModel : IfcRootViewModel, IIfcPropertySet
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IfcPropertySetViewModel"></see> class.
        /// </summary>
        /// <param name="boxedObject">The boxed data.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if <paramref name="boxedObject"/> is <see langword="null"/>.</exception>
        public IfcPropertySetViewModel(IfcPropertySet boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new System.ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IfcPropertySetViewModel"></see> class.
        /// </summary>
        protected IfcPropertySetViewModel() : base()
        {
        }

        /// <value>An optional <see cref="System.Collections.Generic.List{T}"/> of <see cref="Alrinor.Sprout.Dom.Bim.IIfcProperty"/> object.</value>
        public System.Collections.Generic.List<Alrinor.Sprout.Dom.Bim.IIfcProperty> Properties
        {
            get
            {
                return this.properties;
            }

            set
            {
                if (!object.Equals(value, this.properties))
                {
                    properties = value; base.RaisePropertyChangedEvent(nameof(Properties));
                }
            }
        }

        /// <inheritdoc/>
        public bool Equals(IIfcPropertySet other)
        {
            return IfcPropertySetMetadata.AreEqual(this, other);
        }

        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Bim.IIfcProperty> properties;
    }
}
