using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace Alrinor.Sprout.Dom.Windows.Bim
{
    /// <summary>
    /// Defines an entity that is a view model representation of <see cref="IfcPropertySingleValue"/> interface.
    /// </summary>
    [MetadataType(typeof(IfcPropertySingleValueMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class IfcPropertySingleValueViewModel : IfcQuantityViewModel, IIfcPropertySingleValue
    {
        protected IfcPropertySingleValueViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IfcPropertySingleValueViewModel"></see> class.
        /// </summary>
        /// <param name="boxedObject">The boxed data.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if <paramref name="boxedObject"/> is <see langword="null"/>.</exception>
        public IfcPropertySingleValueViewModel(IfcPropertySingleValue boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new System.ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Gets a value indicating the PhysicalQuantityViewModel.
        /// </summary>
        /// <value>An optional <see cref="Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel"/> value.</value>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel PhysicalQuantityViewModel
        {
            get
            {
                return this.physicalQuantityViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the PhysicalQuantity.
        /// </summary>
        /// <value>An optional <see cref="Alrinor.Sprout.Dom.Bim.IfcPhysicalQuantity"/> value.</value>
        public Alrinor.Sprout.Dom.Bim.IfcPhysicalQuantity PhysicalQuantity
        {
            get
            {
                return this.physicalQuantity;
            }

            set
            {
                this.physicalQuantity = value;
                RaisePropertyChangedEvent(nameof(PhysicalQuantity));
                if (physicalQuantityViewModel.IsValueCreated)
                {
                    this.physicalQuantityViewModel.Value.Value = this.physicalQuantity;
                }
            }
        }

        /// <inheritdoc/>
        public bool Equals(IIfcPropertySingleValue other)
        {
            return IfcPropertySingleValueMetadata.AreEqual(this, other);
        }

        private void UpdatePhysicalQuantity(object sender, PropertyChangedEventArgs e)
        {
            this.physicalQuantity = (Alrinor.Sprout.Dom.Bim.IfcPhysicalQuantity)physicalQuantityViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(PhysicalQuantity));
        }
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreatePhysicalQuantityViewModel()
        {
            var viewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(Alrinor.Sprout.Dom.Bim.IfcPhysicalQuantity), Value = this.physicalQuantity };
            viewModel.PropertyChanged += UpdatePhysicalQuantity;
            return viewModel;
        }
        private System.Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> physicalQuantityViewModel;
        private Alrinor.Sprout.Dom.Bim.IfcPhysicalQuantity physicalQuantity;
    }
}
