namespace Alrinor.Sprout.Dom.Windows {
    using Alrinor.Sprout.Model;
    using System;
    using C = System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;

    /// <summary>
    /// Abstract class - ViewModel for ApplicationEntity (domain object)
    /// 
    /// ApplicationEntity serves as base class for Application and ArchiveApplication.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ApplicationMetadata))]
    public abstract class ApplicationEntityViewModel : GroupableViewModel, IApplication {

        #region Constructors & Destructors

        /// <summary>
        /// Constructor is protected intentionally. Use ctor of derived class.
        /// </summary>
        protected ApplicationEntityViewModel() : base() {

        }

        #endregion

        #region IApplication

        /// <inheritdoc/>
        public bool Equals(IApplication other) {
            // Equality is decided by the shared ApplicationMetadata rules, so this matches
            // ApplicationViewModel.Equals for the same data.
            return ApplicationMetadata.AreEqual(this, other);
        }

        #endregion

        #region Fields & Properties

        private System.DateTime dateTime;

        /// <summary>
        /// Gets or sets the DateTime.
        /// </summary>
        public System.DateTime DateTime {
            get {
                return this.dateTime;
            }
            set {
                // This resolves to the static object.Equals on boxed DateTimes, which compares
                // ticks only. For example, 12:00 Local and 12:00 Utc with the same ticks count as
                // equal, and no notification is raised.
                if (!(Equals(value, this.dateTime))) {
                    this.dateTime = value;
                    this.RaisePropertyChangedEvent("DateTime");
                }
            }
        }

        #endregion
    }
}
