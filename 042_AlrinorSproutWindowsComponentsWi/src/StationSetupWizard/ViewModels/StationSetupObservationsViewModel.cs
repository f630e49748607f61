/*
 * Drives the wizard page where the user picks which total-station measurements feed the station
 * setup computation. On activation it fills a candidate list with the parent wizard's measurements
 * that pass the check for the current setup method. The user then moves candidates into an "in
 * use" list, within the method's minimum and maximum counts. A candidate's IsEnabled flag is false
 * while that same grid item sits in the in-use list, so both lists share item instances. On
 * deactivation the in-use list is turned into setup observations on the parent wizard, reusing any
 * observation whose measurement entity already exists. Changing the setup method or the station
 * clears the in-use list and the parent's observations, which makes the next activation reload.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    /// Validity (IsValidToCompute) is recomputed after every add or remove, and PageFinished simply
    /// reports it, so the wizard can only move on once the in-use count reaches
    /// MinNumberMeasurements.
    /// </summary>
    internal class StationSetupObservationsViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Owning wizard, which supplies the setup method, instrument setup, all measurements and
        /// initial setup measurements, and receives the resulting observations. It is set once in
        /// the constructor, which rejects null, so it is never null afterwards.
        /// </summary>
        private readonly StationSetupWizardViewModel parent;

        /// <summary>
        /// Group captions start as the bare resource names and get a detail in parentheses once
        /// OnActivate runs.
        /// </summary>
        private string headerForMethod;
        private string headerFromPoint;
        /// <summary>
        /// Only changed through its property, which ignores writes for methods where
        /// CanAddRemoveMeasurements is false.
        /// </summary>
        private bool isAnyMeasurementInUse;
        private bool isAnyMeasurementInUseSelected;
        private bool isAnyMeasurementSelected;
        private bool isValidToCompute;
        /// <summary>
        /// Most recently appended in-use item; AddMeasurement evicts it when the list is full, so
        /// with a maximum of one, each new pick replaces the previous one.
        /// </summary>
        private TPSMeasurementGridViewModel lastAddedMeasurement;
        /// <summary>
        /// Candidates shown to the user; an item here with IsEnabled false is the same instance
        /// currently held in measurementsInUse.
        /// </summary>
        private BindableCollection<TPSMeasurementGridViewModel> measurements;
        private BindableCollection<TPSMeasurementGridViewModel> measurementsInUse;
        private TPSMeasurementGridViewModel selectedMeasurement;
        private TPSMeasurementGridViewModel selectedMeasurementInUse;
        /// <summary>
        /// Typed as object so they can take multi-selection bindings; the add and remove loops cast
        /// each entry back to TPSMeasurementGridViewModel.
        /// </summary>
        private BindableCollection<Object> selectedMeasurements;
        private BindableCollection<Object> selectedMeasurementsInUse;
        
        internal StationSetupObservationsViewModel(StationSetupWizardViewModel stationSetupWizardViewModel)
        {
            if (stationSetupWizardViewModel == null)
            {
                throw new ArgumentNullException("stationSetupWizardViewModel");
            }
            // Captions begin plain; HeaderForMethod and HeaderFromPoint decorate them during
            // activation.
            DisplayName = Resources.StationSetup_SetupObservations_PageName;
            headerForMethod = Resources.StationSetup_SetupObservations_UseForGroupName;
            headerFromPoint = Resources.StationSetup_SetupObservations_FromGroupName;
            measurements = new BindableCollection<TPSMeasurementGridViewModel>();
            measurementsInUse = new BindableCollection<TPSMeasurementGridViewModel>();
            selectedMeasurements = new BindableCollection<object>();
            selectedMeasurementsInUse = new BindableCollection<object>();
            parent = stationSetupWizardViewModel;
        }

        /// <summary>
        /// Caption for the method group, rebuilt from the resource name and the supplied text, e.g.
        /// a value of "Resection" yields the resource name followed by " (Resection)".
        /// </summary>
        public string HeaderForMethod
        {
            get { return headerForMethod; }

            private set
            {
                if (!string.Equals(headerForMethod, value))
                {
                    headerForMethod = string.Format(CultureInfo.InvariantCulture,
                                                    "{0} ({1})",
                                                    Resources.StationSetup_SetupObservations_UseForGroupName,
                                                    value);

                    NotifyOfPropertyChange("HeaderForMethod");
                }
            }
        }

        /// <summary>
        /// Caption for the station group, built the same way from the station's point ID or the
        /// Unknown resource.
        /// </summary>
        public string HeaderFromPoint
        {
            get { return headerFromPoint; }

            private set
            {
                if (!string.Equals(headerFromPoint, value))
                {
                    headerFromPoint = string.Format(CultureInfo.InvariantCulture,
                                                    "{0} ({1})",
                                                    Resources.StationSetup_SetupObservations_FromGroupName, 
                                                    value);

                    NotifyOfPropertyChange("HeaderFromPoint");
                }
            }
        }

        /// <summary>
        /// Writes are dropped for HeightTransfer, FreeStation and OrientToObject, so for those
        /// methods the flag keeps whatever value it already had.
        /// </summary>
        public bool IsAnyMeasurementInUse
        {
            get { return isAnyMeasurementInUse; }

            set
            {
                if (CanAddRemoveMeasurements())
                {
                    isAnyMeasurementInUse = value;
                    NotifyOfPropertyChange("IsAnyMeasurementInUse");
                }
            }
        }

        public bool IsAnyMeasurementInUseSelected
        {
            get { return isAnyMeasurementInUseSelected; }

            set
            {
                isAnyMeasurementInUseSelected = value;
                NotifyOfPropertyChange("IsAnyMeasurementInUseSelected");
            }
        }

        public bool IsAnyMeasurementSelected
        {
            get { return isAnyMeasurementSelected; }

            set
            {
                isAnyMeasurementSelected = value;
                NotifyOfPropertyChange("IsAnyMeasurementSelected");
            }
        }

        /// <summary>
        /// PageFinished reads this value, so its change is raised as well to make the wizard
        /// re-evaluate navigation.
        /// </summary>
        public bool IsValidToCompute
        {
            get { return isValidToCompute; }

            set
            {
                isValidToCompute = value;
                NotifyOfPropertyChange("IsValidToCompute");
                NotifyOfPropertyChange("PageFinished");
            }
        }

        /// <summary>
        /// Upper bound enforced by AddMeasurement, chosen from the parent's setup method: one for
        /// SetOrientation and KnownBacksight, two for FreeStation, ten for the resection,
        /// multiple-backsight and height-transfer methods, zero otherwise.
        /// </summary>
        public int MaxNumberMeasurements
        {
            get
            {
                if (parent == null)
                {
                    return 0;
                }

                switch (parent.TPSSetupMethod)
                {
                    case TPSSetupMethod.Unknown:
                        return 0;

                    case TPSSetupMethod.SetOrientation:
                        return 1;

                    case TPSSetupMethod.KnownBacksight:
                        return 1;

                    case TPSSetupMethod.Resection:
                    case TPSSetupMethod.ResectionHelmert:
                    case TPSSetupMethod.MultipleBacksights:
                    case TPSSetupMethod.HeightTransfer:
                        return 10;

                    case TPSSetupMethod.FreeStation:
                        return 2;

                    default:
                        return 0;
                }
            }
        }

        public BindableCollection<TPSMeasurementGridViewModel> Measurements
        {
            get { return measurements; }

            set
            {
                measurements = value;
                NotifyOfPropertyChange("Measurements");
            }
        }

        public BindableCollection<TPSMeasurementGridViewModel> MeasurementsInUse
        {
            get { return measurementsInUse; }

            set
            {
                measurementsInUse = value;
                // Replacing the collection also recomputes the in-use flag; a null or empty
                // collection gives false, subject to the same method gate as the setter.
                IsAnyMeasurementInUse = measurementsInUse != null && measurementsInUse.Count > 0;
                NotifyOfPropertyChange("MeasurementsInUse");
            }
        }

        /// <summary>
        /// Threshold compared with the in-use count to set IsValidToCompute; e.g. Resection needs
        /// two, so a single in-use measurement leaves the page unfinished.
        /// </summary>
        public int MinNumberMeasurements
        {
            get
            {
                if (parent == null)
                {
                    return 0;
                }

                switch (parent.TPSSetupMethod)
                {
                    case TPSSetupMethod.Unknown:
                        return 0;

                    case TPSSetupMethod.SetOrientation:
                        return 1;

                    case TPSSetupMethod.KnownBacksight:
                        return 1;

                    case TPSSetupMethod.Resection:
                    case TPSSetupMethod.ResectionHelmert:
                        return 2;

                    case TPSSetupMethod.MultipleBacksights:
                    case TPSSetupMethod.HeightTransfer:
                        return 1;

                    case TPSSetupMethod.FreeStation:
                        return 2;

                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Finished exactly when the in-use count met the method minimum at the last add, remove or
        /// load.
        /// </summary>
        public override bool PageFinished
        {
            get { return IsValidToCompute; }
        }

        /// <summary>
        /// The selection flag only follows the selection when adding and removing are allowed; a
        /// change for the command name is raised so anything bound to it re-queries.
        /// </summary>
        public TPSMeasurementGridViewModel SelectedMeasurement
        {
            get { return selectedMeasurement; }

            set
            {
                selectedMeasurement = value;
                if (CanAddRemoveMeasurements())
                {
                    IsAnyMeasurementSelected = selectedMeasurement != null;
                }
                NotifyOfPropertyChange("RemoveMeasurementsInUseCommand");
            }
        }

        /// <summary>
        /// Mirrors SelectedMeasurement for the in-use grid, updating IsAnyMeasurementInUseSelected
        /// under the same method gate.
        /// </summary>
        public TPSMeasurementGridViewModel SelectedMeasurementInUse
        {
            get { return selectedMeasurementInUse; }

            set
            {
                selectedMeasurementInUse = value;
                if (CanAddRemoveMeasurements())
                {
                    IsAnyMeasurementInUseSelected = selectedMeasurementInUse != null;
                }
                NotifyOfPropertyChange("RemoveMeasurementsInNewSetupCommand");
            }
        }

        public BindableCollection<Object> SelectedMeasurements
        {
            get { return selectedMeasurements; }

            set
            {
                selectedMeasurements = value;
                NotifyOfPropertyChange("SelectedMeasurements");
            }
        }

        public BindableCollection<Object> SelectedMeasurementsInUse
        {
            get { return selectedMeasurementsInUse; }

            set
            {
                selectedMeasurementsInUse = value;
                NotifyOfPropertyChange("SelectedMeasurementsInUse");
            }
        }

        /// <summary>
        /// Extended selection is offered for Resection, ResectionHelmert, MultipleBacksights and
        /// FreeStation, where several measurements can be added or removed at once through the
        /// Selected* collections; all other methods allow one row at a time.
        /// </summary>
        public SelectionMode SelectionMode
        {
            get
            {
                if (parent == null)
                {
                    return SelectionMode.Single;
                }

                switch (parent.TPSSetupMethod)
                {
                    case TPSSetupMethod.Resection:
                    case TPSSetupMethod.ResectionHelmert:
                    case TPSSetupMethod.MultipleBacksights:
                    case TPSSetupMethod.FreeStation:
                        return SelectionMode.Extended;

                    default:
                        return SelectionMode.Single;
                }
            }
        }

        /// <summary>
        /// The two branches cannot both run, since the selected count is either exactly one or more
        /// than one. Afterwards the first enabled candidate is selected and validity is recomputed;
        /// e.g. under Resection, adding two selected rows gives a count of 2 &gt;= 2, so
        /// IsValidToCompute becomes true.
        /// </summary>
        public void OnAddMeasurement(object o)
        {
            if (selectedMeasurement != null && selectedMeasurements.Count == 1)
            {
                AddMeasurement(selectedMeasurement);
            }

            if (selectedMeasurements != null && selectedMeasurements.Count > 1)
            {
                foreach (TPSMeasurementGridViewModel tpsMeasurementViewModel in selectedMeasurements)
                {
                    AddMeasurement(tpsMeasurementViewModel);
                }
            }

            SelectedMeasurement = GetNextMeasurement();
            IsValidToCompute = measurementsInUse.Count >= MinNumberMeasurements;
        }        

        /// <summary>
        /// Removes the row or rows selected in the in-use grid.
        /// </summary>
        public void OnRemoveMeasurement(object o)
        {
            RemoveMeasurement();
        }

        /// <summary>
        /// Removes every in-use measurement, re-enabling each in the candidate list.
        /// </summary>
        public void OnRemoveMeasurements(object o)
        {
            RemoveMeasurements();
        }

        /// <summary>
        /// The limits and selection mode depend on the method, so their bindings are refreshed
        /// before both lists are emptied. An empty candidate list makes the next OnActivate reload
        /// it under the new method. The parent's observations become an empty list and its
        /// information area is cleared.
        /// </summary>
        public void OnSetupMethodChanged()
        {
            NotifyOfPropertyChange("MinNumberMeasurements");
            NotifyOfPropertyChange("MaxNumberMeasurements");
            NotifyOfPropertyChange("SelectionMode");

            Measurements = new BindableCollection<TPSMeasurementGridViewModel>();
            MeasurementsInUse = new BindableCollection<TPSMeasurementGridViewModel>();

            parent.TPSSetupObservations = new List<ITPSSetupObservation>();
            ((WizardInformationAreaViewModel)parent.InformationArea).Clear();
        }

        /// <summary>
        /// Setting the parent's observations to null is one of the conditions that makes OnActivate
        /// rebuild the candidate list for the new station.
        /// </summary>
        public void OnStationChanged()
        {
            MeasurementsInUse = new BindableCollection<TPSMeasurementGridViewModel>();
            parent.TPSSetupObservations = null;
        }

        /// <summary>
        /// Without an instrument setup there is nothing to list, so the wizard is sent back a page
        /// and nothing else runs.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            if (parent.TPSInstrumentSetup == null)
            {
                parent.GoBack();
                return;
            }

            // Reads the station's technical point for the caption; when it is null the Unknown
            // resource is shown instead of a point ID.
            var information = (ITechnicalPoint)((SetupEntityViewModel)parent.TPSInstrumentSetup).TechnicalPoint;
            HeaderFromPoint = information != null ? information.PointId() : Resources.Unknown;
            HeaderForMethod = EnumTranslationProvider.GetTranslation(parent.TPSSetupMethod);

            // Candidates are rebuilt only when observations were reset or no candidates exist;
            // otherwise, returning to this page keeps the earlier lists and their enabled states.
            if (parent.TPSSetupObservations == null || Measurements == null || Measurements.Count == 0)
            {
                Measurements = GetMeasurements(parent.TPSInstrumentSetup);
            }

            ((WizardInformationAreaViewModel)parent.InformationArea).SetInformation(GetDetails());

            // Preselects the first candidate not yet in use, or null when every candidate is used.
            SelectedMeasurement = GetNextMeasurement();
        }

        /// <summary>
        /// Writes the user's choice back to the parent. It creates a setup application carrying the
        /// current method if none exists, re-stamps the method, then rebuilds the parent's
        /// observation list in the in-use order.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            if (parent == null || parent.TPSInstrumentSetup == null)
            {
                return;
            }

            var tpsInstrumentSetup = (TPSInstrumentSetupViewModel)parent.TPSInstrumentSetup;

            if (tpsInstrumentSetup.SetupApplication == null)
            {
                var tpsSetupApplication = new TPSSetupApplication { SetupMethod = parent.TPSSetupMethod };
                tpsInstrumentSetup.SetupApplication = SproutDomainViewModel.TryBox<TPSSetupApplicationViewModel>(tpsSetupApplication);
            }

            ((ITPSSetupApplication)tpsInstrumentSetup.SetupApplication).SetupMethod = parent.TPSSetupMethod;

            parent.TPSSetupObservations = new List<ITPSSetupObservation>();

            foreach (var measurementInUse in measurementsInUse)
            {
                // The highest point for the target, obtained from the parent, becomes the
                // observation's TargetSource and decides the target usage below.
                ITechnicalPoint targetPoint = measurementInUse.Measurement.TargetTechnicalPoint();
                ITechnicalPoint highestPoint = parent.GetHighestPoint(targetPoint);
                // Looks among the application's existing observations that have a measurement for
                // one whose measurement has the same entity ID as this grid item's entity.
                var existingObservation = (from obs in ((ITPSSetupApplication)tpsInstrumentSetup.SetupApplication).SetupObservations where obs.Measurement != null select obs).ToList().Find(d => EntityIdComparer.Instance.Equals(d.Measurement as IEntity, measurementInUse.Entity as IEntity));

                // An existing observation is kept as is, and gets a boxed TargetSource only when
                // it had none and a highest point exists.
                if (existingObservation != null)
                {
                    if (existingObservation.TargetSource == null && highestPoint != null)
                    {
                        existingObservation.TargetSource = (ITechnicalPoint)SproutDomainViewModel.TryBox<TechnicalPointViewModel>(highestPoint);
                    }

                    parent.TPSSetupObservations.Add(existingObservation);
                    continue;
                }

                // Target usage stays None unless a distinct highest point with a position exists
                // and the method is neither SetOrientation nor KnownBacksight.
                FreeStationTargetUsage freeStationTargetUsage = FreeStationTargetUsage.None;

                if (highestPoint != null &&
                    highestPoint.Position != null &&
                    !highestPoint.IsIdentical(targetPoint) &&
                    parent.TPSSetupMethod != TPSSetupMethod.SetOrientation &&
                    parent.TPSSetupMethod != TPSSetupMethod.KnownBacksight)
                {
                    // XY and Z give PositionAndHeight, XY alone gives Position, Z alone gives
                    // Height, and a position with neither stays None.
                    if (highestPoint.Position.HasXY())
                    {
                        freeStationTargetUsage = highestPoint.Position.HasZ()
                                                     ? FreeStationTargetUsage.PositionAndHeight
                                                     : FreeStationTargetUsage.Position;
                    }
                    else if (highestPoint.Position.HasZ())
                    {
                        freeStationTargetUsage = FreeStationTargetUsage.Height;
                    }
                }

                // The observation is built from Clone<ITPSMeasurement>() of the grid's measurement
                // rather than from that instance itself.
                var tpsSetupObservation = new TPSSetupObservation(measurementInUse.Measurement.Clone<ITPSMeasurement>());
                tpsSetupObservation.FreeStationTargetUsage = freeStationTargetUsage;

                if (highestPoint != null)
                {
                    tpsSetupObservation.TargetSource = highestPoint;
                }

                // New observations are boxed into their view model type before joining the
                // parent's list.
                ITPSSetupObservation setupObservation = SproutDomainViewModel.TryBox<TPSSetupObservationViewModel>(tpsSetupObservation);
                parent.TPSSetupObservations.Add(setupObservation);
            }
        }

        /// <summary>
        /// Identifies measurements that appear as the Reduced result of a foresight;
        /// IsValidMeasurement excludes these from the candidates. It returns true only when the
        /// target point's role is ReducedObservation and some foresight of the source setup holds
        /// an identical Reduced measurement.
        /// </summary>
        private static bool IsForesightReducedMeasurement(object tpsInstrumentMeasurement)
        {
            var measurement = (ITPSMeasurement)tpsInstrumentMeasurement;
            ITechnicalPoint foresightPoint = measurement.TargetTechnicalPoint();

            if (foresightPoint == null || foresightPoint.PointRole != PointRole.ReducedObservation)
            {
                return false;
            }

            // This check is reached only for reduced-observation targets; a measurement whose
            // source is not an instrument setup then throws ArgumentException.
            var tpsInstrumentSetup = measurement.Source as ITPSInstrumentSetup;
            if (tpsInstrumentSetup == null)
            {
                throw new ArgumentException("tpsInstrumentMeasurement should be a TPSSetup", "tpsInstrumentMeasurement");
            }

            List<ITPSMeasureForesightApplication> tpsMeasureForesightApplications = tpsInstrumentSetup.MeasureForesightApplications;
            if (tpsMeasureForesightApplications == null)
            {
                return false;
            }

            return tpsMeasureForesightApplications.SelectMany(tpsMeasureForesightApplication => tpsMeasureForesightApplication.Foresights).Any(foresight => foresight.Reduced != null && foresight.Reduced.IsIdentical(measurement));
        }

        /// <summary>
        /// Rows that are disabled, already in the list or invalid for the current method are
        /// ignored. At most one in-use measurement is kept per target point ID, and the list is
        /// capped at MaxNumberMeasurements. Example: KnownBacksight (max 1) holds A to point P1,
        /// and the user adds B to P2. There is no point clash, but 1 &gt;= 1, so A is evicted and
        /// re-enabled before B is appended and disabled.
        /// </summary>
        private void AddMeasurement(TPSMeasurementGridViewModel tpsMeasurementViewModel)
        {
            if (!tpsMeasurementViewModel.IsEnabled)
            {
                return;
            }

            if (measurementsInUse.FirstOrDefault(item => item.Measurement.IsIdentical(tpsMeasurementViewModel.Measurement)) != null)
            {
                return;
            }

            if (!IsValidMeasurement(tpsMeasurementViewModel.Measurement))
            {
                return;
            }

            // Looks for an in-use measurement aimed at the same point ID; if one is found, it is
            // swapped out so each point is observed once.
            TPSMeasurementGridViewModel usedMeasurement = GetUsedMeasurementToPoint(tpsMeasurementViewModel.Measurement.TargetTechnicalPoint().PointId());

            if (usedMeasurement != null)
            {
                usedMeasurement.IsEnabled = true;
                measurementsInUse.Remove(usedMeasurement);
                NotifyOfPropertyChange("MeasurementsInUse");
            }

            // The list is full, so the most recently added item makes room for the new one.
            if (measurementsInUse.Count >= MaxNumberMeasurements)
            {
                lastAddedMeasurement.IsEnabled = true;
                measurementsInUse.Remove(lastAddedMeasurement);
                NotifyOfPropertyChange("MeasurementsInUse");
            }

            lastAddedMeasurement = tpsMeasurementViewModel;
            measurementsInUse.Add(lastAddedMeasurement);
            tpsMeasurementViewModel.IsEnabled = false;

            IsAnyMeasurementInUse = true;
            // Selects the new row in the in-use grid, which also refreshes
            // IsAnyMeasurementInUseSelected where allowed.
            SelectedMeasurementInUse = lastAddedMeasurement;
            NotifyOfPropertyChange("MeasurementsInUse");
        }

        /// <summary>
        /// Returns false for HeightTransfer, FreeStation and OrientToObject. For those methods, the
        /// properties that track whether anything is in use or selected skip their updates.
        /// </summary>
        private bool CanAddRemoveMeasurements()
        {
            if (parent.TPSSetupMethod == TPSSetupMethod.HeightTransfer)
            {
                return false;
            }
            if (parent.TPSSetupMethod == TPSSetupMethod.FreeStation)
            {
                return false;
            }
            if (parent.TPSSetupMethod == TPSSetupMethod.OrientToObject)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Builds the label/value pairs shown in the wizard's information area: method, station ID,
        /// instrument height formatted with the parent's distance unit and precision, and time.
        /// Instrument type and serial number are added only when instrument info exists.
        /// </summary>
        private Dictionary<string, object> GetDetails()
        {
            var details = new Dictionary<string, object>
                              {
                                  { Resources.WizardInformationBase_Setup_SetupMethod, EnumTranslationProvider.GetTranslation(parent.TPSSetupMethod)},
                                  { Resources.WizardInformationBase_Setup_StationId, parent.TPSInstrumentSetup.PointId() }
                              };
            
            details.Add(Resources.WizardInformationBase_Setup_StationHeight, parent.TPSInstrumentSetup.InstrumentHeight.ToDistanceString(parent.UnitSettings.DistanceUnit, parent.UnitSettings.DistanceUnitPrecision));
            details.Add(Resources.WizardInformationBase_Setup_TimeDate, DateTimeFormatter.Default.ToString(((SetupEntityViewModel)parent.TPSInstrumentSetup).DateTime));

            if (parent.TPSInstrumentSetup.InstrumentInfo != null)
            {
                details.Add(Resources.WizardInformationBase_Setup_InstrumentType, parent.TPSInstrumentSetup.InstrumentInfo.Name);
                details.Add(Resources.WizardInformationBase_Setup_InstrumenSerialNumber, parent.TPSInstrumentSetup.InstrumentInfo.SerialNumber);
            }

            return details;
        }

        /// <summary>
        /// Returns null when there is no station or setup application, and OnActivate then retries
        /// on its next run because Measurements is null. Otherwise it wraps every parent
        /// measurement that passes IsValidMeasurement, in the parent's order.
        /// </summary>
        private BindableCollection<TPSMeasurementGridViewModel> GetMeasurements(ITPSInstrumentSetup station)
        {
            if (station == null || station.SetupApplication == null)
            {
                return null;
            }

            // Notifications stay off while the list is filled, so each Add raises no change event;
            // they are switched back on afterwards.
            var measurements = new BindableCollection<TPSMeasurementGridViewModel> { IsNotifying = false };
            foreach (var tpsInstrumentMeasurement in parent.AllMeasurements)
            {
                if (IsValidMeasurement(tpsInstrumentMeasurement))
                {
                    measurements.Add(new TPSMeasurementGridViewModel(parent.ViewModelContext, tpsInstrumentMeasurement));
                }
            }
            measurements.IsNotifying = true;

            // Only when the setup still uses the wizard's initial method are the previously
            // recorded setup measurements restored into the in-use list. They are appended to its
            // current contents and disabled as candidates, and the last one restored becomes
            // lastAddedMeasurement.
            if (parent.TPSInstrumentSetup.SetupApplication.SetupMethod == parent.InitialTPSSetupMethod)
            {
                using (var bindableCollectionAppender = new BindableCollectionAppender<TPSMeasurementGridViewModel>(measurementsInUse))
                {
                    foreach (var setupMeasurement in parent.SetupMeasurements)
                    {
                        // Setup measurements without an identical candidate are skipped.
                        var viewModel = measurements.ToList().Find(item => item.Measurement.IsIdentical(setupMeasurement));
                        if (viewModel != null)
                        {
                            lastAddedMeasurement = viewModel;

                            bindableCollectionAppender.Add(lastAddedMeasurement);
                            viewModel.IsEnabled = false;
                        }
                    }
                }
            }

            // Validity and the in-use flag are recomputed from the in-use count after loading,
            // e.g. two restored measurements under Resection make the page finished at once.
            IsValidToCompute = measurementsInUse.Count >= MinNumberMeasurements;
            IsAnyMeasurementInUse = measurementsInUse.Count > 0;
            NotifyOfPropertyChange("MeasurementsInUse");

            return measurements;
        }

        /// <summary>
        /// Picks the first candidate still available, i.e. not in use; returns null for a null or
        /// empty list, or when all candidates are in use.
        /// </summary>
        private TPSMeasurementGridViewModel GetNextMeasurement()
        {
            if (measurements == null || measurements.Count == 0)
            {
                return null;
            }

            return measurements.FirstOrDefault(item => item.IsEnabled);
        }

        /// <summary>
        /// Ordinal comparison of target point IDs; returns null when no in-use measurement aims at
        /// that point.
        /// </summary>
        private TPSMeasurementGridViewModel GetUsedMeasurementToPoint(string pointId)
        {
            return measurementsInUse.FirstOrDefault(measurementInUse => String.Equals(measurementInUse.Measurement.TargetTechnicalPoint().PointId(), pointId));
        }

        /// <summary>
        /// Reduced foresight measurements are rejected first; the remaining check is delegated to
        /// TPSSetupNumerics for the current method. FreeStation reuses the resection test, and
        /// Unknown or unlisted methods accept nothing.
        /// </summary>
        private bool IsValidMeasurement(ITPSMeasurement tpsInstrumentMeasurement)
        {
            if (IsForesightReducedMeasurement(tpsInstrumentMeasurement))
            {
                return false;
            }

            TPSSetupMethod tpsSetupMethod = parent.TPSSetupMethod;
            switch (tpsSetupMethod)
            {
                case TPSSetupMethod.Unknown:
                    return false;

                case TPSSetupMethod.SetOrientation:
                    return Alrinor.Sprout.Geomatics.Tps.TPSSetupNumerics.IsValidForSetOrientation(tpsInstrumentMeasurement);

                case TPSSetupMethod.KnownBacksight:
                    return Alrinor.Sprout.Geomatics.Tps.TPSSetupNumerics.IsValidForKnownBacksight(tpsInstrumentMeasurement);

                case TPSSetupMethod.Resection:
                    return Alrinor.Sprout.Geomatics.Tps.TPSSetupNumerics.IsValidForResection(tpsInstrumentMeasurement);

                case TPSSetupMethod.ResectionHelmert:
                    return Alrinor.Sprout.Geomatics.Tps.TPSSetupNumerics.IsValidForResectionHelmert(tpsInstrumentMeasurement);

                case TPSSetupMethod.MultipleBacksights:
                    return Alrinor.Sprout.Geomatics.Tps.TPSSetupNumerics.IsValidForMultipleBacksights(tpsInstrumentMeasurement);

                case TPSSetupMethod.HeightTransfer:
                    return Alrinor.Sprout.Geomatics.Tps.TPSSetupNumerics.IsValidForHeightTransfer(tpsInstrumentMeasurement);

                case TPSSetupMethod.FreeStation:
                    return TPSSetupNumerics.IsValidForResection(tpsInstrumentMeasurement);

                case TPSSetupMethod.OrientToObject:
                    return Alrinor.Sprout.Geomatics.Tps.TPSSetupNumerics.IsValidForOrientToObject(tpsInstrumentMeasurement);

                default:
                    return false;
            }
        }

        /// <summary>
        /// With exactly one row selected, that row is re-enabled and removed. With several
        /// selected, they are collected first and removed together by RemoveRange. Removed rows
        /// become available candidates again, then the next candidate is selected and validity is
        /// recomputed; e.g. under Resection, removing two of three leaves 1 &lt; 2, so the page is
        /// no longer finished.
        /// </summary>
        private void RemoveMeasurement()
        {
            if (selectedMeasurementInUse != null && measurementsInUse.Any() && selectedMeasurementsInUse.Count == 1)
            {
                selectedMeasurementInUse.IsEnabled = true;
                measurementsInUse.Remove(selectedMeasurementInUse);
            }

            if (selectedMeasurementsInUse.Count > 1)
            {
                var measurementsToRemove = new List<TPSMeasurementGridViewModel>();
                foreach (TPSMeasurementGridViewModel measurementInUseToRemove in selectedMeasurementsInUse)
                {
                    if (measurementInUseToRemove != null && measurementsInUse.Any())
                    {
                        measurementInUseToRemove.IsEnabled = true;
                        measurementsToRemove.Add(measurementInUseToRemove);
                    }
                }
                measurementsInUse.RemoveRange(measurementsToRemove);
            }

            // Only clearing the list resets the in-use flag, and the property setter still applies
            // the method gate.
            if (measurementsInUse.Count == 0)
            {
                IsAnyMeasurementInUse = false;
            }

            SelectedMeasurement = GetNextMeasurement();
            IsValidToCompute = measurementsInUse.Count >= MinNumberMeasurements;
            NotifyOfPropertyChange("MeasurementsInUse");
        }

        /// <summary>
        /// Items are gathered into a separate list first, because removing from measurementsInUse
        /// while enumerating it would throw InvalidOperationException. Every removed item is
        /// re-enabled, and the count then drops to zero, so with any nonzero minimum the page
        /// becomes unfinished.
        /// </summary>
        private void RemoveMeasurements()
        {
            var itemsToRemove = new List<TPSMeasurementGridViewModel>();
            foreach (var measurementInUse in measurementsInUse)
            {
                if (measurementInUse != null && measurementsInUse.Any())
                {
                    measurementInUse.IsEnabled = true;
                    itemsToRemove.Add(measurementInUse);
                }
            }

            measurementsInUse.RemoveRange(itemsToRemove);

            if (measurementsInUse.Count == 0)
            {
                IsAnyMeasurementInUse = false;
            }

            SelectedMeasurement = GetNextMeasurement();
            IsValidToCompute = measurementsInUse.Count >= MinNumberMeasurements;
            NotifyOfPropertyChange("MeasurementsInUse");
        }
    }
}
