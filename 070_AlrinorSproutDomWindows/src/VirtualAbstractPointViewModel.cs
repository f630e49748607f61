/*
 * Wraps a VirtualAbstractPoint and exposes its layer, coding and selection state as bindable
 * properties, most of which raise a change notification only when the backing field really
 * changes. LayerSource is kept in step with an EnumViewModel that is built lazily. The setter
 * pushes a new value into it once it exists, and that view model's PropertyChanged writes its
 * value back into the field. CodeInstance and CodeInstanceContainer both read through the
 * codeInstances list. SelectedCode and SelectedLayer store the new value at once and, when
 * IsDeferred is set, queue the same store again on the UI thread.
 */
namespace Alrinor.Sprout.Dom.Windows {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using C = System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Caliburn.Micro;

    /// <summary>
    /// <para>ViewModel for VirtualAbstractPoint (domain object)</para> <para>AbstractPointBase is a base class for all different point types</para>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AbstractPointMetadata))]
    public class VirtualAbstractPointViewModel : SproutDomainViewModel, IAbstractPoint, IAbstractPointViewModel {

        #region Constructors & Destructors

        /// <summary>Initializes a new instance of the <see cref="VirtualAbstractPointViewModel"/> class for the given domain object.</summary>
        public VirtualAbstractPointViewModel(VirtualAbstractPoint boxedObject) : this() {
            // The chained protected constructor has already run, so the lazy layer-source view
            // model exists before this check, and a null domain object is rejected before
            // BoxedObject is assigned.
            if (boxedObject == null) {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>Initializes a new instance of the <see cref="VirtualAbstractPointViewModel"/> class.</summary>
        protected VirtualAbstractPointViewModel() {
            // No EnumViewModel or event subscription exists until LayerSourceViewModel is first
            // read. The factory then seeds it from whatever layerSource holds at that moment.
            this.layerSourceViewModel = new Lazy<EnumViewModel>(this.CreateLayerSourceViewModel);
        }

        #endregion

        #region ICodeContainer

        /// <inheritdoc/>
        public List<Dom.Coding.ICodeInstance> CodeInstances {
            get {
                return this.codeInstances;
            }

            set {
                // Compares with object.Equals, so assigning the same list instance again raises
                // nothing. Adding or removing items inside the list never reaches this setter.
                if (!object.Equals(value, this.codeInstances)) {
                    this.codeInstances = value;
                    this.RaisePropertyChangedEvent("CodeInstances");
                }
            }
        }

        /// <inheritdoc/>
        public Dom.Features.ILayer Layer {
            get {
                return this.layer;
            }

            set {
                // Interface references compare by identity here, so a distinct but equivalent
                // layer object still counts as a change.
                if (value == this.layer) {
                    return;
                }

                this.layer = value;
                this.RaisePropertyChangedEvent("Layer");
            }
        }

        /// <inheritdoc/>
        public Dom.Features.LayerSource LayerSource {
            get {
                return this.layerSource;
            }

            set {
                // There is no equality check, so every assignment raises LayerSource, even one
                // that repeats the current value.
                this.layerSource = value;
                this.RaisePropertyChangedEvent("LayerSource");

                // The value is pushed only if the enum view model was already created. Otherwise
                // the field alone holds it, and CreateLayerSourceViewModel picks it up later as
                // the initial value.
                if (this.layerSourceViewModel.IsValueCreated) {
                    this.layerSourceViewModel.Value.Value = this.layerSource;
                }
            }
        }

        /// <inheritdoc/>
        public EnumViewModel LayerSourceViewModel {
            get {
                // The first read triggers CreateLayerSourceViewModel, which also wires up the
                // back-sync handler.
                return this.layerSourceViewModel.Value;
            }
        }

        /// <inheritdoc/>
        public bool Equals(IAbstractPoint other) {
            return AbstractPointMetadata.AreEqual(this, other);
        }

        #endregion

        #region IFeature

        private void UpdateLayerSource(object sender, PropertyChangedEventArgs e) {
            // Runs for any property change on the enum view model, whichever property it is. It
            // writes the field directly instead of using the setter, so the value is not pushed
            // back into the enum view model.
            this.layerSource = (Dom.Features.LayerSource)this.layerSourceViewModel.Value.Value;
            this.RaisePropertyChangedEvent("LayerSource");
        }

        private EnumViewModel CreateLayerSourceViewModel() {
            var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Features.LayerSource), this.layerSource);
            result.PropertyChanged += this.UpdateLayerSource;
            return result;
        }

