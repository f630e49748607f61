namespace Alrinor.Sprout.Dom.Windows.Features
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// An class that represents an available Virtual Layers.
    /// </summary>
    [MetadataType(typeof(LayerMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class VirtualLayerViewModel : SproutDomainViewModel, ILayer
    {
        #region Member Variables
        /// <summary>
        /// The name of the layer.
        /// </summary>
        private string name;

        /// <summary>
        /// The description of the layer.
        /// </summary>
        private string description;

        /// <summary>
        /// The state of the layer (visible or hide).
        /// </summary>
        private bool isVisible;

        /// <summary>
        /// The state of the layer (locked or unlocked).
        /// </summary>
        private bool isLocked;

        /// <summary>
        /// The state of the layer (frozen or not frozen).
        /// </summary>
        private bool isFrozen;

        /// <summary>
        /// A flag indicating whether features on this layer can be exported.
        /// </summary>
        private bool isExportable;

        /// <summary>
        /// A flag indicating whether features on this layer can be plotted.
        /// </summary>
        private bool isPlottable;

        /// <summary>
        /// The exposure order of the layer.
        /// </summary>
        private int drawOrder;

        /// <summary>
        /// The kind of the layer.
        /// </summary>
        private LayerKind layerKind;

        /// <summary>
        /// An <see cref="EnumViewModel"/> for editing
        /// the <see cref="LayerKind"/> property.
        /// </summary>
        private Lazy<EnumViewModel> layerKindViewModel;

        /// <summary>
        /// The style of the layer.
        /// </summary>
        private IFeatureStyle style;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the VirtualLayerViewModel class with specified boxed object.
        /// </summary>
        /// <param name="boxedObject">Specifies the boxed object.</param>
        public VirtualLayerViewModel(VirtualLayer boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the VirtualLayerViewModel class.
        /// </summary>
        protected VirtualLayerViewModel()
        {
            this.isVisible = true;
            this.isExportable = true;
            this.isPlottable = true;

            this.layerKindViewModel = new Lazy<EnumViewModel>(this.CreateLayerKindViewModel);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether the name of the VirtualLayer
        /// can be edited.
        /// </summary>
        public bool IsNameReadOnly
        {
            get { return this.name == Properties.Resources.DefaultLayerName; }
        }

        /// <summary>
        /// Gets or sets the name of the layer.
        /// Note that the <see cref="VirtualLayer.DefaultLayerName"/> is
        /// not allowed for any <see cref="VirtualLayer"/>.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (object.Equals(value, this.name))
                {
                    return;
                }

                this.name = value;
                this.RaisePropertyChangedEvent("Name");
            }
        }

        /// <summary>
        /// Returns a value indicating whether the layer name
        /// is the one of the default layer.
        /// </summary>
        /// <returns><c>true</c> if the name is the default layer name;
        /// otherwise <c>false</c>.</returns>
        public bool IsDefaultLayer()
        {
            return this.name == Properties.Resources.DefaultLayerName;
        }

        /// <summary>
        /// Returns a value indicating whether the layer name can be
        /// changed or not.
        /// </summary>
        /// <param name="newName">The new layer name.</param>
        /// <returns><c>true</c> if the name can be changed; otherwise
        /// <c>false</c>.</returns>
        public bool CanSetName(string newName)
        {
            if (this.isFrozen)
            {
                return false;
            }

            if (newName == Properties.Resources.DefaultLayerName)
            {
                return false;
            }

            if (this.name == newName)
            {
                return false;
            }

            if (this.name == Properties.Resources.DefaultLayerName)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets Name back to its default value
        /// (which is <see cref="VirtualLayer.DefaultLayerName"/>.
        /// </summary>
        public void SetNameToDefault()
        {
            this.name = Properties.Resources.DefaultLayerName;
        }

        /// <summary>
        /// Gets or sets the description of the layer.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                if (object.Equals(value, this.description))
                {
                    return;
                }

                this.description = value;
                this.RaisePropertyChangedEvent("Description");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the layer visible.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                if (object.Equals(value, this.isVisible))
                {
                    return;
                }

                this.isVisible = value;
                this.RaisePropertyChangedEvent("IsVisible");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the layer is locked.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return this.isLocked;
            }

            set
            {
                if (object.Equals(value, this.isLocked))
                {
                    return;
                }

                this.isLocked = value;
                this.RaisePropertyChangedEvent("IsLocked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the layer is frozen.
        /// </summary>
        public bool IsFrozen
        {
            get
            {
                return this.isFrozen;
            }

            set
            {
                if (object.Equals(value, this.isFrozen))
                {
                    return;
                }

                this.isFrozen = value;
                this.RaisePropertyChangedEvent("IsFrozen");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the layer is exportable.
        /// </summary>
        public bool IsExportable
        {
            get
            {
                return this.isExportable;
            }

            set
            {
                if (object.Equals(value, this.isExportable))
                {
                    return;
                }

                this.isExportable = value;
                this.RaisePropertyChangedEvent("IsExportable");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the layer is plottable.
        /// </summary>
        public bool IsPlottable
        {
            get
            {
                return this.isPlottable;
            }

            set
            {
                if (object.Equals(value, this.isPlottable))
                {
                    return;
                }

                this.isPlottable = value;
                this.RaisePropertyChangedEvent("IsPlottable");
            }
        }

        /// <summary>
        /// Gets or sets the exposure order of the layer.
        /// </summary>
        public int DrawOrder
        {
            get
            {
                return this.drawOrder;
            }

            set
            {
                if (object.Equals(value, this.drawOrder))
                {
                    return;
                }

                this.drawOrder = value;
                this.RaisePropertyChangedEvent("DrawOrder");
            }
        }

        /// <summary>
        /// Gets or sets the kind of the layer.
        /// </summary>
        public LayerKind LayerKind
        {
            get
            {
                return this.layerKind;
            }

            set
            {
                this.layerKind = value;
                this.RaisePropertyChangedEvent("LayerKind");

                if (this.layerKindViewModel.IsValueCreated)
                {
                    this.layerKindViewModel.Value.Value = this.layerKind;
                }
            }
        }

        /// <summary>
        /// Gets an <see cref="EnumViewModel"/> for editing
        /// the <see cref="LayerKind"/> property.
        /// </summary>
        public EnumViewModel LayerKindViewModel
        {
            get
            {
                return this.layerKindViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the style of the layer.
        /// </summary>
        public IFeatureStyle Style
        {
            get
            {
                return this.style;
            }

            set
            {
                if (object.ReferenceEquals(value, this.style))
                {
                    return;
                }

                this.style = value;
                this.RaisePropertyChangedEvent("Style");
            }
        }
        #endregion

        #region IEquatable Members
        /// <summary>
        /// Indicates whether the current layer instance is equal to another layer instance.
        /// </summary>
        /// <param name="other">The other layer.</param>
        /// <returns>True if the other layer is equal to the current layer instance; 
        /// otherwise false.</returns>
        public bool Equals(ILayer other)
        {
            return LayerMetadata.AreEqual(this, other);
        }
        #endregion

        /// <summary>
        /// Updates the LayerKind property in response to changes in LayerKindViewModel.
        /// </summary>
        /// <param name="sender">
        /// The object that triggered the event
        /// (should be a LayerKindViewModel, but isn't used).
        /// </param>
        /// <param name="e">The arguments to the event.</param>
        private void UpdateLayerKind(object sender, PropertyChangedEventArgs e)
        {
            this.layerKind = (LayerKind)this.layerKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("LayerKind");
        }

        /// <summary>
        /// Creates an <see cref="EnumViewModel"/> for the available
        /// <see cref="LayerKind"/> enum members.
        /// </summary>
        /// <returns>The <see cref="EnumViewModel"/>.</returns>
        private EnumViewModel CreateLayerKindViewModel()
        {
            // The suppression is because the EnumViewModel is always cleaned up through an event.
            // http://msdn.microsoft.com/en-us/library/ms182289.aspx
#pragma warning disable CA2000 // Dispose objects before losing scope

            var viewModel = new EnumViewModel(typeof(LayerKind), this.layerKind);

#pragma warning restore CA2000 // Dispose objects before losing scope

            viewModel.PropertyChanged += this.UpdateLayerKind;
            return viewModel;
        }
    }
}
