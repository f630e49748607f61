namespace Alrinor.Sprout.Model.Windows
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Validation;

    /// <summary>
    /// Represents a class wrapping domain objects so that they can be linked across models.
    /// Also contains check if <see cref="Alrinor.Sprout.Model.Windows.DomainViewModelBase.IsValid"/> of viewmodel and if <see cref="Alrinor.Sprout.Model.Windows.DomainViewModelBase.IsDirty"/> of viewmodel
    /// This class is abstract.
    /// </summary>
    public abstract partial class SproutDomainViewModel : DomainViewModelBase
    {
        // Event subscription list
        private EventHandler<DataErrorsChangedEventArgs> cm = (sender, args) => { };

        // Validation flag
        private bool isValidating;

        /// <summary>
        /// Occurs when the validation errors have changed for a property or for the object.
        /// </summary>
        public override event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            add
            {
                // Update event subscription list thread-safely
                EventHandler<DataErrorsChangedEventArgs> current = this.cm;
                EventHandler<DataErrorsChangedEventArgs> original;
                // Lock-free add: a copy of the list is combined and swapped in only if no other
                // thread replaced it meanwhile; on a lost race the loop retries with the newer
                // list, so no concurrent subscription is dropped.
                do
                {
                    original = current;
                    var combined = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(original, value);
                    // CompareExchange returns the value it found; equal to original means the swap
                    // succeeded and the loop ends.
                    current = Interlocked.CompareExchange(ref this.cm, combined, original);
                }
                while (current != original);
            }

            remove
            {
                // Update event subscription list thread-safely
                EventHandler<DataErrorsChangedEventArgs> current = this.cm;
                EventHandler<DataErrorsChangedEventArgs> original;
                // Same retry pattern as add, so a concurrent add and remove cannot overwrite each
                // other's result.
                do
                {
                    original = current;
                    // Removing a handler that was never added leaves the list unchanged. Removing
                    // the last real handler still leaves the empty starting lambda.
                    var reduced = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref this.cm, reduced, original);
                }
                while (current != original);
            }
        }

        /// <summary>
        /// Gets a flag indicating whether any errors
        /// exist for the object.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                IDataValidator dataValidator = this;

                // While validation is off, the object reports no errors even if the validation
                // context holds some, matching GetErrors.
                if (this.IsValidating)
                {
                    // Needs a BoxingContext once validation is on; the IsValidating setter
                    // tolerates a null context, but this line does not.
                    return this.BoxingContext.ValidationContext.HasValidationErrors(dataValidator);
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is at least on level deep valid
        /// </summary>
        public override bool IsDeepValid => DomainObject.IsEntityDeepValid(this);

        /// <summary>
        /// Gets the is flat dirty.
        /// </summary>
        /// <value>The is  dirty.</value>
        public override bool IsDirty => 
            !DomainObject.AreDomainObjectsDeepEqual(this, this.BoxedObject, diff => !this.BoxingContext.IgnoredProperties.Contains(diff.ModifiedProperty.Property), null, (objA, objB) =>
            {
                // Maps a committed copy back to its master, so an edited clone compared against
                // the record it came from is not counted as a change.
                var slave = objB as IDomainObject;
                if (slave != null)
                {
                    IDomainObject master;
                    if (this.BoxingContext.CommittedMap.TryGetValue(slave, out master))
                    {
                        ISproutDomainViewModel clone;
                        // The substitution applies only when objA is exactly the clone registered
                        // for that master; any other pairing compares the original objects.
                        if (this.BoxingContext.CloneMap.TryGetValue(master, out clone) && objA == clone)
                        {
                            return master;
                        }
                    }
                }

                // Values that are not domain objects, or have no committed or cloned match, are
                // compared as they are.
                return objB;
            });

        /// <summary>
        /// Gets a value indicating whether this instance is valid
        /// </summary>
        public override bool IsValid => DomainObject.IsEntityValid(this);

        /// <summary>
        /// Gets or sets a value indicating whether this instance is validating.
        /// </summary>
        /// <value><c>true</c> if validating is enabled; otherwise, <c>false</c>.</value>
        public override bool IsValidating
        {
            get
            {
                return this.isValidating;
            }

            set
            {
                // Assigning the current value raises nothing, so bound screens are only refreshed
                // on a real switch.
                if (this.isValidating != value)
                {
                    this.isValidating = value;

                    // With no boxing context the flag still changes but no property gets an
                    // ErrorsChanged notice.
                    var validationContext = this.BoxingContext?.ValidationContext;

                    if (validationContext != null)
                    {
                        using (var enumerator =
                            validationContext.GetValidatedProperties(this).GetEnumerator())
                        {
                            // Every property the context validates is announced, because switching
                            // the flag shows or hides all its errors at once through HasErrors and
                            // GetErrors.
                            while (enumerator.MoveNext())
                            {
                                var propertyName = enumerator.Current;
                                this.RaiseErrorsChanged(propertyName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Boxes the specified simple object.
        /// </summary>
        /// <param name="simpleObject">The simple object.</param>
        /// <returns>ISproutDomainViewModel.</returns>
        public static ISproutDomainViewModel Box(IDomainObject simpleObject)
        {
            // Passing a null context leaves the choice of context to the base Box. The cast throws
            // InvalidCastException if the boxed result does not implement ISproutDomainViewModel.
            return (ISproutDomainViewModel)DomainViewModelBase.Box(simpleObject, null);
        }

        /// <summary>
        /// Boxes the specified simple object.
        /// </summary>
        /// <param name="simpleObject">The simple object.</param>
        /// <param name="boxingContext">The boxing context.</param>
        /// <returns>ISproutDomainViewModel.</returns>
        public static new ISproutDomainViewModel Box(IDomainObject simpleObject, BoxingContext boxingContext)
        {
            return (ISproutDomainViewModel)DomainViewModelBase.Box(simpleObject, boxingContext);
        }

        /// <summary>
        /// Commits the specified domain object.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        public static void Commit(ISproutDomainViewModel domainObject)
        {
            DomainViewModelBase.Commit(domainObject);
        }

        /// <summary>
        /// Reverts the specified domain view model.
        /// </summary>
        /// <param name="domainViewModel">The domain view model.</param>
        public static void Revert(ISproutDomainViewModel domainViewModel)
        {
            DomainViewModelBase.Revert(domainViewModel);
        }

        /// <summary>
        /// Tries to box the accepted item and return it an the required type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="simpleObject"></param>
        /// <param name="boxingContext"></param>
        /// <returns></returns>
        public static new T TryBox<T>(object simpleObject, BoxingContext boxingContext) where T : class
        {
            return DomainViewModelBase.TryBox<T>(simpleObject, boxingContext);
        }

        /// <summary>
        /// Tries to box the accepted item and return it an the required type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="simpleObject"></param>
        /// <returns></returns>
        public static new T TryBox<T>(object simpleObject) where T : class
        {
            return DomainViewModelBase.TryBox<T>(simpleObject);
        }

        /// <summary>
        /// Tries to unbox the accepted item and return it an the required type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="boxedItem">The boxed item.</param>
        /// <returns>T.</returns>
        public static new T TryUnbox<T>(object boxedItem) where T : class
        {
            return DomainViewModelBase.TryUnbox<T>(boxedItem);
        }

        /// <summary>
        /// Commits this instance.
        /// </summary>
        public override void Commit()
        {
            // Calls the static Commit with this instance; the static overload takes
            // ISproutDomainViewModel.
            Commit(this);
        }

        /// <summary>
        /// Returns a <see cref="System.Collections.IEnumerable"/> of errors for the property.
        /// </summary>
        /// <param name="propertyName">Specifies the property to retrieve errors for.</param>
        /// <returns>A collection containing any errors for the property.</returns>
        public override IEnumerable GetErrors(string propertyName)
        {
            // Returns an empty sequence rather than null while validation is off, so binding code
            // can enumerate it without a null check.
            if (!this.IsValidating)
            {
                return Enumerable.Empty<string>();
            }

            // Like HasErrors, this assumes a non-null BoxingContext once validation is on.
            return this.BoxingContext.ValidationContext.GetValidationErrors(this, propertyName);
        }

        /// <summary>
        /// Reverts this the whole instance
        /// </summary>
        public override void Revert()
        {
            Revert(this);
        }

        protected SproutDomainViewModel()
        {
        }

        /// <summary>
        /// Raises the errors changed event for the to be notified property.
        /// </summary>
        /// <param name="propertyName">The name of the property that will be notified.</param>
        public override void NotifyOfErrorChange(string propertyName)
        {
            RaiseErrorsChanged(propertyName);
        }

        /// <summary>
        /// Raises the <see cref="DomainViewModelBase.ErrorsChanged"/> for each <see cref="DomainViewModelBase"/> 
        /// that is connected to this instance (through the <see cref="BoxingContext.ValidationContext"/>).
        /// </summary>
        /// <typeparam name="TProperty">Type of the property.</typeparam>
        /// <param name="propertyLambda">An expression that points to the changing property.</param>
        protected void RaiseConnectedErrorsChanged<TProperty>(Expression<Func<TProperty>> propertyLambda)
        {
            if (propertyLambda == null)
            {
                throw new ArgumentNullException("propertyLambda");
            }

            // Only a plain member access such as () => this.Name yields a property name; a method
            // call or a converted value would have a different body type.
            if (!(propertyLambda.Body is MemberExpression))
            {
                throw new ArgumentException("Lambda expressions body must not be null reference and must be of type MemberExpression.", "propertyLambda");
            }

            // Connected models are not told about the change while notification is off, but the
            // lambda is still checked first.
            if (this.IsNotifying)
            {
                this.RaiseConnectedErrorsChanged(((MemberExpression)propertyLambda.Body).Member.Name);
            }
        }

        /// <summary>
        /// Raises the <see cref="DomainViewModelBase.ErrorsChanged"/> for each <see cref="DomainViewModelBase"/> 
        /// that is connected to this instance (through the <see cref="BoxingContext.ValidationContext"/>).
        /// </summary>
        /// <param name="propertyName">The name of the property that is changing</param>
        protected void RaiseConnectedErrorsChanged(string propertyName)
        {
            // A model without a boxing context has no connected models, so nothing is raised.
            if (this.BoxingContext != null)
            {
                this.BoxingContext.ValidationContext.RaiseErrorsChanged(this, propertyName);
            }
        }

        /// <summary>
        /// Raises the <see cref="ErrorsChanged"/> event.
        /// </summary>
        /// <typeparam name="TProperty">Type of the property.</typeparam>
        /// <param name="propertyLambda">An expression that points to the changing property.</param>
        protected void RaiseErrorsChanged<TProperty>(Expression<Func<TProperty>> propertyLambda)
        {
            if (propertyLambda == null)
            {
                throw new ArgumentNullException("propertyLambda");
            }

            if (!(propertyLambda.Body is MemberExpression))
            {
                throw new ArgumentException("Lambda expressions body must not be null reference and must be of type MemberExpression.", "propertyLambda");
            }

            this.RaiseErrorsChanged(((MemberExpression)propertyLambda.Body).Member.Name);
        }

        /// <summary>
        /// Raises the <see cref="ErrorsChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that is changing</param>
        protected void RaiseErrorsChanged(string propertyName)
        {
            // The field is copied first so a handler removed on another thread between the check
            // and the call cannot change the list being invoked.
            var theOneSubscribedToProps = this.cm;
            // The field starts as an empty lambda, so this is only null after every handler,
            // including that lambda, has been removed.
            if (theOneSubscribedToProps != null)
            {
                // A null or empty property name is passed through as is; INotifyDataErrorInfo
                // treats it as a change to errors of the whole object.
                theOneSubscribedToProps(this, new DataErrorsChangedEventArgs(propertyName));
            }
        }
    }
}
