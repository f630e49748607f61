/*
 * Holds thirteen true/false choices of which IFC domain and shared-element groups an import should
 * include, and exposes each as a property that raises a change notification. The constructor
 * starts a background task that reads the last saved choices under the key "ImportOptions.v3.0",
 * applies them through the property setters, and then calls Refresh. CreateOptions copies the
 * current field values into a new IfcImportOptions and writes it back under the same key before
 * returning it, so choices made here become the starting values of the next instance. The fields
 * are the single shared state: setters and LoadOptions write them, and CreateOptions reads them
 * directly.
 */
using System.Threading.Tasks;
using Alrinor.Sprout.Dom.Data;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed class IfcImportOptionsViewModel : DataOptionViewModelBase, IDataImportOptionViewModel
    {
        /// <summary>
        /// Each field backs the property of the same name. All start false and stay false until the
        /// background load in the constructor has run.
        /// </summary>
        private bool importIfcArchitectureDomain = false;
        private bool importIfcBuildingControlsDomain = false;
        private bool importIfcConstructionMgmtDomain = false;
        private bool importIfcElectricalDomain = false;
        private bool importIfcHvacDomain = false;
        private bool importIfcPlumbingFireProtectionDomain = false;
        private bool importIfcSharedBldgElements = false;
        private bool importIfcSharedBldgServiceElements = false;
        private bool importIfcSharedComponentElements = false;
        private bool importIfcSharedFacilitiesElements = false;
        private bool importIfcSharedMgmtElements = false;
        private bool importIfcStructuralAnalysisDomain = false;
        private bool importIfcStructuralElementsDomain = false;

        /// <summary>
        /// The constructor returns before the options are loaded, so a view bound right away can
        /// first see every flag as false. Inside the task LoadOptions runs before Refresh, so
        /// Refresh always works on the loaded values.
        /// </summary>
        public IfcImportOptionsViewModel()
        {
            Task.Factory.StartNew(() =>
            {
                this.LoadOptions();
                this.Refresh();
            });
        }

        /// <summary>
        /// Constant false for this view model. No field, setting or setter changes it.
        /// </summary>
        public bool CanShowGeneralImportOptions => false;

        public bool ImportIfcArchitectureDomain
        {
            get { return this.importIfcArchitectureDomain; }
            set
            {
                // Equals guard: assigning the value a flag already has raises no notification. For
                // example, LoadOptions setting false on a field that is still false changes
                // nothing and notifies nothing.
                if (!Equals(this.importIfcArchitectureDomain, value))
                {
                    this.importIfcArchitectureDomain = value;

                    // nameof ties the notified name to the property, so renaming the property
                    // keeps the notification in step with it.
                    NotifyOfPropertyChange(nameof(this.ImportIfcArchitectureDomain));
                }
            }
        }

        /// <summary>
        /// Same guarded set-and-notify pattern as ImportIfcArchitectureDomain. Every flag property
        /// below repeats it for its own field.
        /// </summary>
        public bool ImportIfcBuildingControlsDomain
        {
            get { return this.importIfcBuildingControlsDomain; }
            set
            {
                if (!Equals(this.importIfcBuildingControlsDomain, value))
                {
                    this.importIfcBuildingControlsDomain = value;

                    NotifyOfPropertyChange(nameof(this.ImportIfcBuildingControlsDomain));
                }
            }
        }

        public bool ImportIfcConstructionMgmtDomain
        {
            get { return this.importIfcConstructionMgmtDomain; }
            set
            {
                if (!Equals(this.importIfcConstructionMgmtDomain, value))
                {
                    this.importIfcConstructionMgmtDomain = value;

                    NotifyOfPropertyChange(nameof(this.ImportIfcConstructionMgmtDomain));
                }
            }
        }

        public bool ImportIfcElectricalDomain
        {
            get { return this.importIfcElectricalDomain; }
            set
            {
                if (!Equals(this.importIfcElectricalDomain, value))
                {
                    this.importIfcElectricalDomain = value;

                    NotifyOfPropertyChange(nameof(this.ImportIfcElectricalDomain));
                }
            }
        }

        public bool ImportIfcHvacDomain
        {
            get { return this.importIfcHvacDomain; }
            set
            {
                if (!Equals(this.importIfcHvacDomain, value))
                {
                    this.importIfcHvacDomain = value;

                    NotifyOfPropertyChange(nameof(this.ImportIfcHvacDomain));
                }
            }
        }

        /// <summary>
        /// Like the others, this flag only changes state here. Its effect on an import depends on
        /// how the IfcImportOptions produced by CreateOptions is consumed.
        /// </summary>
        public bool ImportIfcPlumbingFireProtectionDomain
        {
            get { return this.importIfcPlumbingFireProtectionDomain; }
            set
            {
                if (!Equals(this.importIfcPlumbingFireProtectionDomain, value))
                {
                    this.importIfcPlumbingFireProtectionDomain = value;

                    NotifyOfPropertyChange(nameof(this.ImportIfcPlumbingFireProtectionDomain));
                }
            }
        }

        public bool ImportIfcSharedBldgElements
        {
            get { return this.importIfcSharedBldgElements; }
            set
            {
                if (!Equals(this.importIfcSharedBldgElements, value))
                {
                    this.importIfcSharedBldgElements = value;

                    NotifyOfPropertyChange(nameof(this.ImportIfcSharedBldgElements));
                }
            }
        }

        public bool ImportIfcSharedBldgServiceElements
        {
            get { return this.importIfcSharedBldgServiceElements; }
            set
            {
                if (!Equals(this.importIfcSharedBldgServiceElements, value))
                {
                    this.importIfcSharedBldgServiceElements = value;

                    NotifyOfPropertyChange(nameof(this.ImportIfcSharedBldgServiceElements));
                }
            }
        }

        public bool ImportIfcSharedComponentElements
        {
            get { return this.importIfcSharedComponentElements; }
            set
            {
                if (!Equals(this.importIfcSharedComponentElements, value))
                {
                    this.importIfcSharedComponentElements = value;

                    NotifyOfPropertyChange(nameof(this.ImportIfcSharedComponentElements));
                }
            }
        }

        public bool ImportIfcSharedFacilitiesElements
        {
            get { return this.importIfcSharedFacilitiesElements; }
            set
            {
                if (!Equals(this.importIfcSharedFacilitiesElements, value))
                {
                    this.importIfcSharedFacilitiesElements = value;

                    NotifyOfPropertyChange(nameof(this.ImportIfcSharedFacilitiesElements));
                }
            }
        }

        public bool ImportIfcSharedMgmtElements
        {
            get { return this.importIfcSharedMgmtElements; }
            set
            {
                if (!Equals(this.importIfcSharedMgmtElements, value))
                {
                    this.importIfcSharedMgmtElements = value;

                    NotifyOfPropertyChange(nameof(this.ImportIfcSharedMgmtElements));
                }
            }
        }

        public bool ImportIfcStructuralAnalysisDomain
        {
            get { return this.importIfcStructuralAnalysisDomain; }
            set
            {
                if (!Equals(this.importIfcStructuralAnalysisDomain, value))
                {
                    this.importIfcStructuralAnalysisDomain = value;

                    NotifyOfPropertyChange(nameof(this.ImportIfcStructuralAnalysisDomain));
                }
            }
        }

        public bool ImportIfcStructuralElementsDomain
        {
            get { return this.importIfcStructuralElementsDomain; }
            set
            {
                if (!Equals(this.importIfcStructuralElementsDomain, value))
                {
                    this.importIfcStructuralElementsDomain = value;

                    NotifyOfPropertyChange(nameof(this.ImportIfcStructuralElementsDomain));
                }
            }
        }

        /// <summary>
        /// Builds the options from the backing fields rather than the properties, so the result
        /// reflects whatever was last assigned, including values set by the background load. Every
        /// call also persists the choices as a side effect, and the returned object is the same
        /// instance that was saved.
        /// </summary>
        public override IDataOptions CreateOptions()
        {
            IfcImportOptions options = new IfcImportOptions
            {
                ImportIfcArchitectureDomain = this.importIfcArchitectureDomain,
                ImportIfcBuildingControlsDomain = this.importIfcBuildingControlsDomain,
                ImportIfcConstructionMgmtDomain = this.importIfcConstructionMgmtDomain,
                ImportIfcElectricalDomain = this.importIfcElectricalDomain,
                ImportIfcHvacDomain = this.importIfcHvacDomain,
                ImportIfcPlumbingFireProtectionDomain = this.importIfcPlumbingFireProtectionDomain,
                ImportIfcSharedBldgElements = this.importIfcSharedBldgElements,
                ImportIfcSharedBldgServiceElements = this.importIfcSharedBldgServiceElements,
                ImportIfcSharedComponentElements = this.importIfcSharedComponentElements,
                ImportIfcSharedFacilitiesElements = this.importIfcSharedFacilitiesElements,
                ImportIfcSharedMgmtElements = this.importIfcSharedMgmtElements,
                ImportIfcStructuralAnalysisDomain = this.importIfcStructuralAnalysisDomain,
                ImportIfcStructuralElementsDomain = this.importIfcStructuralElementsDomain,
            };

            // The key must match the one read in LoadOptions. If only one of them is changed,
            // saved choices are no longer found and every new instance falls back to the
            // IfcImportOptions defaults.
            this.SaveSetting(options, "ImportOptions.v3.0");

            // Callers receive the options after they have been saved, so the stored and returned
            // choices are identical.
            return options;
        }

        #region Private Methods

        /// <summary>
        /// Runs on the task started by the constructor, not on the thread that created the view
        /// model, so the change notifications from the assignments below are raised from that task.
        /// </summary>
        private void LoadOptions()
        {
            // When nothing has been saved yet (LoadSettings gives null), a fresh IfcImportOptions
            // supplies the default value of each flag, and only flags whose default differs from
            // false raise a notification.
            IfcImportOptions options = this.LoadSettings<IfcImportOptions>("ImportOptions.v3.0") ?? new IfcImportOptions();

            // Assigns through the properties rather than the fields so that views bound to these
            // flags are told about each value that actually changed.
            this.ImportIfcArchitectureDomain = options.ImportIfcArchitectureDomain;
            this.ImportIfcBuildingControlsDomain = options.ImportIfcBuildingControlsDomain;
            this.ImportIfcConstructionMgmtDomain = options.ImportIfcConstructionMgmtDomain;
            this.ImportIfcElectricalDomain = options.ImportIfcElectricalDomain;
            this.ImportIfcHvacDomain = options.ImportIfcHvacDomain;
            this.ImportIfcPlumbingFireProtectionDomain = options.ImportIfcPlumbingFireProtectionDomain;
            this.ImportIfcSharedBldgElements = options.ImportIfcSharedBldgElements;
            this.ImportIfcSharedBldgServiceElements = options.ImportIfcSharedBldgServiceElements;
            this.ImportIfcSharedComponentElements = options.ImportIfcSharedComponentElements;
            this.ImportIfcSharedFacilitiesElements = options.ImportIfcSharedFacilitiesElements;
            this.ImportIfcSharedMgmtElements = options.ImportIfcSharedMgmtElements;
            this.ImportIfcStructuralAnalysisDomain = options.ImportIfcStructuralAnalysisDomain;
            // A new flag has to be added in four places to round-trip: a field, a guarded
            // property, the CreateOptions initializer and an assignment here. Otherwise it is
            // either not saved or not restored.
            this.ImportIfcStructuralElementsDomain = options.ImportIfcStructuralElementsDomain;
        }

        #endregion
    }
}
