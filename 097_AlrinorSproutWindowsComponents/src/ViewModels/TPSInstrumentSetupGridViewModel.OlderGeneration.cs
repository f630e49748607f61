/*
 * Presents one TPS instrument setup to a grid as a row view model. Most properties pass straight
 * through to Entity for display. UpdateSetup merges an edited setup back into the entity one field
 * at a time. The Execute methods open modal edit windows that bind to this same view model. After
 * a successful edit, each one invalidates the row and reports the edit. Replacing the domain
 * object runs the base handling first and then refreshes the setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using Caliburn.Micro;
using Alrinor.Sprout;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public partial class TPSInstrumentSetupGridViewModel : DomainItemViewModel, IWizardItem
    {
        #region Properties

        #region CanOpenWizard Property

        private bool _canOpenWizard = true;

        /// <summary>
        /// The setter stores a new value only when it differs from the current one.
        /// </summary>
        public bool CanOpenWizard
        {
            get { return _canOpenWizard; }
            set
            {
                if (value != _canOpenWizard)
                {
                    _canOpenWizard = value;
                }
            }
        }

        #endregion

        #region DataSourceName Property

        /// <summary>
        /// This getter and the ones below read Entity on every call, with no caching. Enum values
        /// are shown as their ToString text.
        /// </summary>
        public string DataSourceName
        {
            get { return Entity.DataSourceName; }
        }

        #endregion

        #region DateTime Property

        public DateTime DateTime { get { return Entity.DateTime; } }

        #endregion

        #region FirstOrdinate Property

        public double FirstOrdinate { get { return Entity.FirstOrdinate; } }

        #endregion

        #region InstrumentHeight Property

        public double InstrumentHeight { get { return Entity.InstrumentHeight; } }

        #endregion

        #region InstrumentSerialNumber Property

        public string InstrumentSerialNumber { get { return Entity.InstrumentSerialNumber; } }

        #endregion

        #region InstrumentType Property

        public string InstrumentType { get { return Entity.InstrumentType; } }

        #endregion

        #region Method Property

        public string Method { get { return Entity.Method.ToString(); } }

        #endregion

        #region SecondOrdinate Property

        public double SecondOrdinate { get { return Entity.SecondOrdinate; } }

        #endregion

        #region Source Property

        public string Source { get { return Entity.Source; } }

        #endregion

        #region Station Property

        public string Station { get { return Entity.Station; } }

        #endregion

        #region StationSortingName Property

        public string StationSortingName { get { return Entity.StationSortingName; } }

        #endregion

        #region ThirdOrdinate Property

        public double ThirdOrdinate { get { return Entity.ThirdOrdinate; } }

        #endregion

        #region CanExecuteMultiEdit Property

        /// <summary>
        /// Only the first target point measurement's TPSTargetParameters are checked, and it stands
        /// for the whole set. The result is true as soon as any one of the five parameter groups is
        /// valid; the || chain stops at that first valid group. With no measurements the result is
        /// false.
        /// </summary>
        protected internal bool CanExecuteMultiEdit
        {
            get
            {
                if (TargetPointMeasurements.Any())
                {
                    TPSOffsetParameters tps = this.TargetPointMeasurements.First().TPSTargetParameters;
                    return this.AreOffsetParametersValid(tps) ||
                           this.AreReflectorParametersValid(tps) ||
                           this.AreEdmParametersValid(tps) ||
                           this.AreEdmAtmosphericParametersValid(tps) ||
                           this.AreTargetHeightParametersValid(tps);
                }
                return false;
            }
        }

        #endregion

        #endregion
        #region Public methods
        public void OpenWizard()
        {
        }

        /// <summary>
        /// Casts Entity to TPSInstrumentSetup, so this throws InvalidCastException when the row
        /// wraps some other entity type. Each field is written only when it differs, which leaves
        /// unchanged values and their source markers alone.
        /// </summary>
        public void UpdateSetup(TPSInstrumentSetup modifiedSetup)
        {
            var tpsSetup = (TPSInstrumentSetup)Entity;
            if (modifiedSetup.InstrumentHeight != tpsSetup.InstrumentHeight)
            {
                // For example, a height of 1.500 edited to 1.620 stores 1.620 and marks the height
                // source as Modified. An equal height leaves the existing source as it is.
                tpsSetup.InstrumentHeight = modifiedSetup.InstrumentHeight;
                tpsSetup.InstrumentHeightSource = InstrumentHeightSource.Modified;
            }
            if (modifiedSetup.InstrumentSerialNumber != tpsSetup.InstrumentSerialNumber)
            {
                tpsSetup.InstrumentSerialNumber = modifiedSetup.InstrumentSerialNumber;
            }
            // A null azimuth in the edited setup is skipped, so this method never clears the
            // azimuth. For example, edited 45.0 against a current null is unequal under lifted
            // comparison, so 45.0 is stored and the source is set to Compute.
            if (modifiedSetup.OrientationAzimuth != tpsSetup.OrientationAzimuth &&
                modifiedSetup.OrientationAzimuth.HasValue)
            {
                tpsSetup.OrientationAzimuth = modifiedSetup.OrientationAzimuth.Value;
                tpsSetup.OrientationAzimuthSource = OrientationAzimuthSource.Compute;
            }
            if (modifiedSetup.FirstOrdinate != tpsSetup.FirstOrdinate)
            {
                tpsSetup.FirstOrdinate = modifiedSetup.FirstOrdinate;
            }
            if (modifiedSetup.SecondOrdinate != tpsSetup.SecondOrdinate)
            {
                tpsSetup.SecondOrdinate = modifiedSetup.SecondOrdinate;
            }
            if (modifiedSetup.ThirdOrdinate != tpsSetup.ThirdOrdinate)
            {
                tpsSetup.ThirdOrdinate = modifiedSetup.ThirdOrdinate;
            }
            if (modifiedSetup.Station != tpsSetup.Station)
            {
                tpsSetup.Station = modifiedSetup.Station;
            }
            if (modifiedSetup.PointRole != tpsSetup.PointRole)
            {
                tpsSetup.PointRole = modifiedSetup.PointRole;
            }
        }
        #endregion
        #region Commands

        /// <summary>
        /// Writes the single TargetPointCode value into the code of every target point
        /// measurement's target point. The obj argument is unused.
        /// </summary>
        internal void ExeceuteEditTargetPointCode(object obj)
        {
            foreach (var targetPointMeasurement in this.TargetPointMeasurements)
            {
                targetPointMeasurement.TargetPoint.Code.Code = this.TargetPointCode;
            }
        }

        internal void ExecuteEditAtmosphericalPPM(object obj)
        {
            // The window gets this view model as its DataContext, so it edits this view model's
            // properties directly, using NumericPrecision for formatting.
            var editWindow = new EditAtmosphericalPPMWindow
            {
                NumericPrecision = this.NumericPrecision,
                DataContext = this
            };
            // The handler is attached before ShowDialog, so a successful close triggers Invalidate
            // and then OnNativeEntryEdited. A cancelled dialog runs neither.
            editWindow.DialogSuccessful += (o, e) =>
                                  {
                                      this.Invalidate();
                                      this.OnNativeEntryEdited();
                                  };
            editWindow.ShowDialog();
        }

        internal void ExecuteEditGeometricalPPM(object obj)
        {
            // Uses the same dialog pattern as the atmospheric PPM edit, with the geometric PPM
            // window.
            var editWindow = new EditGeometricalPPMWindow
            {
                NumericPrecision = this.NumericPrecision,
                DataContext = this
            };
            editWindow.DialogSuccessful += (o, e) =>
                                  {
                                      this.Invalidate();
                                      this.OnNativeEntryEdited();
                                  };
            editWindow.ShowDialog();
        }

        internal void ExecuteEditOffsets(object obj)
        {
            // Uses the same dialog pattern, with the offset window. On success the row is
            // invalidated and the edit is reported.
            var editWindow = new EditOffsetWindow
            {
                NumericPrecision = this.NumericPrecision,
                DataContext = this
            };
            editWindow.DialogSuccessful += (o, e) =>
                                  {
                                      this.Invalidate();
                                      this.OnNativeEntryEdited();
                                  };
            editWindow.ShowDialog();
        }

        internal void ExecuteEditReflectorType(object obj)
        {
            // Uses the same dialog pattern, with the reflector type window bound to this view
            // model.
            var editWindow = new EditReflectorTypeWindow
            {
                NumericPrecision = this.NumericPrecision,
                DataContext = this
            };
            editWindow.DialogSuccessful += (o, e) =>
                                  {
                                      this.Invalidate();
                                      this.OnNativeEntryEdited();
                                  };
            editWindow.ShowDialog();
        }

        internal void ExecuteEditTargetHeight(object obj)
        {
            // Uses the same dialog pattern, with the target height window bound to this view
            // model.
            var editWindow = new EditTargetHeightWindow
            {
                NumericPrecision = this.NumericPrecision,
                DataContext = this
            };
            editWindow.DialogSuccessful += (o, e) =>
                                  {
                                      this.Invalidate();
                                      this.OnNativeEntryEdited();
                                  };
            editWindow.ShowDialog();
        }
        #endregion

        protected override void OnReplaceDomainObject(ISproutDomainObject oldObject, ISproutDomainObject newObject)
        {
            // The base handling runs first and RefreshSetup runs after it. This is the reverse of
            // the GNSS view model, which applies its setup before calling base.
            base.OnReplaceDomainObject(oldObject, newObject);

            this.RefreshSetup();
        }

        private IEnumerable<TPSMeasurement> GetMeasurements()
        {
            return null;
        }

        private void RefreshSetup()
        {
        }
    }
}
