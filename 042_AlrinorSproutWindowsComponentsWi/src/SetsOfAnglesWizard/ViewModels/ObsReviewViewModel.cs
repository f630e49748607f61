/*
 * Backs the review page of the sets-of-angles wizard with bindable properties for tolerance
 * values, tolerance switches, the target list and set display options. Tolerance values are read
 * from and written to the SetsOfAngles held by the wizard context, and fall back to the current
 * TPS settings while no SetsOfAngles exists. The Use* switches keep their state on the application
 * parameter reached through SetsOfAngles, and report true only while the context-wide
 * UseTolerances flag is also on. Changing a tolerance value or the UseTolerances switch calls
 * OnUpdateTolerances before the property notification is raised, so that update runs before bound
 * views hear of the change.
 */
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    internal sealed partial class ObsReviewViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Holds SetsOfAngles, both TPS settings sets and the UseTolerance flag; the properties
        /// below read through it each time rather than caching these values.
        /// </summary>
        private readonly SetsOfAnglesWizardContext setsOfAnglesWizardContext;
        /// <summary>
        /// Two-level lookup: the outer string key selects an inner map from each observation to its
        /// qualifier.
        /// </summary>
        private Dictionary<string, Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAnglesObservationQualifier>> allFlaggedObservations;
        private Dictionary<string, BindableCollection<TPSMeasurementInSoaViewModel>> allObservations;
        private bool ignoreMeasurementIsActivePropertyChanged;
        private bool isFinalized;
        private GridViewSoaTargetItemViewModel selectedTarget;
        private bool setsDetail;
        private BindableCollection<GridViewSoaTargetItemViewModel> targets;
        private int totalSets;
        private bool useFaceTwo;
        private Dictionary<int, bool> validSets;

        public ObsReviewViewModel(SetsOfAnglesWizardContext setsOfAnglesWizardContext)
        {
            this.setsOfAnglesWizardContext = setsOfAnglesWizardContext;
        }

        /// <summary>
        /// Exposes the Default settings set, whereas the private TPSSettings property below uses
        /// the Current set for the fallback values.
        /// </summary>
        public TPSSettings DefaultTpsSettings => setsOfAnglesWizardContext.TPSSettings.Default;

        public override bool PageFinished => true;

        /// <summary>
        /// Like the other tolerance values below, the getter falls back to the current settings
        /// when there is no SetsOfAngles, but the setter dereferences SetsOfAngles directly, so it
        /// is only usable once the context has one.
        /// </summary>
        public double ResidualsHz
        {
            get
            {
                if (SetsOfAngles == null)
                {
                    return TPSSettings.ResidualsHorizontalAngle;
                }

                return SetsOfAngles.ToleranceHorizontalAngleResidual;
            }
            set
            {
                // Exact double comparison: writing the value already stored returns here, so
                // OnUpdateTolerances and the notification run only on a real change.
                if (SetsOfAngles.ToleranceHorizontalAngleResidual == value) return;
                SetsOfAngles.ToleranceHorizontalAngleResidual = value;
                OnUpdateTolerances();
                NotifyOfPropertyChange(() => ResidualsHz);
            }
        }

        public double ResidualsSlopeDist
        {
            get
            {
                if (SetsOfAngles == null)
                {
                    return TPSSettings.ResidualsSlopeDistance;
                }

                return SetsOfAngles.ToleranceSlopeDistanceResidual;
            }
            set
            {
                if (SetsOfAngles.ToleranceSlopeDistanceResidual == value) return;
                SetsOfAngles.ToleranceSlopeDistanceResidual = value;
                OnUpdateTolerances();
                NotifyOfPropertyChange(() => ResidualsSlopeDist);
            }
        }

        public double ResidualsV
        {
            get
            {
                if (SetsOfAngles == null)
                {
                    return TPSSettings.ResidualsVerticalAngle;
                }

                return SetsOfAngles.ToleranceVerticalAngleResidual;
            }
            set
            {
                if (SetsOfAngles.ToleranceVerticalAngleResidual == value) return;
                SetsOfAngles.ToleranceVerticalAngleResidual = value;
                OnUpdateTolerances();
                NotifyOfPropertyChange(() => ResidualsV);
            }
        }

        public GridViewSoaTargetItemViewModel SelectedTarget
        {
            get => selectedTarget;
            set
            {
                // A null selection, such as a grid clearing its selection, is ignored, so the last
                // chosen target stays selected and no target update runs.
                if (value == null) return;

                selectedTarget = value;
                // The target info is refreshed before the notification, so listeners of
                // SelectedTarget see the updated state.
                OnUpdateTargetInfo(selectedTarget, false, false);
                NotifyOfPropertyChange(() => SelectedTarget);
            }
        }

        public bool SetsDetail
        {
            get => setsDetail;
            set
            {
                setsDetail = value;
                NotifyOfPropertyChange(() => SetsDetail);
            }
        }

        public BindableCollection<GridViewSoaTargetItemViewModel> Targets => targets;

        public double ToleranceFaceDifferenceHz
        {
            get
            {
                if (SetsOfAngles == null)
                {
                    return TPSSettings.SetsOfAnglesFaceDifferenceHorizontalAngle;
                }

                return SetsOfAngles.ToleranceHorizontalAngleFaceDifference;
            }
            set
            {
                if (SetsOfAngles.ToleranceHorizontalAngleFaceDifference == value) return;
                SetsOfAngles.ToleranceHorizontalAngleFaceDifference = value;
                OnUpdateTolerances();
                NotifyOfPropertyChange(() => ToleranceFaceDifferenceHz);
            }
        }

        public double ToleranceFaceDifferenceSlDist
        {
            get
            {
                if (SetsOfAngles == null)
                {
                    return TPSSettings.SetsOfAnglesFaceDifferenceSlopeDistance;
                }

                return SetsOfAngles.ToleranceSlopeDistanceFaceDifference;
            }
            set
            {
                if (SetsOfAngles.ToleranceSlopeDistanceFaceDifference == value) return;
                SetsOfAngles.ToleranceSlopeDistanceFaceDifference = value;
                OnUpdateTolerances();
                NotifyOfPropertyChange(() => ToleranceFaceDifferenceSlDist);
            }
        }

        public double ToleranceFaceDifferenceV
        {
            get
            {
                if (SetsOfAngles == null)
                {
                    return TPSSettings.SetsOfAnglesResidualsVerticalAngle;
                }
                else
                {
                    return SetsOfAngles.ToleranceVerticalAngleFaceDifference;
                }
            }
            set
            {
                if (SetsOfAngles.ToleranceVerticalAngleFaceDifference == value) return;
                SetsOfAngles.ToleranceVerticalAngleFaceDifference = value;
                OnUpdateTolerances();
                NotifyOfPropertyChange(() => ToleranceFaceDifferenceV);
            }
        }

        public int TotalSets
        {
            get => totalSets;
            set
            {
                totalSets = value;
                NotifyOfPropertyChange(() => TotalSets);
            }
        }

        public bool UseFaceTwo
        {
            get => useFaceTwo;
            set
            {
                // There is no equality guard here, so setting the same value still reapplies the
                // face-difference switches and notifies.
                useFaceTwo = value;

                // The face-difference switches follow this value only while tolerances are on;
                // when they are off, the stored switches are left untouched.
                if (UseTolerances)
                {
                    UseToleranceFaceDifferenceHz = value;
                    UseToleranceFaceDifferenceV = value;
                    UseToleranceDifferenceSlDist = value;
                }

                NotifyOfPropertyChange(() => UseFaceTwo);
            }
        }

        public bool UseResidualsHz
        {
            // The stored switch is combined with UseTolerances, e.g. a stored true with tolerances
            // off reads as false; a missing parameter also reads as false.
            get => (TPSSetsOfAnglesParameter?.UseHorizontalAngleResidual ?? false) && UseTolerances;
            set
            {
                // Without a parameter the value is dropped and no notification is raised, so the
                // binding keeps showing false.
                if (TPSSetsOfAnglesParameter != null)
                {
                    TPSSetsOfAnglesParameter.UseHorizontalAngleResidual = value;
                    NotifyOfPropertyChange(() => UseResidualsHz);
                }
            }
        }

        public bool UseResidualsSlopeDist
        {
            get => (TPSSetsOfAnglesParameter?.UseSlopeDistanceResidual ?? false) && UseTolerances;
            set
            {
                if (TPSSetsOfAnglesParameter != null)
                {
                    TPSSetsOfAnglesParameter.UseSlopeDistanceResidual = value;
                    NotifyOfPropertyChange(() => UseResidualsSlopeDist);
                }
            }
        }

        public bool UseResidualsV
        {
            get => (TPSSetsOfAnglesParameter?.UseVerticalAngleResidual ?? false) && UseTolerances;
            set
            {
                if (TPSSetsOfAnglesParameter != null)
                {
                    TPSSetsOfAnglesParameter.UseVerticalAngleResidual = value;
                    NotifyOfPropertyChange(() => UseResidualsV);
                }
            }
        }

        public bool UseToleranceDifferenceSlDist
        {
            get => (TPSSetsOfAnglesParameter?.UseSlopeDistanceFaceDifference ?? false) && UseTolerances;
            set
            {
                if (TPSSetsOfAnglesParameter != null)
                {
                    TPSSetsOfAnglesParameter.UseSlopeDistanceFaceDifference = value;
                    NotifyOfPropertyChange(() => UseToleranceDifferenceSlDist);
                }
            }
        }

        public bool UseToleranceFaceDifferenceHz
        {
            get => (TPSSetsOfAnglesParameter?.UseHorizontalAngleFaceDifference ?? false) && UseTolerances;
            set
            {
                if (TPSSetsOfAnglesParameter != null)
                {
                    TPSSetsOfAnglesParameter.UseHorizontalAngleFaceDifference = value;
                    NotifyOfPropertyChange(() => UseToleranceFaceDifferenceHz);
                }
            }
        }

        public bool UseToleranceFaceDifferenceV
        {
            get => (TPSSetsOfAnglesParameter?.UseVerticalAngleFaceDifference ?? false) && UseTolerances;
            set
            {
                if (TPSSetsOfAnglesParameter != null)
                {
                    TPSSetsOfAnglesParameter.UseVerticalAngleFaceDifference = value;
                    NotifyOfPropertyChange(() => UseToleranceFaceDifferenceV);
                }
            }
        }

        /// <summary>
        /// Master switch kept on the wizard context; turning it on or off pushes the same value
        /// into the residual switches, and into the face-difference switches when face two is in
        /// use.
        /// </summary>
        public bool UseTolerances
        {
            get => setsOfAnglesWizardContext.UseTolerance;
            set
            {
                if (setsOfAnglesWizardContext.UseTolerance == value) return;

                // The context is updated first, so the Use* getters, which AND their stored switch
                // with UseTolerances, already return the new result when their setters notify
                // below.
                setsOfAnglesWizardContext.UseTolerance = value;

                // Reads the field, not UseFaceTwo; the face-difference switches are only touched
                // when face two is in use, e.g. with face two off, switching tolerances on leaves
                // them as stored.
                if (useFaceTwo)
                {
                    UseToleranceFaceDifferenceHz = value;
                    UseToleranceFaceDifferenceV = value;
                    UseToleranceDifferenceSlDist = value;
                }

                // The residual switches always follow the master switch, with or without face two.
                UseResidualsHz = value;
                UseResidualsV = value;
                UseResidualsSlopeDist = value;

                // Both updates run after every switch has been written, so they see the final
                // combination rather than a partial one.
                OnUpdateUseTolerances();
                OnUpdateTolerances();
                NotifyOfPropertyChange(() => UseTolerances);
            }
        }

        /// <summary>
        /// Each link in this chain is null-conditional, so a missing SetsOfAngles or application
        /// makes TPSSetsOfAnglesParameter null rather than throwing.
        /// </summary>
        private SetsOfAngles SetsOfAngles => setsOfAnglesWizardContext.SetsOfAngles;

        private ITPSSetsOfAnglesApplication TPSSetsOfAnglesApplication => SetsOfAngles?.Application;

        private ITPSSetsOfAnglesParameter TPSSetsOfAnglesParameter => TPSSetsOfAnglesApplication?.Parameter;

        /// <summary>
        /// Supplies the fallback tolerance values used by the getters while no SetsOfAngles exists.
        /// </summary>
        private TPSSettings TPSSettings => setsOfAnglesWizardContext.TPSSettings.Current;
    }
}
