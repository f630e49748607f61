using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Dom.Windows
{
    /// <summary>
    /// This is the view model that relates to an <see cref="IPosition"/> domain object.
    /// </summary>
    /// <seealso cref="SproutDomainViewModel"/>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(PositionMetadata))]
    public class PositionViewModel : Point3, IAggregatedDomainViewModel, IHaveQualityDisplayManager,
        ISproutDomainViewModel, IMetadataProvider, INotifyPropertyChanged, IDataValidator,
        INotifyDataErrorInfoEx, INotifyDataErrorInfo, IValidationAggregator, IPosition, IEquatable<IPosition>
    {
        #region Private fields

        private readonly AggregatedDomainViewModel aggregatedDomainViewModel;
        private readonly IDataSource dataSource;
        private readonly Lazy<OrdinateProvider> ordinateProvider;
        private readonly Lazy<ITransformationSetProvider> transformationSetProvider;

        private ICoordinateReferenceSystem cRS;
        private EventHandler<DataErrorsChangedEventArgs> gc;
        private bool isValidating;
        private double undulation;
        private IQuality quality;
        private QualityDisplayManager qualityDisplayManager;

        #endregion Private fields

        #region Public events and methods

        /// <summary>
        /// Adds or removes an event handler that handles 'ErrorsChanged' events.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            add
            {
                EventHandler<DataErrorsChangedEventArgs> comparand,
                    source = this.gc;
                do
                {
                    comparand = source;
                    source = System.Threading.Interlocked.CompareExchange(
                        ref this.gc,
                        (EventHandler<DataErrorsChangedEventArgs>)
                        System.Delegate.Combine(comparand, value),
                        comparand);
                } while (source != comparand);
            }
            remove
            {
                EventHandler<DataErrorsChangedEventArgs> comparand,
                    source = this.gc;
                do
                {
                    comparand = source;
                    source = System.Threading.Interlocked.CompareExchange(
                        ref this.gc,
                        (EventHandler<DataErrorsChangedEventArgs>)
                        System.Delegate.Remove(comparand, value),
                        comparand);
                } while (source != comparand);
            }
        }

        /// <summary>
        /// Adds or removes a handler that handles 'PropertyChanged' events.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this.aggregatedDomainViewModel.PropertyChanged += value;
            }
            remove
            {
                this.aggregatedDomainViewModel.PropertyChanged -= value;
            }
        }


        #endregion Public methods

        /// <summary>
        /// Initializes a new instance of the PositionViewModel class.
        /// </summary>
        public PositionViewModel(IDataSource dataSource, Position position)
            : this(position)
        {
            this.dataSource = dataSource;
        }

        /// <summary>
        /// Gets or sets the CRS.
        /// </summary>
        public ICoordinateReferenceSystem CRS
        {
            get
            {
                return this.cRS;
            }
            set
            {
                if (value != this.cRS)
                {
                    {
                        {
                            this.cRS = value;
                            this.RaisePropertyChangedEvent(nameof(CRS));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimension.
        /// </summary>
        public override Geometry.Contracts.DimensionKind Dimension
        {
            get
            {
                return this.DimensionFromCRS(base.Dimension);
            }
            set
            {
                var oldValue = base.Dimension;
                base.Dimension = value;
                if (oldValue == base.Dimension) return;
                this.RaisePropertyChangedEvent(nameof(Dimension));
            }
        }


        /// <summary>
        /// Gets or sets the boxed object.
        /// </summary>
        public IDomainObject BoxedObject
        {
            get
            {
                return (IDomainObject)
                    this.aggregatedDomainViewModel.BoxedObject;
            }
            set
            {
                {
                    this.aggregatedDomainViewModel.BoxedObject = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the boxing context, used when boxing and unboxing domain objects.
        /// </summary>
        public BoxingContext BoxingContext
        {
            get
            {
                return (BoxingContext)
                    this.aggregatedDomainViewModel.BoxingContext;
            }
            set
            {
                {
                    this.aggregatedDomainViewModel.BoxingContext = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the first value.
        /// </summary>
        public double FirstValue
        {
            get
            {
                return this.OrdinateProvider.GetFirstValue(this.dataSource, this);
            }
            set
            {
                {
                    this.OrdinateProvider.SetFirstValue(this, value);
                    this.RaisePropertyChangedEvent(nameof(FirstValue));
                }
            }
        }


        /// <summary>
        /// Indicates whether this <see cref="IDataValidator"/> has validation errors.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return this.IsValidating && this.BoxingContext.ValidationContext.HasValidationErrors(this);
            }
        }

        /// <summary>
        /// Gets whether validation succeeds for this <see cref="IValidator"/> and for
        /// all its child <see cref="IValidator"/> instances.
        /// </summary>
        public bool IsDeepValid
        {
            get
            {
                return DomainObject.IsEntityDeepValid(this);
            }
        }


        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        public bool IsDirty => !DomainObject.AreDomainObjectsDeepEqual(this, this.BoxedObject);


        /// <summary>
        /// Gets or sets a value indicating whether this view model is currently notifying about changes to the object.
        /// </summary>
        public bool IsNotifying
        {
            get
            {
                return this.aggregatedDomainViewModel.IsNotifying;
            }
            set
            {
                {
                    this.aggregatedDomainViewModel.IsNotifying = value;
                }
            }
        }


        /// <summary>
        /// Gets wether the object (and all its children) is valid for its metadata description.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return DomainObject.IsEntityDeepValid(this);
            }
        }

        /// <summary>
        /// Gets or sets whether this view mode should participate in object validation.
        /// </summary>
        /// <remarks><para>A view model that is participating in validation is expected to
        /// fulfil two requirements:
        /// It is has to raise the <see cref="ErrorsChanged"/> event when validation changes
        /// for its underlying object and it has to implement the
        /// <see cref="INotifyDataErrorInfo.GetErrors(string)"/> to return the appropriate
        /// <see cref="ValidationResult">validation results</see> for each property. The
        /// default implementation of the property, and the default implementation of the
        /// <see cref="GetErrors"/> method use <see cref="DomainObject.IsValid"/> as specified
        /// by the object metadata.
        /// </para>
        /// <para><see cref="IDataValidator.IsValidating"/> determines whether this instance is
        /// involved in validation. If there are <see cref="IDataValidator.HasErrors"/> (always
        /// <c>false</c> if otherwise), the UI components that support this will display those
        /// error.
        /// </para>
        /// <para>
        /// An enumeration of the current validation results is returned by
        /// <see cref="GetErrors"/> and the set of errors changes anytime the
        /// <see cref="ErrorsChanged"/> event is raised.
        /// </para>
        /// </remarks>
        public bool IsValidating
        {
            get
            {
                return this.isValidating;
            }
            set
            {
                if (this.isValidating != value)
                {
                    {
                        string propertyName;
                        {
                            this.isValidating = value;
                            foreach (var propertyName2 in
                                this.BoxingContext.ValidationContext.GetValidatedProperties(this))
                            {
                                propertyName = propertyName2;
                                this.RaiseErrorsChanged(propertyName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the meta data for the domain object.
        /// </summary>
        public MetadataObject Metadata
        {
            get
            {
                return (MetadataObject)
                    this.aggregatedDomainViewModel.Metadata;
            }
        }


        /// <summary>
        /// Gets the ordinate provider of the active project.
        /// </summary>
        public OrdinateProvider OrdinateProvider
        {
            get
            {
                return this.ordinateProvider.Value;
            }
        }

        /// <summary>
        /// Gets the original domain object.
        /// </summary>
        public IDomainObject OriginalObject
        {
            get
            {
                return (IDomainObject)
                    this.aggregatedDomainViewModel.OriginalObject;
            }
        }


        /// <summary>
        /// Gets the QualityDisplayManager for this instance.
        /// </summary>
        public QualityDisplayManager QualityDisplayManager => qualityDisplayManager ?? (qualityDisplayManager = new QualityDisplayManager(Quality));


        /// <summary>
        /// Gets or sets the second value.
        /// </summary>
        public double SecondValue
        {
            get
            {
                return this.OrdinateProvider.GetSecondValue(this.dataSource, this);
            }
            set
            {
                {
                    this.OrdinateProvider.SetSecondValue(this, value);
                    this.RaisePropertyChangedEvent(nameof(SecondValue));
                }
            }
        }


        /// <summary>
        /// Gets or sets the third value.
        /// </summary>
        public double ThirdValue
        {
            get
            {
                return this.OrdinateProvider.GetThirdValue(this.dataSource, this);
            }
            set
            {
                {
                    this.OrdinateProvider.SetThirdValue(this, value);
                    this.RaisePropertyChangedEvent(nameof(ThirdValue));
                }
            }
        }

        /// <summary>
        /// Gets the transformation set provider.
        /// </summary>
        public ITransformationSetProvider TransformationSetProvider
        {
            get
            {
                return this.transformationSetProvider.Value;
            }
        }

        #region IAggregatedDomainViewModel Members

        /// <summary>
        /// Gets the <see cref="DomainViewModelBase"/> all this object's functionality
        /// is delegate to.
        /// </summary>
        DomainViewModelBase IAggregatedDomainViewModel.DomainViewModel
        {
            get
            {
                return this.aggregatedDomainViewModel;
            }
        }
        #endregion

        /// <summary>
        /// <see cref="IValidationAggregator"/> interface property.
        /// </summary>
        ValidationContext IValidationAggregator.ValidationContext
        {
            get
            {
                return this.BoxingContext.ValidationContext;
            }
        }

        /// <summary>
        /// Boxes additional domain object, like a <see cref="MetadataObject"/>, for this
        /// instance.
        /// </summary>
        public ISproutDomainViewModel BoxAdditional(IDomainObject simpleObject)
        {
            return (ISproutDomainViewModel)this.aggregatedDomainViewModel.BoxAdditional(simpleObject);
        }

        /// <summary>
        /// Notifies observers about the change of validation state for a specific property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        void INotifyDataErrorInfoEx.NotifyOfErrorChange(string propertyName)
        {
            {
                {
                    this.RaiseErrorsChanged(propertyName);
                }
            }
        }

        /// <summary>
        /// Commits the <see cref="DomainViewModelBase.BoxedObject"/>.
        /// </summary>
        public void Commit()
        {
            SproutDomainViewModel.Commit(this);
        }

        /// <summary>
        /// Refreshes this view model.
        /// </summary>
        public void Refresh()
        {
            {
                {
                    this.aggregatedDomainViewModel.Refresh();
                }
            }
        }

        /// <summary>
        /// Reverts to the current <see cref="DomainViewModelBase.BoxedObject"/>.
        /// </summary>
        public void Revert()
        {
            SproutDomainViewModel.Revert(this);
        }

        /// <summary>
        /// Tries to boxes additional domain object, like a <see cref="MetadataObject"/>, for this
        /// instance and returns <c>null</c> if it fails.
        /// </summary>
        public T TryBoxAdditional<T>(object simpleObject) where T : class
        {
            return this.aggregatedDomainViewModel.TryBoxAdditional<T>(simpleObject);
        }

        /// <summary>
        /// Tries to unbox the domain object to a domain view model of type <typeparamref name="T"/>
        /// and returns <c>null</c> if it fails.
        /// </summary>
        public T TryUnbox<T>() where T : class
        {
            return this.aggregatedDomainViewModel.TryUnbox<T>();
        }

        #region IPoint3 Members

        /// <summary>
        /// Clone this instance at the specified values.
        /// </summary>
        IPoint3 IPoint3.Clone(double x, double y, double z, Geometry.Contracts.DimensionKind dimension)
        {
            return new PositionViewModel(this.dataSource,
                (Position)((IPoint3)this.BoxedObject).Clone(x, y, z, dimension));
        }

        #endregion IPoint3 Members

        #region INotifyDataErrorInfo Members

        /// <summary>
        /// Gets a collections of error found when validating the specified value for a specific
        /// property in this instance. If there are no errors, an empty collection is returned.
        /// </summary>
        /// <param name="propertyName">The name of the property to return errors for. If null
        /// of empty, validation errors over all properties are returned.</param>
        /// <returns>
        /// In most cases this methods returns either an enumerable collection of
        /// <see cref="ValidationResult"> ValidationResults</see>
        /// </returns>
        /// <remarks>The <b>GetErrors</b> method should only return
        /// validation errors if the property <see cref="IsValidating"/> is true, and return
        /// an empty enumerable otherwise. Previous validation results may cached
        /// <br></br>
        /// Please note: the method requires <see cref="IDataValidator.IsValidating"/> to be true.
        /// </remarks>
        IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            if (this.IsValidating)
            {
                return this.BoxingContext.ValidationContext.GetValidationErrors(this, propertyName);
            }
            return System.Linq.Enumerable.Empty<string>();
        }
        #endregion

        /// <summary>
        /// RaiseErrorsChanged raised the ErrorsChanged-event.
        /// </summary>
        /// <param name="propertyName">Name of the changed property.</param>
        protected void RaiseErrorsChanged(string propertyName)
        {
            if (propertyName == null)
            {
                throw new System.ArgumentNullException("propertyName");
            }

            this.gc(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the property changed event with the specified name.
        /// </summary>
        protected void RaisePropertyChangedEvent(string propertyName)
        {
            {
                {
                    this.aggregatedDomainViewModel.RaisePropertyChangedEvent(propertyName);
                }
            }
        }

        /// <summary>
        /// Raises the property changed event for the property specified in the lambda expression.
        /// </summary>
        [Obsolete("Use RaisePropertyChangedEvent(string) with nameof")]
        protected void RaisePropertyChangedEvent<TProperty>(Expression<Func<TProperty>> propertyLambda)
        {
            this.aggregatedDomainViewModel.RaisePropertyChangedEvent(propertyLambda);
        }

        /// <summary>
        /// Initializes a new instance of the PositionViewModel class.
        /// </summary>
        public PositionViewModel(Position boxedObject) : base(boxedObject)
        {
            this.aggregatedDomainViewModel = new AggregatedDomainViewModel();
            this.ordinateProvider = new Lazy<OrdinateProvider>(() => ProjectPerspective.ActiveProject.OrdinateProvider);
            this.transformationSetProvider = new Lazy<ITransformationSetProvider>(() => ProjectPerspective.ActiveProject.TransformationSetProvider);
            this.gc = (sender, e) => { };
            this.undulation = double.NaN;

            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the PositionViewModel class.
        /// </summary>
        protected PositionViewModel()
        {
            this.aggregatedDomainViewModel = new AggregatedDomainViewModel();
            this.ordinateProvider = new Lazy<OrdinateProvider>(() => ProjectPerspective.ActiveProject.OrdinateProvider);
            this.transformationSetProvider = new Lazy<ITransformationSetProvider>(() => ProjectPerspective.ActiveProject.TransformationSetProvider);
            this.gc = (sender, e) => { };
            this.undulation = double.NaN;
            {
                this.cRS = (ICoordinateReferenceSystem)
                    SproutDomainViewModel.Box(new CoordinateReferenceSystem(), this.BoxingContext);
            }
        }

        /// <summary>
        /// Gets or sets the undulation. This value represents the height from
        /// the ellipsoidal model-of-the-earth to the geoid-earth-model.
        /// </summary>
        public double Undulation
        {
            get
            {
                return this.undulation;
            }
            set
            {
                if (object.Equals(value, this.undulation))
                {
                    return;
                }

                {
                    this.undulation = value;
                    this.RaisePropertyChangedEvent(nameof(Undulation));
                }
            }
        }

        /// <summary>
        /// Gets or sets the quality.
        /// </summary>
        public IQuality Quality
        {
            get
            {
                return this.quality;
            }
            set
            {
                if (value == this.quality)
                {
                    return;
                }

                {
                    this.quality = value;
                    this.qualityDisplayManager = null;
                    this.RaisePropertyChangedEvent(nameof(Quality));
                    this.RaisePropertyChangedEvent(nameof(QualityDisplayManager));
                }
            }
        }

        /// <summary>
        /// Checks if position other is equal to this one.
        /// A position is considered equal if its type and all three ordinates are equal.
        /// </summary>
        /// <param name="other">An instance of type IPosition to be checked for equality.</param>
        /// <returns>True if position is equal.</returns>
        public bool Equals(IPosition other)
        {
            return PositionMetadata.AreEqual(this, other);
        }

        #region IPosition Members

        double IPosition.X
        {
            get
            {
                return base.X;
            }
            set
            {
                base.X = value;
            }
        }

        double IPosition.Y
        {
            get
            {
                return base.Y;
            }
            set
            {
                base.Y = value;
            }
        }

        double IPosition.Z
        {
            get
            {
                return base.Z;
            }
            set
            {
                base.Z = value;
            }
        }

        #endregion IPosition Members
    }
}
