using System;
using System.Diagnostics;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    /// <summary>
    /// Sets of angles target data for grid view
    /// </summary>
    internal partial class GridViewSoaTargetItemViewModel : BaseViewModel
    {
        readonly ITPSSetsOfAnglesTarget _target;
        readonly string _targetId;
        int _faceOne;
        int _faceTwo;
        bool _isEnabled;
        bool _isFlagged;
        bool _isTargetValid;
        double _reducedHorizontalAngle;
        double _reducedSlopeDistance;
        double _reducedVerticalAngle;
        int _setCount;
        int _totalSets;
        bool isFlagIgnored;
        bool lastFlagStatus;
        BindableCollection<TPSMeasurementInSoaViewModel> measurementInSoaViewModelCollection;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="target">Target for the viewmodel</param>
        public GridViewSoaTargetItemViewModel(ITPSSetsOfAnglesTarget target)
        {
            Debug.Assert(target != null);

            _target = target;
            _targetId = TPSSetsOfAnglesNumerics.PointId((ITPSSetsOfAnglesTarget)target);
            // These reduced values are only a snapshot. Refresh re-reads them from the target.
            _reducedHorizontalAngle = _target.Reduced.HorizontalAngle;
            _reducedVerticalAngle = _target.Reduced.VerticalAngle;
            _reducedSlopeDistance = _target.Reduced.SlopeDistance;
            // The count is taken once here. It changes only when TotalSets is set, not when the
            // target gains sets.
            _totalSets = target.Observations.Count();
            _isFlagged = target.IsActive;
#if OTHER_DOMAIN_VERSION
            _isTargetValid = target.Setup.InstrumentHeight.IsDefined();
#else
            _isTargetValid = true;
#endif
        }

        /// <summary>
        ///     Number of first face of measurements
        /// </summary>
        public int FaceOne
        {
            get { return _faceOne; }

            set
            {
                if (value == _faceOne)
                    return;

                _faceOne = value;
                NotifyOfPropertyChange(() => FaceOne);
                // TotalObservations is computed from both faces, so it has to be announced
                // whenever either face changes.
                NotifyOfPropertyChange(() => TotalObservations);
            }
        }

        /// <summary>
        ///     Number of second face of measurements
        /// </summary>
        public int FaceTwo
        {
            get { return _faceTwo; }

            set
            {
                if (value == _faceTwo)
                    return;

                _faceTwo = value;

                NotifyOfPropertyChange(() => FaceTwo);
                NotifyOfPropertyChange(() => TotalObservations);
                // UseFaceTwo is derived from FaceTwo, so its binding must be told too.
                NotifyOfPropertyChange(() => UseFaceTwo);
            }
        }

        /// <summary>
        ///     True if the target is selected
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }

            set
            {
                // This setter notifies even when the value is unchanged.
                _isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        /// <summary>
        ///     True if the target is flagged as valid to be used for station
        ///     adjustment
        /// </summary>
        public bool IsFlagged
        {
            // While the target is inactive this always reads false. The stored choice is kept and
            // shows again once the target is active.
            get { return Target.IsActive ? _isFlagged : false; }

            set
            {
                _isFlagged = value;
                NotifyOfPropertyChange(() => IsFlagged);
            }
        }

        /// <summary>
        ///     True if the flag of the target is ignored
        /// </summary>
        public bool IsFlagIgnored
        {
            get { return isFlagIgnored; }

            set
            {
                isFlagIgnored = value;
                // Reads the property after the field is set, so it reflects the new value.
                if (IsFlagIgnored)
                {
                    // Reads the field, not the property, so a choice made while the target was
                    // inactive is still remembered. It must be saved before the next line clears
                    // the field.
                    lastFlagStatus = _isFlagged;
                    IsFlagged = false;
                }
                else
                {
                    // Restores the flag that was saved when the flag was last ignored. If the flag
                    // was never ignored, this is false.
                    IsFlagged = lastFlagStatus;
                }

                // Also raised here because the getter can hide the stored value, and the flag must
                // be re-read after the ignored state changes.
                NotifyOfPropertyChange(() => IsFlagged);
                NotifyOfPropertyChange(() => IsFlagIgnored);
            }
        }

        /// <summary>
        ///     True if the target instrument height is well defined
        /// </summary>
        public bool IsTargetValid
        {
            get { return _isTargetValid; }
            set
            {
                if (_isTargetValid == value) return;
                _isTargetValid = value;
                NotifyOfPropertyChange(() => IsTargetValid); 
            }
        }

        /// <summary>
        /// Gets or sets measurementInSoaViewModel collection.
        /// </summary>
        public BindableCollection<TPSMeasurementInSoaViewModel> MeasurementCollection
        {
            get { return measurementInSoaViewModelCollection; }

            private set
            {
                measurementInSoaViewModelCollection = value;
                NotifyOfPropertyChange(() => MeasurementCollection);
            }
        }

        /// <summary>
        ///     Reduced horizontal angle in radians
        /// </summary>
        public double ReducedHorizontalAngle
        {
            get { return _reducedHorizontalAngle; }
            set
            {
                // Equals treats NaN as equal to NaN, so setting NaN again raises no change
                // notification.
                if (value.Equals(_reducedHorizontalAngle))
                    return;

                _reducedHorizontalAngle = value;
                NotifyOfPropertyChange(() => ReducedHorizontalAngle);
            }
        }

        /// <summary>
        ///     Reduced slope distance
        /// </summary>
        public double ReducedSlopeDistance
        {
            get { return _reducedSlopeDistance; }
            set
            {
                if (value.Equals(_reducedSlopeDistance))
                    return;

                _reducedSlopeDistance = value;
                NotifyOfPropertyChange(() => ReducedSlopeDistance);
            }
        }

        /// <summary>
        ///     Reduced vertical angle in radians
        /// </summary>
        public double ReducedVerticalAngle
        {
            get { return _reducedVerticalAngle; }
            set
            {
                if (value.Equals(_reducedVerticalAngle))
                    return;

                _reducedVerticalAngle = value;
                NotifyOfPropertyChange(() => ReducedVerticalAngle);
            }
        }

        /// <summary>
        ///     Count of sets in use on the target
        /// </summary>
        public int SetCount
        {
            get { return _setCount; }

            set
            {
                if (value == _setCount)
                    return;

                _setCount = value;
                NotifyOfPropertyChange(() => SetCount);
                // SetsInUse is built from SetCount, so it changes with it.
                NotifyOfPropertyChange(() => SetsInUse);
            }
        }

        /// <summary>
        ///     Count of sets selected and total number of sets available as a fraction of boths
        /// </summary>
        public string SetsInUse
        {
            // For example, SetCount 3 and TotalSets 5 give "3/5".
            get { return SetCount + "/" + TotalSets; }
        }

        /// <summary>
        ///     Target
        /// </summary>
        public ITPSSetsOfAnglesTarget Target
        {
            get { return _target; }
        }

        /// <summary>
        ///     Target id
        /// </summary>
        public string TargetId
        {
            get { return _targetId; }
        }

        /// <summary>
        ///     Total primary and secundary measurements
        /// </summary>
        public int TotalObservations
        {
            // For example, 4 first-face and 4 second-face observations give 8.
            get { return FaceOne + FaceTwo; }
        }

        /// <summary>
        ///     Total count of sets measured on the target
        /// </summary>
        public int TotalSets
        {
            get { return _totalSets; }

            set
            {
                if (value == _totalSets)
                    return;

                _totalSets = value;
                NotifyOfPropertyChange(() => TotalSets);
                NotifyOfPropertyChange(() => SetsInUse);
            }
        }

        /// <summary>
        ///     True if face two measurements are included the adjustment
        /// </summary>
        public bool UseFaceTwo
        {
            // True as soon as at least one second-face observation is counted.
            get { return FaceTwo > 0; }
        }

      
        /// <summary>
        ///     Updates the visible properties with values from the model
        /// </summary>
        public void Refresh()
        {
            // Without reduced values the refresh is skipped, and the current values stay as they
            // are.
            if (Target?.Reduced == null)
                return;

            ReducedHorizontalAngle = Target.Reduced.HorizontalAngle;
            ReducedVerticalAngle = Target.Reduced.VerticalAngle;
            ReducedSlopeDistance = Target.Reduced.SlopeDistance;
        }

        /// <summary>
        /// Sets the Caliburn Bindable collection
        /// </summary>
        /// <param name="collection">Collection to be set</param>
        public void SetBindableMeasurementCollection(BindableCollection<TPSMeasurementInSoaViewModel> collection)
        {
            MeasurementCollection = collection;
        }
    }
}
