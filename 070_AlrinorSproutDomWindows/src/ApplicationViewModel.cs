namespace Alrinor.Sprout.Dom.Windows {
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using C = System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;

    /// <summary>
    /// ViewModel for Application (domain object)
    ///
    /// Application serves object which encapsulates an application used to create a job.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ApplicationMetadata))]
    public class ApplicationViewModel : SproutDomainViewModel, IApplication {

        #region Constructors & Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationViewModel"/> class for the given domain object.
        /// </summary>
        public ApplicationViewModel(Application boxedObject) : this() {
            // Rejects null before BoxedObject is set, so an instance built through this
            // constructor always wraps a domain object.
            if (boxedObject == null) {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationViewModel"/> class.
        /// </summary>
        protected ApplicationViewModel() {

        }

        #endregion

        #region IApplication

        /// <inheritdoc/>
        public bool Equals(IApplication other) {
            // Equality is delegated to ApplicationMetadata, the same rules
            // ApplicationEntityViewModel uses, so both kinds of view model compare alike.
            return ApplicationMetadata.AreEqual(this, other);
        }

        #endregion

        #region Fields & Properties

        private DateTime dateTime;

        /// <summary>
        /// Gets or sets the DateTime.
        /// </summary>
        public DateTime DateTime {
            get {
                return this.dateTime;
            }
            set {
                // This is the static object.Equals on boxed DateTimes, which compares ticks and
                // ignores Kind. A value that differs only in Kind does not notify.
                if (!(Equals(value, this.dateTime))) {
                    this.dateTime = value;
                    this.RaisePropertyChangedEvent("DateTime");
                }
            }
        }

        #endregion
    }
}
