namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    
    /// <summary>
    /// Defines the view model for the <see cref="LoopResult" /> entity.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LoopResultMetadata))]
    public class LoopResultViewModel : SproutDomainViewModel, ILoopResult, IMetadataProvider, IEquatable<ILoopResult>
    {
        
        private Lazy<EnumViewModel> loopKindViewModel;
        private LoopKind loopKind;
        private double length = double.NaN;
        private List<IMeasurement> measurements = new List<IMeasurement>();
        private Dictionary<ObservationKind, double> misclosures;
        private Dictionary<ObservationKind, double> wTests;
        private double wTestLimit = double.NaN;
        private double tolerance = double.NaN;
        
        #region Construction
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LoopResultViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed instance.</param>
        public LoopResultViewModel(LoopResult boxedObject) : 
                this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));

            this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LoopResultViewModel"/> class.
        /// </summary>
        protected LoopResultViewModel() : 
                base()
        {
            this.loopKindViewModel = new Lazy<EnumViewModel>(() => this.CreateLoopKindViewModel());
        }
        #endregion Construction
        /// <summary>
        /// Gets the <see cref="LoopKindViewModel" />.
        /// </summary>
        public EnumViewModel LoopKindViewModel
        {
            get
            {
                return this.loopKindViewModel.Value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="LoopKind"/> value.
        /// </summary>
        public LoopKind LoopKind
        {
            get
            {
                return this.loopKind;
            }

            set
            {
                this.loopKind = value;
                this.RaisePropertyChangedEvent(nameof(LoopKind));

                // update the view model (no lazy load please)
                if (this.loopKindViewModel.IsValueCreated) this.loopKindViewModel.Value.Value = this.LoopKind;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Length"/> value.
        /// </summary>
        public double Length
        {
            get
            {
                return this.length;
            }

            set
            {
                if (object.Equals(value, this.length))
                    return;

                this.length = value;
                this.RaisePropertyChangedEvent(nameof(Length));
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Measurements"/> value.
        /// </summary>
        public List<IMeasurement> Measurements
        {
            get
            {
                return this.measurements;
            }

            set
            {
                if (object.Equals(value, this.measurements))
                    return;

                this.measurements = value;
                this.RaisePropertyChangedEvent(nameof(Measurements));
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Misclosures"/> value.
        /// </summary>
        public Dictionary<ObservationKind, double> Misclosures
        {
            get
            {
                return this.misclosures;
            }

            set
            {
                if (object.Equals(value, this.misclosures))
                    return;

                this.misclosures = value;
                this.RaisePropertyChangedEvent(nameof(Misclosures));
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="WTests"/> value.
        /// </summary>
        public Dictionary<ObservationKind, double> WTests
        {
            get
            {
                return this.wTests;
            }

            set
            {
                if (object.Equals(value, this.wTests))
                    return;

                this.wTests = value;
                this.RaisePropertyChangedEvent(nameof(WTests));
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="WTestLimit"/> value.
        /// </summary>
        public double WTestLimit
        {
            get
            {
                return this.wTestLimit;
            }

            set
            {
                if (object.Equals(value, this.wTestLimit))
                    return;

                this.wTestLimit = value;
                this.RaisePropertyChangedEvent(nameof(WTestLimit));
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Tolerance"/> value.
        /// </summary>
        public double Tolerance
        {
            get
            {
                return this.tolerance;
            }

            set
            {
                if (object.Equals(value, this.tolerance))
                    return;

                this.tolerance = value;
                this.RaisePropertyChangedEvent(nameof(Tolerance));
            }
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="ILoopResult" /> is equal to the current <see cref="ILoopResult" />.
        /// </summary>
        /// <param name="other">The <see cref="ILoopResult" /> to compare.</param>
        /// <returns>
        /// <c>true</c> if the specified instance is equal to the current one; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ILoopResult other)
        {
            return LoopResultMetadata.AreEqual(this, other);
        }
        
        private void UpdateLoopKind(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.loopKind = (LoopKind)this.loopKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(LoopKind));
        }
        
        private EnumViewModel CreateLoopKindViewModel()
        {
            EnumViewModel viewModel = new EnumViewModel(typeof(LoopKind), this.loopKind);
            viewModel.PropertyChanged += UpdateLoopKind;
            return viewModel;
        }
    }
}
