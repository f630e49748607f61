using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Model.Windows
{
    /// <summary>
    /// Represents a serialization safe default implementation of <see cref="ISproutDomainViewModel"/>.
    /// </summary>
    /// <remarks>This refence implementation is useful, if there is no need for a domain view model on boxing an external domain object.
    /// It uses an external boxing algorithm to create a boxed domain object hierarchy using as instance of <see cref="BoxingContext"/></remarks>
    public sealed class AggregatedDomainViewModel : DomainViewModelBase
    {
        /// <summary>
        /// Occurs when the validation errors have changed for a property or for the entire entity.
        /// </summary>
        /// <remarks>This method has no implementation and throws a <see cref="InvalidOperationException"/>.</remarks>
        /// <exception cref="InvalidOperationException">Throws and <see cref="InvalidOperationException"/>.</exception>
        public override event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            add
            {
                // Subscribing, as WPF binding does for error notifications, throws; bind only to
                // plain properties of this view model.
                throw new InvalidOperationException("This operation is not implemented.");
            }

            remove
            {
                throw new InvalidOperationException("This operation is not implemented.");
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether this instance has errors.
        /// </summary>
        /// <remarks>This method has no implementation and throws a <see cref="InvalidOperationException"/>.</remarks>
        /// <exception cref="InvalidOperationException">Throws and <see cref="InvalidOperationException"/>.</exception>
        /// <value><c>true</c> if this instance has errors; otherwise, <c>false</c>.</value>
        public override bool HasErrors 
        {
            get
            {
                // Any consumer that queries error state, such as validation-aware bindings, will
                // throw here.
                throw new InvalidOperationException("This operation is not implemented.");
            }
        }

        /// <summary>
        /// The deep dirty check returns true if there are validation errors.
        /// </summary>
        /// <remarks>This method has no implementation and throws a <see cref="InvalidOperationException"/>.</remarks>
        /// <exception cref="InvalidOperationException">Throws and <see cref="InvalidOperationException"/>.</exception>
        public override bool IsDeepValid
        {
            get 
            {
                throw new InvalidOperationException("This operation is not implemented.");
            }
        }

        /// <summary>
        /// The dirty check returns true if there are unsaved changes from a recent client call.
        /// </summary>
        /// <remarks>This method has no implementation and throws a <see cref="InvalidOperationException"/>.</remarks>
        /// <exception cref="InvalidOperationException">Throws and <see cref="InvalidOperationException"/>.</exception>
        public override bool IsDirty
        {
            get 
            {
                throw new InvalidOperationException("This operation is not implemented.");
            }
        }

        /// <summary>
        /// The validity check returns true, if no validation errors are part of this domain object.
        /// </summary>
        /// <remarks>This method has no implementation and throws a <see cref="InvalidOperationException"/>.</remarks>
        /// <exception cref="InvalidOperationException">Throws and <see cref="InvalidOperationException"/>.</exception>
        public override bool IsValid 
        {
            get 
            {
                throw new InvalidOperationException("This operation is not implemented.");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is validating.
        /// </summary>
        /// <remarks>This method has no implementation and throws a <see cref="InvalidOperationException"/>.</remarks>
        /// <exception cref="InvalidOperationException">Throws and <see cref="InvalidOperationException"/>.</exception>
        /// <value><c>true</c> if this instance is validating; otherwise, <c>false</c>.</value>
        public override bool IsValidating 
        {
            get
            {
                throw new InvalidOperationException("This operation is not implemented.");
            }

            set
            {
                throw new InvalidOperationException("This operation is not implemented.");
            }
        }
        
        /// <summary>
        /// Commits this domain object.
        /// </summary>
        /// <remarks>This method has no implementation and throws a <see cref="InvalidOperationException"/>.</remarks>
        /// <exception cref="InvalidOperationException">Throws and <see cref="InvalidOperationException"/>.</exception>
        public override void Commit()
        {
            // Change tracking is not supported, so commit and revert both always throw.
            throw new InvalidOperationException("This operation is not implemented.");
        }
        
        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <param name="propertyName">The propertyName.</param>
        /// <remarks>This method has no implementation and throws a <see cref="InvalidOperationException"/>.</remarks>
        /// <exception cref="InvalidOperationException">Throws and <see cref="InvalidOperationException"/>.</exception>
        /// <returns>
        /// All errors for the corresponding property..
        /// </returns>
        public override System.Collections.IEnumerable GetErrors(string propertyName)
        {
            throw new InvalidOperationException("This operation is not implemented.");
        }

        /// <summary>
        /// Raises a event of type INPC.
        /// </summary>
        /// <param name="propertyName">The name of the property to raise the event for.</param>
        public void RaisePropertyChangedEvent(string propertyName)
        {
            // Exposes the protected base raise so outside boxing code can notify bindings after it
            // sets values.
            base.RaisePropertyChangedEvent(propertyName);
        }

        /// <summary>
        /// Raises a event of type INPC.
        /// </summary>
        /// <typeparam name="TProperty">The type of the property to raise the event for.</typeparam>
        /// <param name="propertyLambda">The property lambda.</param>
        [Obsolete("Use RaisePropertyChangedEvent(string) with nameof")]
        public void RaisePropertyChangedEvent<TProperty>(Expression<Func<TProperty>> propertyLambda)
        {
            base.RaisePropertyChangedEvent(propertyLambda);
        }

        /// <summary>
        /// Notifies the of error change.
        /// </summary>
        /// <param name="propertyName">The property whose error infomation has changed by calling throw.</param>
        /// <remarks>This method has no implementation and throws a <see cref="InvalidOperationException"/>.</remarks>
        /// <exception cref="InvalidOperationException">Throws and <see cref="InvalidOperationException"/>.</exception>
        public override void NotifyOfErrorChange(string propertyName)
        {
            // Always throws, so error notifications must never be routed to this type.
            throw new InvalidOperationException("This operation is not implemented.");
        }

        /// <summary>
        /// Reverts the changes to the state of the domain object.
        /// </summary>
        /// <remarks>This method has no implementation and throws a <see cref="InvalidOperationException"/>.</remarks>
        /// <exception cref="InvalidOperationException">Throws and <see cref="InvalidOperationException"/>.</exception>
        public override void Revert()
        {
            throw new InvalidOperationException("This operation is not implemented.");
        }
    }
}
