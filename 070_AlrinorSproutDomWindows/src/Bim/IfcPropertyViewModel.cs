using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Bim
{
    /// <summary>
    /// Defines an entity that is a view model representation of <see cref="IfcProperty"/> interface.
    /// </summary>
    [MetadataType(typeof(IfcPropertyMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class IfcPropertyViewModel : IfcRootViewModel, IIfcProperty
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IfcPropertyViewModel"></see> class.
        /// </summary>
        /// <param name="boxedObject">The boxed data.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if <paramref name="boxedObject"/> is <see langword="null"/>.</exception>
        public IfcPropertyViewModel(IfcProperty boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new System.ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IfcPropertyViewModel"></see> class.
        /// </summary>
        protected IfcPropertyViewModel() : base()
        {
        }

        /// <inheritdoc/>
        public bool Equals(IIfcProperty other)
        {
            return IfcPropertyMetadata.AreEqual(this, other);
        }
    }
}
