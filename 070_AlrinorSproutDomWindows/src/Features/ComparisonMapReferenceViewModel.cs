namespace Alrinor.Sprout.Dom.Windows.Features {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Workspace;

    [MetadataType(typeof(ComparisonMapReferenceMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class ComparisonMapReferenceViewModel : SproutDomainViewModel, IContainsExtendedDomainObject, IComparisonMapReference, IMetadataProvider, IEquatable<IComparisonMapReference> {
        private ExtendedDomainObjectProvider extendedDomainObjectProvider;

        public ExtendedDomainObject Extended {
            get {
                return this.ExtendedDomainObjectProvider.Extended;
            }
        }

        public Func<ExtendedDomainObject> ExtendedDomainObjectFactory {
            get {
                return this.ExtendedDomainObjectProvider.ExtendedDomainObjectFactory;
            }
            set {
                this.ExtendedDomainObjectProvider.ExtendedDomainObjectFactory = value;
            }
        }

        private ExtendedDomainObjectProvider ExtendedDomainObjectProvider {
            get {
                return this.extendedDomainObjectProvider
                    ?? (this.extendedDomainObjectProvider = new ExtendedDomainObjectProvider(this));
            }
        }

        public T CreateExtended<T>(IPerspective perspective)
            where T : ExtendedDomainObject {
            return this.ExtendedDomainObjectProvider.CreateExtended<T>(perspective);
        }

        public void PrepareExtended(IPerspective perspective) {
            this.ExtendedDomainObjectProvider.PrepareExtended(perspective);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ComparisonMapReferenceViewModel" /> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="boxedObject"/> is
        /// null.</exception>
        public ComparisonMapReferenceViewModel(ComparisonMapReference boxedObject)
            : this() {
            if (boxedObject == null) {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        private readonly Lazy<EnumViewModel> referenceKindViewModel;

        private ComparisonMapReferenceKind referenceKind;

        private string entityKey;

        private IShape shape;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComparisonMapReferenceViewModel"/> class.
        /// </summary>
        protected ComparisonMapReferenceViewModel() {
            this.referenceKindViewModel = new Lazy<EnumViewModel>(this.CreateReferenceKindViewModel);
        }

        /// <summary>
        /// Gets the view model for the <see cref="P:ComparisonMapReferenceKind">enumeration</see>.
        /// </summary>
        /// <value>The view model.</value>
        public EnumViewModel ReferenceKindViewModel {
            get {
                return this.referenceKindViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the reference kind for this <see cref="ComparisonMapReference"/> object.
        /// </summary>
        /// <value>The reference kind.</value>
        public ComparisonMapReferenceKind ReferenceKind {
            get {
                return this.referenceKind;
            }
            set {
                this.referenceKind = value;
                this.RaisePropertyChangedEvent(nameof(this.ReferenceKind));

                if (this.referenceKindViewModel.IsValueCreated) {
                    this.referenceKindViewModel.Value.Value = this.referenceKind;
                }
            }
        }

        /// <summary>
        /// Gets or sets the entity key for this <see cref="ComparisonMapReference"/> object.
        /// </summary>
        /// <value>The entity key.</value>
        public string EntityKey {
            get {
                return this.entityKey;
            }
            set {
                if (Equals(value, this.entityKey)) {
                    return;
                }

                this.entityKey = value;
                this.RaisePropertyChangedEvent(nameof(this.EntityKey));
            }
        }

        /// <summary>
        /// Gets or sets the shape for this <see cref="ComparisonMapReference"/> object.
        /// </summary>
        /// <value>The shape.</value>
        public IShape Shape {
            get {
                return this.shape;
            }
            set {
                if (Equals(value, this.shape)) {
                    return;
                }

                this.shape = value;
                this.RaisePropertyChangedEvent(nameof(this.Shape));
            }
        }

        private Plane3? plane;

        /// <summary>
        /// Gets or sets the plane for this <see cref="ComparisonMapReference"/> object.
        /// </summary>
        /// <value>The plane.</value>
        public Plane3? Plane {
            get {
                return this.plane;
            }
            set {
                if (object.Equals(value, this.plane)) {
                    return;
                }

                this.plane = value;
                this.RaisePropertyChangedEvent(nameof(this.Plane));
            }
        }

        private IDictionary<string, object> properties;

        /// <summary>
        /// Gets or sets the properties for this <see cref="ComparisonMapReference"/> object.
        /// </summary>
        /// <value>The properties.</value>
        public IDictionary<string, object> Properties {
            get {
                return this.properties;
            }
            set {
                if (object.Equals(value, this.properties)) {
                    return;
                }

                this.properties = value;
                this.RaisePropertyChangedEvent(nameof(this.Properties));
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object</param>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        public bool Equals(IComparisonMapReference other) {
            return ComparisonMapReferenceMetadata.AreEqual(this, other);
        }

        private void UpdateReferenceKind(object sender, PropertyChangedEventArgs e) {
            this.referenceKind = (ComparisonMapReferenceKind)this.referenceKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.ReferenceKind));
        }

        private EnumViewModel CreateReferenceKindViewModel() {
            EnumViewModel viewModel = new EnumViewModel(typeof(ComparisonMapReferenceKind), this.referenceKind);
            viewModel.PropertyChanged += this.UpdateReferenceKind;
            return viewModel;
        }
    }
}
