/*
 * Holds a technical point's role, flags, timestamp, position, averaging usage and result
 * references, and raises a property-changed notification on assignment, most of them only when the
 * value differs. PointRole and AveragingUsage are each mirrored by a lazily built EnumViewModel.
 * Setting either enum pushes the value into its view model only if that view model already exists.
 * An edit made through the view model is copied back into the field by a PropertyChanged handler.
 * Info, AdjustedResult and the GNSS results use backing fields declared in the class's other
 * partial part.
 */
using System;
using System.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Windows
{
    public partial class TechnicalPointViewModel : ITechnicalPoint
    {
        #region Fields

        private PointRole pointRole;
        /// <summary>
        /// Created on the first read of PointRoleViewModel; until then the PointRole setter does
        /// not touch it.
        /// </summary>
        private Lazy<EnumViewModel> pointRoleViewModel;
        private TechnicalPointFlags pointFlags;
        private DateTime dateTime;
        private IPosition position;
        private Lazy<EnumViewModel> averagingUsageViewModel;
        private AveragingUsage averagingUsage;
        #endregion

        #region Public Properties

        public IPosition Position
        {
            get
            {
                return this.position;
            }
            set
            {
                // Interfaces compare by reference here, so a different IPosition instance with
                // equal coordinates still replaces the old one and raises the event.
                if (value == this.position)
                {
                    return;
                }
                this.position = value;
                this.RaisePropertyChangedEvent(nameof(this.Position));
                
            }
        }

        public EnumViewModel PointRoleViewModel
        {
            get
            {
                return this.pointRoleViewModel.Value;
            }
        }

        public PointRole PointRole
        {
            get
            {
                return pointRole;
            }
            set
            {
                // There is no equality check, so every assignment raises PointRole, even when the
                // value is the same.
                pointRole = value;

                this.RaisePropertyChangedEvent(nameof(this.PointRole));

                // Checking IsValueCreated stops a plain set from forcing the lazy view model into
                // existence. A view model built later is seeded from this field anyway.
                if (this.pointRoleViewModel.IsValueCreated)
                {
                    // If the view model raises PropertyChanged here, UpdatePointRole runs and
                    // raises PointRole a second time.
                    this.pointRoleViewModel.Value.Value = pointRole;
                }
            }
        }
        public TechnicalPointFlags PointFlags
        {
            get
            {
                return this.pointFlags;
            }
            set
            {
                // object.Equals boxes both enum values and compares them by value, so assigning
                // the same flags is a no-op.
                if (object.Equals(value, this.pointFlags))
                {
                    return;
                }
                this.pointFlags = value;
                this.RaisePropertyChangedEvent(nameof(this.PointFlags));
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel AveragingUsageViewModel
        {
            get
            {
                return this.averagingUsageViewModel.Value;
            }
        }

        public AveragingUsage AveragingUsage
        {
            get
            {
                return this.averagingUsage;
            }
            set
            {
                this.averagingUsage = value;

                this.RaisePropertyChangedEvent(nameof(this.AveragingUsage));

                // Same lazy-sync rule as PointRole: an uncreated view model is left alone and
                // seeded from the field when first built.
                if (this.averagingUsageViewModel.IsValueCreated)
                {
                    this.averagingUsageViewModel.Value.Value = this.averagingUsage;
                }
            }
        }

        public DateTime DateTime
        {
            get
            {
                return dateTime;
            }
            set
            {
                // DateTime.Equals compares ticks only and ignores Kind, so a value with the same
                // ticks but a different Kind is not stored and raises nothing.
                if (!DateTime.Equals(value, dateTime))
                {
                    dateTime = value;
                    RaisePropertyChangedEvent(nameof(DateTime));
                }
            }
        }

        public IPointInfo Info
        {
            get
            {
                return info;
            }
            set
            {
                if (info == value)
                {
                    return;
                }
                info = value;
                RaisePropertyChangedEvent(nameof(Info));
            }
        }

        public IAdjustedPointResult AdjustedResult
        {
            get
            {
                return adjustedResult;
            }
            set
            {
                if (value == adjustedResult)
                {
                    return;
                }
                adjustedResult = value;
                RaisePropertyChangedEvent(nameof(AdjustedResult));
            }
        }

        public IGNSSProcessingPointResult GNSSProcessingResult
        {
            get
            {
                return gNSSProcessingResult;
            }
            set
            {
                if (value == gNSSProcessingResult)
                {
                    return;
                }
                gNSSProcessingResult = value;
                RaisePropertyChangedEvent(nameof(GNSSProcessingResult));
            }
        }

        public IGNSSPppMeasurementInfo GNSSPppMeasurementInfo
        {
            get
            {
                return gNSSPppMeasurementInfo;
            }
            set
            {
                if (value == gNSSPppMeasurementInfo)
                {
                    return;
                }
                gNSSPppMeasurementInfo = value;
                RaisePropertyChangedEvent(nameof(GNSSPppMeasurementInfo));
            }
        }

        #endregion

        #region Public Methods and Operators

        public bool Equals(ITechnicalPoint other)
        {
            return TechnicalPointMetadata.AreEqual(this, other);
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Runs for any PropertyChanged of the role view model, whatever the property name. It
        /// casts the boxed Value back to PointRole and writes the field directly rather than
        /// through the setter, which would push the value into the view model again.
        /// </summary>
        private void UpdatePointRole(object sender, PropertyChangedEventArgs e)
        {
            this.pointRole = (PointRole)this.pointRoleViewModel.Value.Value;
            this.RaisePropertyChangedEvent($"{nameof(PointRole)}");
        }

        private EnumViewModel CreatePointRoleViewModel()
        {
            // Seeding with the current field means a view model created after several sets still
            // starts from the latest role.
            var viewModel = new EnumViewModel(typeof (PointRole), this.pointRole);
            viewModel.PropertyChanged += this.UpdatePointRole;
            return viewModel;
        }

        /// <summary>
        /// Mirror of UpdatePointRole for averaging usage; it bypasses the AveragingUsage setter for
        /// the same reason.
        /// </summary>
        private void UpdateAveragingUsage(object sender, PropertyChangedEventArgs e)
        {
            this.averagingUsage = (Alrinor.Sprout.Dom.Averaging.AveragingUsage)this.averagingUsageViewModel.Value.Value;
            this.RaisePropertyChangedEvent($"{nameof(AveragingUsage)}");
        }

        private EnumViewModel CreateAveragingUsageViewModel()
        {
            // Seeded from the current field and subscribed before being handed to the Lazy, so
            // edits made through AveragingUsageViewModel reach the field immediately.
            var viewModel = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Averaging.AveragingUsage), this.averagingUsage);
            viewModel.PropertyChanged += this.UpdateAveragingUsage;
            return viewModel;
        }

        #endregion
    }
}
