namespace Alrinor.Sprout.Model.Windows
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The members of <see cref="SproutDomainViewModel"/> that the generated view models of the
    /// domain and data parts call: the boxing constructor, the deferred flag, the plain field setter
    /// and the <see cref="IDataErrorInfo"/> view of the validation errors.
    /// </summary>
    public abstract partial class SproutDomainViewModel : IDataErrorInfo
    {
        /// <summary>
        /// Initializes a new instance that boxes the given domain object.
        /// </summary>
        /// <param name="boxedObject">The domain object to box.</param>
        protected SproutDomainViewModel(object boxedObject)
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = (IDomainObject)boxedObject;
        }

        /// <summary>
        /// Gets or sets a value indicating whether a value set on this view model is set once more
        /// on the UI thread, after the bindings that the change notification triggers have run.
        /// </summary>
        public bool IsDeferred { get; set; }

        /// <summary>
        /// Gets the validation errors of the whole object, one per line.
        /// </summary>
        public string Error => JoinErrors(string.Empty);

        /// <summary>
        /// Gets the validation errors of the named property, one per line.
        /// </summary>
        /// <param name="columnName">The property name.</param>
        public string this[string columnName] => JoinErrors(columnName);

        /// <summary>
        /// Boxes a related domain object in this view model's boxing context and returns it as the
        /// type of the value passed in.
        /// </summary>
        public T TryBoxAdditional<T>(T simpleObject) where T : class
        {
            return this.TryBoxAdditional<T>((object)simpleObject);
        }

        /// <summary>
        /// Touches the static members of the calling view model type; the generated constructors
        /// call it so that their static builders are set up before the first instance is used.
        /// </summary>
        protected static void AlwaysCallStaticConstructor()
        {
        }

        /// <summary>
        /// Sets a field that backs a property and raises <see cref="INotifyPropertyChanged.PropertyChanged"/>
        /// when the value changes.
        /// </summary>
        protected void SetDomainObjectValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            this.RaisePropertyChangedEvent(propertyName);
        }

        private string JoinErrors(string propertyName)
        {
            var errors = this.GetErrors(propertyName);
            return errors == null ? string.Empty : string.Join(Environment.NewLine, errors.Cast<object>());
        }
    }
}
