namespace Alrinor.Sprout.Dom
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    #region ArchiveAuditLogEntry

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof (ArchiveAuditLogEntryMetadata))]
    public sealed class ArchiveAuditLogEntry : AuditLogEntry, IArchiveAuditLogEntry, IEquatable<IArchiveAuditLogEntry>, IEquatable<ArchiveAuditLogEntry>
    {
        #region Constructors

        public ArchiveAuditLogEntry()
        {
        }

        public ArchiveAuditLogEntry(ArchiveAuditLogEntry other)
        {
            CloneFrom(other);
        }

        #endregion Constructors

        #region Equality Members

        public bool Equals(ArchiveAuditLogEntry other)
        {
            return !ReferenceEquals(null, other) && base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ArchiveAuditLogEntry);
        }

        public bool Equals(IArchiveAuditLogEntry other)
        {
            return ArchiveAuditLogEntryMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        #endregion Equality Members

        #region Methods

        public ArchiveAuditLogEntry AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public ArchiveAuditLogEntry AsConstant()
        {
            MakeConstant();
            return this;
        }

        public ArchiveAuditLogEntry CreateWritableClone()
        {
            return new ArchiveAuditLogEntry(this);
        }

        #endregion Methods

        #region Class data

        private static EqualsBuilder<ArchiveAuditLogEntry> EqualsBuilder;
        private static HashCodeBuilder<ArchiveAuditLogEntry> HashCodeBuilder;

        static ArchiveAuditLogEntry()
        {
            EqualsBuilder = new EqualsBuilder<ArchiveAuditLogEntry>().Compile();
            HashCodeBuilder = new HashCodeBuilder<ArchiveAuditLogEntry>().Compile();
        }

        #endregion Class data
    }

    #endregion ArchiveAuditLogEntry

    #region MetaData

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ArchiveAuditLogEntryMetadata : MetadataObject
    {
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties =
            new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties, true);

        public override Type DomType
        {
            get { return typeof (ArchiveAuditLogEntry); }
        }

        public override Type InterfaceType
        {
            get { return typeof (IArchiveAuditLogEntry); }
        }

        private static EqualsBuilder<IArchiveAuditLogEntry> EqualsBuilder;

        static ArchiveAuditLogEntryMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IArchiveAuditLogEntry>().Compile();
        }

        public static bool AreEqual(IArchiveAuditLogEntry a, IArchiveAuditLogEntry b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b) && AuditLogEntryMetadata.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IArchiveAuditLogEntry, b as IArchiveAuditLogEntry);
        }
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof (IAuditLogEntry)));
        }

        public ArchiveAuditLogEntryMetadata()
        {
        }
    }

    #endregion MetaData
}
