namespace Alrinor.Sprout.Dom.Windows
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model.Windows;

    [Alrinor.Sprout.Model.MetadataType(typeof(AuditLogEntryMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class AuditLogEntryViewModel : EntityViewModel, IAuditLogEntry
    {
        protected AuditLogEntryViewModel()
        {
            this.created = DateTime.Now; // makes sure DateTime of Entry's are normalized. This way, they do not differ in DateTime.Kind
        }

        public string AuditLogEntryKind
        {
            get
            {
                return this.auditLogEntryKind;
            }
            set
            {
                if (!Object.Equals(value, this.auditLogEntryKind))
                {
                    this.auditLogEntryKind = value;
                    this.RaisePropertyChangedEvent("AuditLogEntryKind");
                }
            }
        }

        public DateTime Created
        {
            get
            {
                return this.created;
            }
            set
            {
                if (!Object.Equals(value, this.created))
                {
                    this.created = value;
                    this.RaisePropertyChangedEvent("Created");
                }
            }
        }

        public IDictionary<string, object> Properties
        {
            get
            {
                return this.properties;
            }
            set
            {
                if (!Object.Equals(value, this.properties))
                {
                    this.properties = value;
                    this.RaisePropertyChangedEvent("Properties");
                }
            }
        }

        public bool Equals(IAuditLogEntry other)
        {
            return AuditLogEntryMetadata.AreEqual(this, other);
        }

        #region module internals

        private string auditLogEntryKind;
        private DateTime created;
        private IDictionary<string, object> properties;

        #endregion module internals
    }
}
