using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations
{
    /// <summary>
    /// Wrapper around <see cref="Hybrid3D"/>
    /// </summary>
    [MetadataType(typeof(Hybrid3DMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class Hybrid3DViewModel : TransformationParamViewModel, IHybrid3D
    {
        private ITransformationParam positionTransformation;

        private ITransformationParam heightTransformation;

        private Lazy<EnumViewModel> heightKindViewModel;

        private HeightKind heightKind;

        protected Hybrid3DViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Hybrid3DViewModel"/> class wrapping the specified domain object.
        /// </summary>
        public Hybrid3DViewModel(Hybrid3D boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Gets or sets the helmert 2D transformation composited by Hybrid3D.
        /// </summary>
        public ITransformationParam PositionTransformation
        {
            get
            {
                return this.positionTransformation;
            }
            set
            {
                if (value == this.positionTransformation)
                {
                    return;
                }

                this.positionTransformation = value;
                this.RaisePropertyChangedEvent("PositionTransformation");
            }
        }

        /// <summary>
        /// Gets or sets the height transformation composited by Hybrid3D.
        /// </summary>
        public ITransformationParam HeightTransformation
        {
            get
            {
                return this.heightTransformation;
            }
            set
            {
                if (value == this.heightTransformation)
                {
                    return;
                }

                this.heightTransformation = value;
                this.RaisePropertyChangedEvent("HeightTransformation");
            }
        }

        private EnumViewModel CreateHeightKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(HeightKind), this.heightKind);
            viewModel.PropertyChanged += UpdateHeightKind;
            return viewModel;
        }

        private void UpdateHeightKind(object sender, PropertyChangedEventArgs e)
        {
            this.heightKind = (HeightKind)this.heightKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("HeightKind");
        }

        /// <summary>
        /// Gets the height kind view model.
        /// </summary>
        public EnumViewModel HeightKindViewModel
        {
            get
            {
                return this.heightKindViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the height kind of Hybrid3D.
        /// </summary>
        public HeightKind HeightKind
        {
            get
            {
                return this.heightKind;
            }
            set
            {
                this.heightKind = value;
                this.RaisePropertyChangedEvent("HeightKind");
                if (this.heightKindViewModel.IsValueCreated)
                    this.heightKindViewModel.Value.Value = this.heightKind;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="IHybrid3D"/> is equal to the current instance.
        /// </summary>
        public bool Equals(IHybrid3D other)
        {
            return Hybrid3DMetadata.AreEqual(this, other);
        }
    }
}
