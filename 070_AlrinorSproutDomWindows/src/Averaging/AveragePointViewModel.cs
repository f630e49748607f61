using System;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Caliburn.Micro;

namespace Alrinor.Sprout.Dom.Windows.Averaging
{
    [MetadataType(typeof(AveragePointMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class AveragePointViewModel : SproutDomainViewModel, IAveragePoint, IMetadataProvider, IEquatable<IAveragePoint>
    {
        private ITechnicalPoint technicalPoint;

        private IPosition homogenizedPosition;

        private double dX;

        private double dY;

        private double dZ;

        private double horizontalDistance;

        private double heightDifference;

        private Lazy<EnumViewModel> averagingUsageViewModel;

        private AveragingUsage averagingUsage;

        private Lazy<EnumViewModel> averagingStatusViewModel;

        private AveragingStatus averagingStatus;

        protected AveragePointViewModel()
            : base()
        {
            dX = double.NaN;
            dY = double.NaN;
            dZ = double.NaN;
            horizontalDistance = double.NaN;
            heightDifference = double.NaN;
            averagingUsageViewModel = new Lazy<EnumViewModel>(CreateAveragingUsageViewModel);
            averagingStatusViewModel = new Lazy<EnumViewModel>(CreateAveragingStatusViewModel);
            homogenizedPosition = (IPosition)SproutDomainViewModel.Box(new Position(), BoxingContext);
        }

        public ITechnicalPoint TechnicalPoint
        {
            get
            {
                return technicalPoint;
            }

            set
            {
                if (value == technicalPoint)
                {
                    return;
                }

                technicalPoint = value;
                this.RaisePropertyChangedEvent(L.Get(3234));
            }
        }

        /// <summary>
        /// Gets or sets the homogenized position.
        /// </summary>
        /// <value>
        /// The homogenized position.
        /// </value>
        public IPosition HomogenizedPosition
        {
            get
            {
                return homogenizedPosition;
            }

            set
            {
                if (value == homogenizedPosition)
                {
                    return;
                }

                homogenizedPosition = value;
                this.RaisePropertyChangedEvent(L.Get(19390));
            }
        }

        /// <summary>
        /// Gets or sets the delta X between recomputed position and reference position.
        /// </summary>
        /// <value>
        /// The delta X.
        /// </value>
        public double DX
        {
            get
            {
                return dX;
            }

            set
            {
                if (object.Equals(value, dX))
                {
                    return;
                }

                dX = value;
                this.RaisePropertyChangedEvent(L.Get(2854));
            }
        }

        /// <summary>
        /// Gets or sets the delta Y between recomputed position and reference position.
        /// </summary>
        /// <value>
        /// The delta Y.
        /// </value>
        public double DY
        {
            get
            {
                return dY;
            }

            set
            {
                if (object.Equals(value, dY))
                {
                    return;
                }

                dY = value;
                this.RaisePropertyChangedEvent(L.Get(2862));
            }
        }

        /// <summary>
        /// Gets or sets the delta Z between recomputed position and reference position.
        /// </summary>
        /// <value>
        /// The delta Z.
        /// </value>
        public double DZ
        {
            get
            {
                return dZ;
            }

            set
            {
                if (object.Equals(value, dZ))
                {
                    return;
                }

                dZ = value;
                this.RaisePropertyChangedEvent(L.Get(2870));
            }
        }

        /// <summary>
        /// Gets or sets the horizontal distance between recomputed position and reference position.
        /// </summary>
        /// <value>
        /// The horizontal distance.
        /// </value>
        public double HorizontalDistance
        {
            get
            {
                return horizontalDistance;
            }

            set
            {
                if (object.Equals(value, horizontalDistance))
                {
                    return;
                }

                horizontalDistance = value;
                this.RaisePropertyChangedEvent((string)"HorizontalDistance");
            }
        }

        /// <summary>
        /// Gets or sets the height difference between recomputed position and reference position.
        /// </summary>
        /// <value>
        /// The height difference.
        /// </value>
        public double HeightDifference
        {
            get
            {
                return heightDifference;
            }

            set
            {
                if (object.Equals(value, heightDifference))
                {
                    return;
                }

                heightDifference = value;
                this.RaisePropertyChangedEvent(L.Get(2996));
            }
        }

        /// <summary>
        /// Gets the averaging usage view model.
        /// </summary>
        /// <value>
        /// The averaging usage view model.
        /// </value>
        public EnumViewModel AveragingUsageViewModel
        {
            get
            {
                return averagingUsageViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the averaging usage.
        /// </summary>
        /// <value>
        /// The averaging usage.
        /// </value>
        public AveragingUsage AveragingUsage
        {
            get
            {
                return averagingUsage;
            }

            set
            {
                averagingUsage = value;
                this.RaisePropertyChangedEvent(L.Get(3710));
                if (averagingUsageViewModel.IsValueCreated)
                {
                    averagingUsageViewModel.Value.Value = averagingUsage;
                }
            }
        }

        /// <summary>
        /// Gets the averaging status view model.
        /// </summary>
        /// <value>
        /// The averaging status view model.
        /// </value>
        public EnumViewModel AveragingStatusViewModel
        {
            get
            {
                return averagingStatusViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the averaging status.
        /// </summary>
        /// <value>
        /// The averaging status.
        /// </value>
        public AveragingStatus AveragingStatus
        {
            get
            {
                return averagingStatus;
            }

            set
            {
                averagingStatus = value;
                this.RaisePropertyChangedEvent(L.Get(19432));
                if (averagingStatusViewModel.IsValueCreated)
                {
                    averagingStatusViewModel.Value.Value = averagingStatus;
                }
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other">other</paramref> parameter; otherwise, false.
        /// </returns>
        public bool Equals(IAveragePoint other)
        {
            return AveragePointMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Updates the averaging usage.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void UpdateAveragingUsage(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            averagingUsage = (AveragingUsage)averagingUsageViewModel.Value.Value;
            this.RaisePropertyChangedEvent(L.Get(3710));
        }

        /// <summary>
        /// Creates the averaging usage view model.
        /// </summary>
        /// <returns>Returns the averaging usage view model.</returns>
        private EnumViewModel CreateAveragingUsageViewModel()
        {
            EnumViewModel result = new EnumViewModel(typeof(AveragingUsage), averagingUsage);
            result.PropertyChanged += UpdateAveragingUsage;
            return result;
        }

        /// <summary>
        /// Updates the averaging status.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void UpdateAveragingStatus(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            averagingStatus = (AveragingStatus)averagingStatusViewModel.Value.Value;
            this.RaisePropertyChangedEvent(L.Get(19432));
        }

        /// <summary>
        /// Creates the averaging status view model.
        /// </summary>
        /// <returns>Returns the averaging status view model.</returns>
        private EnumViewModel CreateAveragingStatusViewModel()
        {
            EnumViewModel result = new EnumViewModel(typeof(AveragingStatus), averagingStatus);
            result.PropertyChanged += UpdateAveragingStatus;
            return result;
        }
    }
}
