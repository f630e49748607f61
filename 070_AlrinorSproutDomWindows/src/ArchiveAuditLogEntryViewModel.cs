namespace Alrinor.Sprout.Dom.Windows {
    using Alrinor.Sprout.Model;
    using System;
    using C = System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;

    /// <summary>
    /// ViewModel for ArchiveAuditLogEntry (domain object)
    /// 
    /// ArchiveAuditLogEntry used in archive jobs
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ArchiveAuditLogEntryMetadata))]
    public class ArchiveAuditLogEntryViewModel : AuditLogEntryViewModel, IArchiveAuditLogEntry {

        #region Constructors & Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ArchiveAuditLogEntryViewModel"/> class for the given domain object.
        /// </summary>
        public ArchiveAuditLogEntryViewModel(ArchiveAuditLogEntry boxedObject) : this() {
            // Rejects null before BoxedObject is set, so this constructor never leaves an entry
            // without its domain object.
            if (boxedObject == null) {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArchiveAuditLogEntryViewModel"/> class.
        /// </summary>
        protected ArchiveAuditLogEntryViewModel() {

        }

        #endregion

        #region IArchiveAuditLogEntry

        /// <inheritdoc/>
        public bool Equals(IArchiveAuditLogEntry other) {
            // Equality follows ArchiveAuditLogEntryMetadata, so the fields compared are defined
            // there rather than in this class.
            return ArchiveAuditLogEntryMetadata.AreEqual(this, other);
        }

        #endregion

        #region Fields & Properties

        private object innerFileNames;

        /// <summary>
        /// Gets or sets the inner file names.
        /// </summary>
        public object InnerFileNames {
            get {
                return this.innerFileNames;
            }
            set {
                // object.Equals treats two nulls as equal and otherwise uses the stored object's
                // own Equals. A list replaced by a different list with the same items still
                // notifies unless that type overrides Equals.
                if (!(Object.Equals(value, this.innerFileNames))) {
                    this.innerFileNames = value;
                    this.RaisePropertyChangedEvent("InnerFileNames");
                }
            }
        }

        private object result;

        /// <summary>
        /// Gets or sets the Result.
        /// </summary>
        public object Result {
            get {
                return this.result;
            }
            set {
                // Result is typed as object, so the comparison depends on the runtime type's
                // Equals. Boxed equal values do not raise a notification.
                if (!(Object.Equals(value, this.result))) {
                    this.result = value;
                    this.RaisePropertyChangedEvent("Result");
                }
            }
        }

        #endregion
    }
}
