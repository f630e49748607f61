using System;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
   [Serializable]
   [MetadataType(typeof(AuditLogEntryMetadata))]
   [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public abstract class AuditLogEntry : Alrinor.Sprout.Model.Entity, IAuditLogEntry, IMetadataProvider, IEquatable<IAuditLogEntry>, IEquatable<AuditLogEntry>
   {
       private static Alrinor.Sprout.Utility.EqualsBuilder<AuditLogEntry> EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<AuditLogEntry>().Include(entry => entry.AuditLogEntryKind).Include(entry => entry.Created).Compile();
       private static Alrinor.Sprout.Utility.HashCodeBuilder<AuditLogEntry> HashCodeBuilder = new Alrinor.Sprout.Utility.HashCodeBuilder<AuditLogEntry>().Include(entry => entry.AuditLogEntryKind).Include(entry => entry.Created).Compile();

       protected AuditLogEntry()
       {
           this.created = System.DateTime.Now;
       }
       protected AuditLogEntry(AuditLogEntry other)
       {
           this.created = System.DateTime.Now;
           this.CloneFrom(other);
       }
       
       [DataMember(Name = "k")]
       private string auditLogEntryKind;      
       public string AuditLogEntryKind
       {
           get => this.auditLogEntryKind;
           set
           {
               this.ThrowIfReadOnly();
               Alrinor.Sprout.Model.Constraints.NotNullConstraint.ThrowIfNotSatisfied(value);
               this.auditLogEntryKind = value;
           }
       }
       [DataMember(Name = "dt")]
       private System.DateTime created;      
       public System.DateTime Created
       {
           get => this.created;
           set
           {
               this.ThrowIfReadOnly();               
               this.created = value;
           }
       }
       [DataMember(Name = "p")]
       private System.Collections.Generic.IDictionary<string,object> properties;
       public System.Collections.Generic.IDictionary<string,object> Properties
       {
           get => this.properties;
           set
           {
               this.ThrowIfReadOnly();               
               this.properties = value;
           }
       }
       public bool Equals(AuditLogEntry other) => base.Equals(other) && AuditLogEntry.EqualsBuilder.AreEqual(this, other);
       public override bool Equals(object obj) => this.Equals(obj as AuditLogEntry);
       public bool Equals(IAuditLogEntry other) => AuditLogEntryMetadata.AreEqual(this, other);
       public override int GetHashCode() => AuditLogEntry.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
   }      
}
