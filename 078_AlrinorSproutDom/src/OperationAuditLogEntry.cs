namespace Alrinor.Sprout.Dom
{
	using System;
	using System.CodeDom.Compiler;
	using System.Diagnostics;
	using System.Runtime.Serialization;
	using Dom;
	using Extensions;
	using Model;
	using Model.Constraints;
	using Model.Measures;
	using Utility;

	/// <summary>
	/// Represents the OperationAuditLogEntry Dom type.
	/// </summary>
	[MetadataType(typeof(OperationAuditLogEntryMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed class OperationAuditLogEntry : AuditLogEntry, IOperationAuditLogEntry, IEquatable<OperationAuditLogEntry>
	{
		/// <summary> EqualsBuilder for the OperationAuditLogEntry type </summary>
		private static readonly EqualsBuilder<OperationAuditLogEntry> EqualsBuilder = new EqualsBuilder<OperationAuditLogEntry>()
			.Include(t => t.CanUndo)
			.Include(t => t.CanRedo)
			.Include(t => t.Undone)
			.Compile();

		/// <summary> HashCodeBuilder for the OperationAuditLogEntry type </summary>
		private static readonly HashCodeBuilder<OperationAuditLogEntry> HashCodeBuilder = new HashCodeBuilder<OperationAuditLogEntry>()
			.Include(t => t.CanUndo)
			.Include(t => t.CanRedo)
			.Include(t => t.Undone)
			.Compile();

		#region Private Serialization Fields
		[DataMember(Name = "cu")]
		private bool canUndo;

		[DataMember(Name = "cr")]
		private bool canRedo;

		[DataMember(Name = "c")]
		private bool undone;

		[DataMember(Name = "o")]
		private byte[] operation;

		[DataMember(Name = "cl")]
		private byte[] changelist;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="OperationAuditLogEntry"/> class.
		/// </summary>
		public OperationAuditLogEntry()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OperationAuditLogEntry"/> class as a copy of another instance.
		/// </summary>
		/// <param name="other">The instance to copy.</param>
		public OperationAuditLogEntry(OperationAuditLogEntry other)
		{
			this.CloneFrom(other);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets/sets the CanUndo state of the instance.
		/// </summary>
		public bool CanUndo
		{
			get { return this.canUndo; }
			set
			{
				this.ThrowIfReadOnly();
				this.canUndo = value;
			}
		}

		/// <summary>
		/// Gets/sets the CanRedo state of the instance.
		/// </summary>
		public bool CanRedo
		{
			get { return this.canRedo; }
			set
			{
				this.ThrowIfReadOnly();
				this.canRedo = value;
			}
		}

		/// <summary>
		/// Gets/sets the Undone state of the instance.
		/// </summary>
		public bool Undone
		{
			get { return this.undone; }
			set
			{
				this.ThrowIfReadOnly();
				this.undone = value;
			}
		}

		/// <summary>
		/// Gets/sets the Operation state of the instance.
		/// </summary>
		public byte[] Operation
		{
			get { return this.operation; }
			set
			{
				this.ThrowIfReadOnly();
				NotNullConstraint.ThrowIfNotSatisfied(value);
				this.operation = value;
			}
		}

		/// <summary>
		/// Gets/sets the Changelist state of the instance.
		/// </summary>
		public byte[] Changelist
		{
			get { return this.changelist; }
			set
			{
				this.ThrowIfReadOnly();
				this.changelist = value;
			}
		}
		#endregion

		#region IEquatable<OperationAuditLogEntry> Implementation
		/// <summary>
		/// Determines whether this instance equals another OperationAuditLogEntry instance.
		/// </summary>
		/// <returns>
		/// True if the instances are equal.
		/// </returns>
		/// <param name="other">The instance to compare.</param>
		[DebuggerStepThrough]
		public bool Equals(OperationAuditLogEntry other)
		{
			if (!base.Equals(other))
			{
				return false;
			}

			return EqualsBuilder.AreEqual(this, other);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Determines whether this instance equals another object instance.
		/// </summary>
		/// <returns>
		/// True if the instances are equal.
		/// </returns>
		/// <param name="obj">The object to compare.</param>
		[DebuggerStepThrough]
		public override bool Equals(object obj)
		{
			return this.Equals(obj as OperationAuditLogEntry);
		}

		#region IEquatable<IOperationAuditLogEntry> Member
		/// <summary>
		/// Determines whether this instance equals another IOperationAuditLogEntry instance.
		/// </summary>
		/// <returns>
		/// True if the instances are equal.
		/// </returns>
		/// <param name="other">The instance to compare.</param>
		/// <remarks>Member explicitly implemented to allow for a strongly-typed, somewhat faster equals comparison.</remarks>
		[DebuggerStepThrough]
		public bool Equals(IOperationAuditLogEntry other)
		{
			return OperationAuditLogEntryMetadata.AreEqual((IOperationAuditLogEntry)this, (IOperationAuditLogEntry)other);
		}
		#endregion

		/// <summary>
		/// Serves as a hash function for this type.
		/// </summary>
		/// <returns>A hash value suited for hashtable algorithms.</returns>
		[DebuggerStepThrough]
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		/// <summary>
		/// Returns a read-only version of this instance.
		/// </summary>
		/// <remarks>This method will cause all composed dom instances to transition into read-only instances.</remarks>
		public OperationAuditLogEntry AsReadOnly()
		{
			this.MakeReadOnly();

			return this;
		}

		/// <summary>
		/// Returns a constant version of this instance.
		/// </summary>
		/// <remarks>This method will cause all composed dom instances to transition into constant instances.</remarks>
		public OperationAuditLogEntry AsConstant()
		{
			this.MakeConstant();

			return this;
		}

		/// <summary>
		/// Creates a new writable copy of this instance.
		/// </summary>
		/// <returns>A new writable copy of the instance.</returns>
		public OperationAuditLogEntry CreateWritableClone()
		{
			return new OperationAuditLogEntry(this);
		}
		#endregion
	}
}