        #endregion

        #region ICodeContainer

        /// <summary>Gets or sets the available codes for this codeable feature</summary>
        public IList<object> AvailableCodes {
            get {
                return this.availableCodes;
            }

            set {
                // Reference comparison, so a new list with identical contents still raises
                // AvailableCodes.
                if (this.availableCodes != value) {
                    this.availableCodes = value;
                    this.RaisePropertyChangedEvent("AvailableCodes");
                }
            }
        }

        /// <summary>Gets or sets the code attribute summary.</summary>
        public string CodeAttributeSummary {
            get {
                return this.codeAttributeSummary;
            }

            set {
                // Strings compare by value, so reassigning equal text raises no notification.
                if (this.codeAttributeSummary != value) {
                    this.codeAttributeSummary = value;
                    this.RaisePropertyChangedEvent("CodeAttributeSummary");
                }
            }
        }

        /// <inheritdoc/>
        public Dom.Coding.ICodeInstance CodeInstance {
            get {
                // Returns null when no list is set, and also for an empty list through
                // FirstOrDefault. Otherwise only the first instance is surfaced.
                if (this.codeInstances == null) {
                    return null;
                }

                return this.codeInstances.FirstOrDefault();
            }
        }

        /// <inheritdoc/>
        public new List<Dom.Coding.ICodeInstance> CodeInstanceContainer {
            get {
                return this.CodeInstances;
            }

            set {
                if (!object.Equals(value, this.codeInstances)) {
                    // Assigning through the CodeInstances setter means one change raises both
                    // CodeInstances and CodeInstanceContainer.
                    this.CodeInstances = value;
                    this.RaisePropertyChangedEvent("CodeInstanceContainer");
                }
            }
        }

        #endregion

        #region IPoint

        /// <summary>Gets or sets the point identifier.</summary>
        public string PointId {
            get {
                return this.pointId;
            }

            set {
                // Value comparison of strings: setting "P1" over "P1" does nothing.
                if (value != this.pointId) {
                    this.pointId = value;
                    this.RaisePropertyChangedEvent("PointId");
                }
            }
        }

        /// <inheritdoc/>
        public object SelectedCode {
            get {
                return this.selectedCode;
            }

            set {
                void valueAction() {
                    this.selectedCode = value;
                };
                // Reference inequality on object, so an equal value in a different box counts as a
                // change. With IsDeferred set, Execute.DeferOnUIThread repeats the same assignment
                // on the UI thread after the immediate one.
                if (this.selectedCode != value) {
                    this.selectedCode = value;
                    if (this.IsDeferred) {
                        Execute.DeferOnUIThread(valueAction);
                    }

                    this.RaisePropertyChangedEvent("SelectedCode");
                }
            }
        }

        #endregion

        #region ILayerCodeContainer

        /// <inheritdoc/>
        public BindableCollection<object> Layers {
            get {
                // Always the same readonly collection created with the instance. Callers change
                // its contents, and no notification is raised for the property itself.
                return this.eq;
            }
        }

        /// <inheritdoc/>
        public object SelectedLayer {
            get {
                return this.selectedLayer;
            }

            set {
                void valueAction() {
                    this.selectedLayer = value;
                };
                // Unlike SelectedCode, this uses object.Equals, so equal boxed values count as no
                // change, and it notifies through NotifyOfPropertyChange.
                if (!object.Equals(value, this.selectedLayer)) {
                    this.selectedLayer = value;
                    if (this.IsDeferred) {
                        Execute.DeferOnUIThread(valueAction);
                    }

                    this.NotifyOfPropertyChange("SelectedLayer");
                }
            }
        }

        #endregion

        #region Fields & Properties

        private List<Dom.Coding.ICodeInstance> codeInstances;
        private Dom.Features.ILayer layer;
        private Dom.Features.LayerSource layerSource;
        private Lazy<EnumViewModel> layerSourceViewModel;
        private IList<object> availableCodes;
        private string codeAttributeSummary;
        private string pointId;
        private object selectedCode;
        private object selectedLayer;
        private readonly BindableCollection<object> eq = new BindableCollection<object>();

        #endregion
    }
}
