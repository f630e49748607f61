using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    /// <summary>
    /// Represents a VM to manage GNSSRtkRoverInfo domain objects.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSRtkRoverInfoMetadata))]
    public class GNSSRtkRoverInfoViewModel : SproutDomainViewModel, IGNSSRtkRoverInfo, IMetadataProvider, IEquatable<IGNSSRtkRoverInfo>
    {
        private int confidenceIndicator;

        private readonly Lazy<EnumViewModel> messageFormatViewModel;

        private CorrectionMessageFormat messageFormat;

        private IGNSSNetworkConnection networkConnection;

        private int referenceStationCount;

        private int positionCount;

        private bool isInsideNetwork;

        /// <summary>
        /// Instantiates the object by providing the boxed object the VM has to manage.
        /// </summary>
        /// <param name="boxedObject">The boxed object the VM has to manage.</param>
        public GNSSRtkRoverInfoViewModel(GNSSRtkRoverInfo boxedObject)
            : this()
        {
            if (boxedObject == null) throw new ArgumentNullException(nameof(boxedObject));
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Instantiates the object, when derived, the boxed object must be set with concrete implementation.
        /// </summary>
        protected GNSSRtkRoverInfoViewModel()
        {
            this.messageFormatViewModel = new Lazy<EnumViewModel>(this.CreateMessageFormatViewModel);
        }

        public int ConfidenceIndicator
        {
            get
            {
                return this.confidenceIndicator;
            }

            set
            {
                if (value == this.confidenceIndicator)
                {
                    return;
                }

                this.confidenceIndicator = value;
                this.RaisePropertyChangedEvent(nameof(this.ConfidenceIndicator));
            }
        }

        public EnumViewModel MessageFormatViewModel
        {
            get
            {
                return this.messageFormatViewModel.Value;
            }
        }

        public CorrectionMessageFormat MessageFormat
        {
            get
            {
                return this.messageFormat;
            }

            set
            {
                this.messageFormat = value;
                this.RaisePropertyChangedEvent(nameof(this.MessageFormat));

                if (this.messageFormatViewModel.IsValueCreated)
                {
                    this.messageFormatViewModel.Value.Value = this.messageFormat;
                }
            }
        }

        public IGNSSNetworkConnection NetworkConnection
        {
            get
            {
                return this.networkConnection;
            }

            set
            {
                if (value == this.networkConnection)
                {
                    return;
                }

                this.networkConnection = value;
                this.RaisePropertyChangedEvent(nameof(this.NetworkConnection));
            }
        }

        public int ReferenceStationCount
        {
            get
            {
                return this.referenceStationCount;
            }

            set
            {
                if (value == this.referenceStationCount)
                {
                    return;
                }

                this.referenceStationCount = value;
                this.RaisePropertyChangedEvent(nameof(this.ReferenceStationCount));
            }
        }

        public int PositionCount
        {
            get
            {
                return this.positionCount;
            }

            set
            {
                if (value == this.positionCount)
                {
                    return;
                }

                this.positionCount = value;
                this.RaisePropertyChangedEvent(nameof(this.PositionCount));
            }
        }

        public bool IsInsideNetwork
        {
            get
            {
                return this.isInsideNetwork;
            }

            set
            {
                if (value.Equals(this.isInsideNetwork))
                {
                    return;
                }

                this.isInsideNetwork = value;
                this.RaisePropertyChangedEvent(nameof(this.IsInsideNetwork));
            }
        }

        public bool Equals(IGNSSRtkRoverInfo other)
        {
            return GNSSRtkRoverInfoMetadata.AreEqual(this, other);
        }

        private void UpdateMessageFormat(object sender, PropertyChangedEventArgs e)
        {
            this.messageFormat = (CorrectionMessageFormat)this.messageFormatViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.MessageFormat));
        }

        private EnumViewModel CreateMessageFormatViewModel()
        {
            var viewModel = new EnumViewModel(typeof(CorrectionMessageFormat), this.messageFormat);
            viewModel.PropertyChanged += this.UpdateMessageFormat; // Make sure we get updates when the selection changes.
            return viewModel;
        }
    }
}
