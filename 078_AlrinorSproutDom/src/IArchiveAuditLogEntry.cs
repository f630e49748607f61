/*
 * Joins IAuditLogEntry with metadata from ArchiveAuditLogEntryMetadata and equality typed on
 * IArchiveAuditLogEntry, declaring no members of its own.
 */
namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(ArchiveAuditLogEntryMetadata))]
    public interface IArchiveAuditLogEntry : IAuditLogEntry, IMetadataProvider, IEquatable<IArchiveAuditLogEntry>
    {
    }
}
