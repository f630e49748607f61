using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;

using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    ///<summary>
    /// ViewModel class for AdjustmentError
    ///</summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AdjustmentErrorMetadata))]
    public class AdjustmentErrorViewModel : SproutDomainViewModel, IAdjustmentError, IMetadataProvider, IEquatable<IAdjustmentError>
    {
        #region Fields
        private readonly Lazy<EnumViewModel> adjustmentErrorKindViewModel;
        private AdjustmentErrorKind adjustmentErrorKind;
        private readonly Lazy<EnumViewModel> adjustmentErrorReasonViewModel;
        private AdjustmentErrorReason adjustmentErrorReason;
        private int? numberOfCoordinateObservations;
        private int? numberOfNotComputedParameters;
        private List<ITechnicalPoint> stations;
        #endregion

        #region Constructors
        /// <summary>
        /// Protected constructor to not break designer. The ComponentModelView T4 should create it public.
        /// </summary>
        protected AdjustmentErrorViewModel()
        {
            this.adjustmentErrorKindViewModel = new Lazy<EnumViewModel>(this.CreateAdjustmentErrorKindViewModel);
            this.adjustmentErrorReasonViewModel = new Lazy<EnumViewModel>(this.CreateAdjustmentErrorReasonViewModel);
        }
        #endregion

        #region  Model Properties
        /// <summary>
        /// Gets the view model field AdjustmentErrorKindViewModel.
        /// </summary>
        public EnumViewModel AdjustmentErrorKindViewModel
        {
            get
            {
                return this.adjustmentErrorKindViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the view model field AdjustmentErrorKind. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorKind"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public AdjustmentErrorKind AdjustmentErrorKind
        {
            get
            {
                return this.adjustmentErrorKind;
            }
            set
            {
                this.adjustmentErrorKind = value;
                this.RaisePropertyChangedEvent("AdjustmentErrorKind");

                if (this.adjustmentErrorKindViewModel.IsValueCreated)
                {
                    this.adjustmentErrorKindViewModel.Value.Value = this.adjustmentErrorKind;
                }
            }
        }

        /// <summary>
        /// Gets the view model field AdjustmentErrorReasonViewModel.
        /// </summary>
        public EnumViewModel AdjustmentErrorReasonViewModel
        {
            get
            {
                return this.adjustmentErrorReasonViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the view model field AdjustmentErrorReason. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorReason"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public AdjustmentErrorReason AdjustmentErrorReason
        {
            get
            {
                return this.adjustmentErrorReason;
            }
            set
            {
                this.adjustmentErrorReason = value;
                this.RaisePropertyChangedEvent("AdjustmentErrorReason");

                if (this.adjustmentErrorReasonViewModel.IsValueCreated)
                {
                    this.adjustmentErrorReasonViewModel.Value.Value = this.adjustmentErrorReason;
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model field NumberOfCoordinateObservations. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:System.Nullable`1"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public int? NumberOfCoordinateObservations
        {
            get
            {
                return this.numberOfCoordinateObservations;
            }
            set
            {
                if (!Equals(value, this.numberOfCoordinateObservations))
                {
                    this.numberOfCoordinateObservations = value;
                    this.RaisePropertyChangedEvent("NumberOfCoordinateObservations");
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model field NumberOfNotComputedParameters. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:System.Nullable`1"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public int? NumberOfNotComputedParameters
        {
            get
            {
                return this.numberOfNotComputedParameters;
            }
            set
            {
                if (!Equals(value, this.numberOfNotComputedParameters))
                {
                    this.numberOfNotComputedParameters = value;
                    this.RaisePropertyChangedEvent("NumberOfNotComputedParameters");
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model field Stations. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:System.Collections.Generic.List`1"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public List<ITechnicalPoint> Stations
        {
            get
            {
                return this.stations;
            }
            set
            {
                if (!Equals(value, this.stations))
                {
                    this.stations = value;
                    this.RaisePropertyChangedEvent("Stations");
                }
            }
        }
        #endregion

        #region

        public bool Equals(IAdjustmentError other)
        {
            return AdjustmentErrorMetadata.AreEqual(this, other);
        }

        private void UpdateAdjustmentErrorKind(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.adjustmentErrorKind = (AdjustmentErrorKind)this.adjustmentErrorKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("AdjustmentErrorKind");
        }

        private EnumViewModel CreateAdjustmentErrorKindViewModel()
        {
            var retValue = new EnumViewModel(typeof(AdjustmentErrorKind), this.adjustmentErrorKind);
            retValue.PropertyChanged += UpdateAdjustmentErrorKind;
            return retValue;
        }

        private void UpdateAdjustmentErrorReason(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.adjustmentErrorReason = (AdjustmentErrorReason)this.adjustmentErrorReasonViewModel.Value.Value;
            this.RaisePropertyChangedEvent("AdjustmentErrorReason");
        }

        private EnumViewModel CreateAdjustmentErrorReasonViewModel()
        {
            var retValue = new EnumViewModel(typeof(AdjustmentErrorReason), this.adjustmentErrorReason);
            retValue.PropertyChanged += UpdateAdjustmentErrorReason;
            return retValue;
        }

        #endregion
    }
}
