namespace Alrinor.Sprout.Dom.Extended
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Threading;

    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// The common base type for extended objects in the workspace model hierarchy.
    /// </summary>
    public abstract class ExtendedDomainObject :
        PropertyChangedBase,
        IDataValidator,
        INotifyDataErrorInfoEx
    {
        /// <summary>
        /// A dictionary of extended object type conversions without a perspective
        /// </summary>
        private static readonly Dictionary<Type, Func<object, object>> ExtendedObjectFactoryMethods;

        /// <summary>
        /// A dictionary of extended object type conversions with a perspective
        /// </summary>
        private static readonly Dictionary<Type, Func<object, IPerspective, object>> ExtendedObjectPerspectiveFactoryMethods;

        /// <summary>
        /// The list of all types that inherit from the <see cref="ExtendedDomainObject"/>.
        /// </summary>
        private static readonly List<Type> ExtendedTypes;

        /// <summary>
        /// A utility function that always returns <see langword="null"/>.
        /// </summary>
        private static readonly Func<object, object> NullFactory = o => null;

        /// <summary>
        /// A utility function that always returns <see langword="null"/>.
        /// </summary>
        private static readonly Func<object, IPerspective, object> PerspectiveNullFactory = (o, p) => null;

        /// <summary>
        /// A thread synchronisation lock object.
        /// </summary>
        private static readonly object SyncRoot;

        /// <summary>
        /// The ordinate provider.
        /// </summary>
        private readonly OrdinateProvider ordinateProvider;

        /// <summary>
        /// The transformation set provider.
        /// </summary>
        private readonly ITransformationSetProvider transformationSetProvider;

        /// <summary>
        /// A value indicating whether this instance is validating.
        /// </summary>
        private bool isValidating;

        /// <summary>
        /// The validation aggregator.
        /// </summary>
        private IValidationAggregator validationAggregator;

        /// <summary>
        /// Initializes static members of the <see cref="ExtendedDomainObject"/> class.
        /// </summary>
        static ExtendedDomainObject()
        {
            var extendedType = typeof(ExtendedDomainObject);
            // Only this assembly is scanned, and only once, when the type is first used. Wrapper
            // types defined in other assemblies are never found. The list also holds this abstract
            // class itself, but its name never matches a derived name.
            ExtendedTypes = extendedType.Assembly.GetTypes().Where(extendedType.IsAssignableFrom).ToList();
            SyncRoot = new object();
            ExtendedObjectFactoryMethods = new Dictionary<Type, Func<object, object>>();
            ExtendedObjectPerspectiveFactoryMethods = new Dictionary<Type, Func<object, IPerspective, object>>();
        }

        /// <summary>
        /// Initial construction of an extended object with an instance of an <see cref="IPerspective" />.
        /// </summary>
        /// <param name="perspective">The perspective that this object is a part of.</param>
        protected ExtendedDomainObject(IPerspective perspective)
        {
            // The perspective is fixed at construction; the private setter means only this class
            // can change it.
            this.Perspective = perspective;
        }

        /// <summary>
        /// Construction of an extended object that reads no perspective.
        /// </summary>
        protected ExtendedDomainObject()
        {
        }

        /// <summary>
        /// Construction of an extended object without a perspective, from its providers.
        /// </summary>
        /// <param name="ordinateProvider">The ordinate provider.</param>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        protected ExtendedDomainObject(OrdinateProvider ordinateProvider, ITransformationSetProvider transformationSetProvider)
        {
            this.ordinateProvider = ordinateProvider;
            this.transformationSetProvider = transformationSetProvider;
        }

        /// <summary>
        /// Raises the property change on the current dispatcher, at the given priority.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        /// <param name="priority">The dispatcher priority.</param>
        protected void BeginNotifyOfPropertyChange(string propertyName, DispatcherPriority priority)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(priority, new System.Action(() => base.NotifyOfPropertyChange(propertyName)));
        }

        /// <summary>
        /// Occurs when the validation errors have changed for a property or for the entire entity.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };

        /// <summary>
        /// Gets a value indicating whether the entity has validation errors.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                // No errors are reported while validation is off, even if the context holds errors
                // for this object.
                return (this.ValidationContext != null) && this.IsValidating
                           ? this.ValidationContext.HasValidationErrors(this)
                           : false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is validating.
        /// </summary>
        public bool IsValidating
        {
            get
            {
                return this.isValidating;
            }

            set
            {
                // Returning early avoids raising ErrorsChanged for every validated property when
                // the value has not actually changed.
                if (this.isValidating == value)
                {
                    return;
                }

                this.isValidating = value;

                // Without a context there are no validated properties to announce, so only the
                // flag changes.
                if (this.ValidationContext == null)
                {
                    return;
                }

                // Every validated property is re-announced, so bound views call GetErrors again
                // and show or hide the errors that the new mode exposes.
                foreach (var property in this.ValidationContext.GetValidatedProperties(this))
                {
                    this.RaiseErrorsChanged(property);
                }
            }
        }

        /// <summary>
        /// Gets the ordinate provider. This can be <see langword="null"/> if the perspective has been disposed.
        /// </summary>
        public OrdinateProvider OrdinateProvider
        {
            get
            {
                // The field takes precedence. Otherwise the provider is read from the perspective,
                // but only while the perspective is not disposed.
                return this.ordinateProvider
                       ?? ((this.Perspective != null) && this.Perspective.IsDisposed == false
                           ? this.Perspective.OrdinateProvider
                           : null);
            }
        }

        /// <summary>
        /// Gets the transformation set provider. This is <see langword="null"/> if the provider has been disposed.
        /// </summary>
        public ITransformationSetProvider TransformationSetProvider
        {
            get
            {
                // The perspective is used as a fallback only while it is not disposed.
                var provider = this.transformationSetProvider
                               ?? ((this.Perspective != null) && this.Perspective.IsDisposed == false
                                   ? this.Perspective.TransformationSetProvider
                                   : null);

                // A provider that has itself been disposed is reported as null, so callers test
                // for null only.
                return (provider == null) || provider.IsDisposed ? null : provider;
            }
        }

        /// <summary>
        /// Gets the validation context.
        /// </summary>
        public ValidationContext ValidationContext
        {
            // The cast assumes the aggregator's context is always this concrete ValidationContext
            // type.
            get { return (this.validationAggregator == null) ? null : (ValidationContext)this.validationAggregator.ValidationContext; }
        }

        /// <summary>
        /// Gets the perspective.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1030", Justification = "This is the definition of the perspective.")]
        protected internal IPerspective Perspective { get; private set; }

        /// <summary>
        /// Converts a <see cref="MetadataObject" /> into an instance of a type that inherits from this type.
        /// </summary>
        /// <param name="domainObject">The workspace model to use as a source for this instance.</param>
        /// <typeparam name="T">The desired type of the returned instance.</typeparam>
        /// <returns>
        /// An instance of an object that inherits from <see cref="ExtendedDomainObject" /> that
        /// represents the specified workspace model instance; otherwise, <see langword="null" />
        /// </returns>
        public static T Create<T>(IMetadataProvider domainObject)
            where T : ExtendedDomainObject
        {
            // The as-cast also yields null when the resolved wrapper is not a T, not only when
            // none exists.
            return Create(domainObject) as T;
        }

        /// <summary>
        /// Converts a <see cref="MetadataObject" /> into an instance of a type that inherits from this type.
        /// </summary>
        /// <param name="domainObject">The workspace model to use as a source for this instance.</param>
        /// <param name="perspective">The specified perspective to use.</param>
        /// <typeparam name="T">The desired type of the returned instance.</typeparam>
        /// <returns>
        /// An instance of an object that inherits from <see cref="ExtendedDomainObject" /> that
        /// represents the specified workspace model instance; otherwise, <see langword="null" />
        /// </returns>
        public static T Create<T>(IMetadataProvider domainObject, IPerspective perspective)
            where T : ExtendedDomainObject
        {
            // Returns null both for a missing wrapper and for a wrapper of another type.
            return Create(domainObject, perspective) as T;
        }

        /// <summary>
        /// Converts a <see cref="MetadataObject" /> into an instance of a type that inherits from this type.
        /// </summary>
        /// <param name="domainObject">The workspace model to use as a source for this instance.</param>
        /// <param name="perspective">The specified perspective to use.</param>
        /// <returns>
        /// An instance of an object that inherits from <see cref="ExtendedDomainObject" /> that
        /// represents the specified workspace model instance; otherwise, <see langword="null" />
        /// </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "This is a snapshot view.")]
        public static ExtendedDomainObject Create(IMetadataProvider domainObject, IPerspective perspective)
        {
            if (domainObject == null)
            {
                return null;
            }

            // Metadata must be non-null. Only a null domain object is guarded against.
            var interfaceType = domainObject.Metadata.InterfaceType;

            // The factory dictionaries are plain Dictionary instances, so lookup, build and Add
            // all stay under one lock. The factory itself also runs inside the lock, so wrapper
            // constructors are serialized and must not block on another thread that calls Create.
            lock (SyncRoot)
            {
                if (ExtendedObjectPerspectiveFactoryMethods.TryGetValue(
                    interfaceType,
                    out Func<object, IPerspective, object> conversionMethod) == false)
                {
                    // The wrapper type is found by naming convention: the first character of the
                    // interface name is dropped and the rest is appended to the base name. For
                    // example, an interface named IStation maps to ExtendedDomainObjectStation.
                    // This assumes every interface name starts with a one-character prefix.
                    var extendedTypeName = nameof(ExtendedDomainObject)
                                           + interfaceType.Name.Substring(1);
#pragma warning disable SA1507 // CodeAnalysisRuleHelp
                    // SingleOrDefault throws if two types in this assembly share the derived name,
                    // even in different namespaces. A type name must therefore be unique across
                    // the assembly, not only within a namespace.
                    Type extendedType = ExtendedTypes.SingleOrDefault(
                        t => string.Equals(t.Name, extendedTypeName));
#pragma warning restore SA1507 // CodeAnalysisRuleHelp

                    if (extendedType == null)
                    {
                        // The null factory is cached like a real one, so an interface with no
                        // wrapper is resolved only once. Later calls return null without scanning
                        // the type list again.
                        conversionMethod = PerspectiveNullFactory;
                    }
                    else
                    {
                        // Only a public constructor taking exactly (interface type, IPerspective)
                        // is matched. A constructor that takes the concrete model class, or has
                        // extra parameters, leaves the type unmapped.
                        var constructor = extendedType.GetConstructor(
                            new[] { interfaceType, typeof(IPerspective) });

                        if (constructor == null)
                        {
                            conversionMethod = PerspectiveNullFactory;
                        }
                        else
                        {
                            // The constructor call is compiled once into a delegate, so each later
                            // Create costs a plain call instead of a reflection invoke.
                            var objInstance = Expression.Parameter(typeof(object));
                            var perspObjInstance = Expression.Parameter(typeof(IPerspective));
                            // The Convert node throws InvalidCastException at call time if the
                            // object does not implement the interface reported by its metadata.
                            var methodParams = Expression.New(
                                constructor,
                                Expression.Convert(objInstance, interfaceType),
                                perspObjInstance);
                            conversionMethod = Expression.Lambda<Func<object, IPerspective, object>>(
                                methodParams,
                                objInstance,
                                perspObjInstance).Compile();
                        }
                    }

                    // Add cannot meet a duplicate here, because the lookup and the insert happen
                    // under the same lock.
                    ExtendedObjectPerspectiveFactoryMethods.Add(interfaceType, conversionMethod);
                }

                // The cast cannot fail, because every type in the scanned list derives from this
                // class. A null from the null factory passes through unchanged.
                return (ExtendedDomainObject)conversionMethod(domainObject, perspective);
            }
        }

        /// <summary>
        /// Converts a <see cref="MetadataObject"/> into an instance of a type that inherits from this type.
        /// </summary>
        /// <param name="domainObject">The workspace model to use as a source for this instance.</param>
        /// <returns>
        /// An instance of an object that inherits from <see cref="ExtendedDomainObject"/> that
        /// represents the specified workspace model instance; otherwise, <see langword="null"/>
        /// </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "This is a snapshot view.")]
        public static ExtendedDomainObject Create(IMetadataProvider domainObject)
        {
            if (domainObject == null)
            {
                return null;
            }

            var interfaceType = domainObject.Metadata.InterfaceType;

            lock (SyncRoot)
            {
                if (ExtendedObjectFactoryMethods.TryGetValue(interfaceType, out Func<object, object> conversionMethod) == false)
                {
                    // The same convention applies here, but the cache is separate from the
                    // perspective overload. A type can resolve under one overload and not the
                    // other, depending on which constructors it declares.
                    var extendedTypeName = nameof(ExtendedDomainObject) + interfaceType.Name.Substring(1);
#pragma warning disable SA1507 // CodeAnalysisRuleHelp
                    var extendedType = ExtendedTypes.SingleOrDefault(
                        t => string.Equals(t.Name, extendedTypeName));
#pragma warning restore SA1507 // CodeAnalysisRuleHelp

                    if (extendedType == null)
                    {
                        conversionMethod = NullFactory;
                    }
                    else
                    {
                        // Only a public single-argument constructor taking the interface type is
                        // matched.
                        var constructor = extendedType.GetConstructor(
                            new[] { interfaceType });
                        if (constructor == null)
                        {
                            conversionMethod = NullFactory;
                        }
                        else
                        {
                            var objInstance = Expression.Parameter(typeof(object));
                            var methodParams = Expression.New(
                                constructor,
                                Expression.Convert(objInstance, interfaceType));
                            conversionMethod = Expression.Lambda<Func<object, object>>(
                                methodParams,
                                objInstance).Compile();
                        }
                    }

                    // The cache key is the interface type, so all model objects exposing the same
                    // interface share one factory.
                    ExtendedObjectFactoryMethods.Add(interfaceType, conversionMethod);
                }

                // Returns null when no wrapper type or no matching constructor exists.
                return (ExtendedDomainObject)conversionMethod(domainObject);
            }
        }

        /// <summary>
        /// Gets the errors for the specified property.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <returns>The enumeration of errors.</returns>
        public virtual IEnumerable GetErrors(string propertyName)
        {
            // This matches HasErrors: while not validating, bindings always get an empty sequence,
            // never null.
            return (this.ValidationContext == null) || !this.IsValidating
                       ? Enumerable.Empty<string>()
                       : this.ValidationContext.GetValidationErrors(this, propertyName);
        }

        /// <summary>
        /// Notifies of error change.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <remarks>
        /// This is used by the DataChangedInterceptor in the PersistenceService library. Please
        /// do not rename this method.
        /// </remarks>
        public void NotifyOfErrorChange(string propertyName)
        {
            this.RaiseErrorsChanged(propertyName);
        }

        /// <summary>
        /// Raises the errors changed.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected void RaiseErrorsChanged(string propertyName)
        {
            // The event starts with an empty handler, so it is never null and needs no check
            // before raising.
            this.ErrorsChanged(
                this,
                new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Sets the validation aggregator if the parent is a <see cref="IValidationAggregator"/> and no aggregator has been set yet.
        /// </summary>
        /// <param name="parent">The parent object.</param>
        protected void TrySetValidationAggregator(object parent)
        {
            var parentAggregator = parent as IValidationAggregator;

            // The first aggregator assigned is kept. Later parents never replace it, and the rule
            // provider is never registered twice.
            if ((parentAggregator == null) || (this.validationAggregator != null))
            {
                return;
            }

            this.validationAggregator = parentAggregator;
            // When this object does not implement IValidationRuleProvider, the as-cast passes null
            // to TryAddValidationRule.
            parentAggregator.ValidationContext.TryAddValidationRule(this as IValidationRuleProvider);
        }
    }
}
