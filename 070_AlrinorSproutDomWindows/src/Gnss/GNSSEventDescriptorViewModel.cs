namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;


    /// <summary>Represents a GNSS descriptor of a recorded event and is used to bind to a 'GNSSEventDescriptor' domain type.</summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSEventDescriptorMetadata))]
    public partial class GNSSEventDescriptorViewModel : GroupableViewModel, IGNSSEventDescriptor, IMetadataProvider, IEquatable<IGNSSEventDescriptor>
    {
        // Members
        #region Backing Fields

        private DateTime created;
        private string description;
        private int port;
        private int internalBias;
        private int externalBias;

        private Lazy<EnumViewModel> polarityViewModel;
        private PolarityKind polarity;

        #endregion



        #region Constructors

        protected GNSSEventDescriptorViewModel()
        {
            this.polarityViewModel = new Lazy<EnumViewModel>(this.CreatePolarityViewModel);
        }

        /// <summary>Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Windows.Gnss.GNSSEventDescriptorViewModel"/> class.</summary>
        /// <param name="boxedObject">The <see cref="T:Alrinor.Sprout.Dom.Gnss.GNSSEventDescriptor"/>.</param>
        public GNSSEventDescriptorViewModel(GNSSEventDescriptor boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            BoxedObject = boxedObject;
        }        
        #endregion        

        #region Properties
        
        /// <summary>Get / set handler for Created</summary>
        public DateTime Created
        {
            get
            {
                return created;
            }
            set
            {
                if (Equals(value, created))
                {
                    return;
                }

                created = value;
                RaisePropertyChangedEvent("Created");
            }
        }


        /// <summary>Get / set handler for Description</summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (description == value)
                {
                    return;
                }

                description = value;
                RaisePropertyChangedEvent("Description");
            }
        }

        /// <summary>Get / set handler for Port</summary>
        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                if (Equals(value, port))
                {
                    return;
                }

                port = value;
                RaisePropertyChangedEvent("Port");
            }
        }

        /// <summary>Get / set handler for InternalBias</summary>
        public int InternalBias
        {
            get
            {
                return internalBias;
            }
            set
            {
                if (Equals(value, internalBias))
                {
                    return;
                }

                internalBias = value;
                RaisePropertyChangedEvent("InternalBias");
            }
        }

        /// <summary>Get / set handler for ExternalBias</summary>
        public int ExternalBias
        {
            get
            {
                return externalBias;
            }
            set
            {
                if (Equals(value, externalBias))
                {
                    return;
                }

                externalBias = value;
                RaisePropertyChangedEvent("ExternalBias");
            }
        }



        /// <summary>Get / set handler for the view model associated with property Polarity</summary>
        public EnumViewModel PolarityViewModel => polarityViewModel.Value;

        /// <summary>Get / set handler for Polarity</summary>
        public PolarityKind Polarity
        {
            get
            {
                return polarity;
            }
            set
            {
                polarity = value;
                RaisePropertyChangedEvent("Polarity");

                if (polarityViewModel.IsValueCreated)
                {
                    polarityViewModel.Value.Value = polarity;
                }
            }
        }




        #endregion

        // Public methods
        #region Public Methods


        /// <summary>Method ported for class GNSSEventDescriptor</summary>
        /// <param name="other">The IGNSSEventDescriptor to compare</param>
        public bool Equals(IGNSSEventDescriptor other)
        {
            return GNSSEventDescriptorMetadata.AreEqual(this, other);
        }
        #endregion Public Methods

        // Private methods
        #region Helper Methods

        private void UpdatePolarity(object sender, PropertyChangedEventArgs e)
        {
            polarity = (PolarityKind)polarityViewModel.Value.Value;
            RaisePropertyChangedEvent("Polarity");
        }

        private EnumViewModel CreatePolarityViewModel()
        {
            var viewModel = new EnumViewModel(typeof(PolarityKind), polarity);
            viewModel.PropertyChanged += UpdatePolarity;

            return viewModel;
        }



        #endregion
    }
}
