namespace Alrinor.Sprout.Dom
{
	using System;
	using System.Collections.Generic;
	using System.CodeDom.Compiler;
	using System.Diagnostics;
	using Dom;
	using Extensions;
	using Model;
	using Model.Constraints;
	using Model.Measures;
	using Utility;

	/// <summary>
	/// Provides metadata information about the OperationAuditLogEntry type.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed class OperationAuditLogEntryMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties, true);

		/// <summary> EqualsBuilder for the IOperationAuditLogEntry interface </summary>
		private static readonly EqualsBuilder<IOperationAuditLogEntry> EqualsBuilder = new EqualsBuilder<IOperationAuditLogEntry>()
			.Include(t => t.CanUndo)
			.Include(t => t.CanRedo)
			.Include(t => t.Undone)
			.Compile();

		/// <summary>
		/// Gets the listing of all properties.
		/// </summary>
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		/// <summary>
		/// Gets the Dom type declaration.
		/// </summary>
		public override Type DomType
		{
			get { return typeof(OperationAuditLogEntry);}
		}

		/// <summary>
		/// Gets the interface type declaration.
		/// </summary>
		public override Type InterfaceType
		{
			get { return typeof(IOperationAuditLogEntry);}
		}

		#region Public Methods
		/// <summary>
		/// Determines whether two instances of IOperationAuditLogEntry are equal.
		/// </summary>
		/// <param name="a">The first object to compare.</param>
		/// <param name="b">The second object to compare.</param>
		/// <returns>True if the instances are equal.</returns>
		[DebuggerStepThrough]
		public static bool AreEqual(IOperationAuditLogEntry a, IOperationAuditLogEntry b)
		{
			if (!OperationAuditLogEntryMetadata.EqualsBuilder.AreInterfaceEqual(a, b))
			{
				return false;
			}

			return AuditLogEntryMetadata.AreEqual((IAuditLogEntry)a, (IAuditLogEntry)b);
		}
		#endregion

		/// <summary>
		/// Determines whether two instances of IOperationAuditLogEntry are equal.
		/// </summary>
		/// <param name="a">The first object to compare.</param>
		/// <param name="b">The second object to compare.</param>
		/// <returns>True if the instances are equal.</returns>
		[DebuggerStepThrough]
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IOperationAuditLogEntry, b as IOperationAuditLogEntry);
		}

		#region Private Methods
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			var properties = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(AuditLogEntry)));

			properties.Add("CanUndo", new PropertyMetadata<IOperationAuditLogEntry, bool>(
				name: "CanUndo",
				measure: null,
				checkedConstraints: CheckedConstraints<bool>.Empty,
				enforcedConstraints: EnforcedConstraints<bool>.Empty
				
			));

			properties.Add("CanRedo", new PropertyMetadata<IOperationAuditLogEntry, bool>(
				name: "CanRedo",
				measure: null,
				checkedConstraints: CheckedConstraints<bool>.Empty,
				enforcedConstraints: EnforcedConstraints<bool>.Empty
				
			));

			properties.Add("Undone", new PropertyMetadata<IOperationAuditLogEntry, bool>(
				name: "Undone",
				measure: null,
				checkedConstraints: CheckedConstraints<bool>.Empty,
				enforcedConstraints: EnforcedConstraints<bool>.Empty
				
			));

			properties.Add("Operation", new PropertyMetadata<IOperationAuditLogEntry, byte[]>(
				name: "Operation",
				measure: null,
				checkedConstraints: new CheckedConstraints<byte[]>(new NotNullConstraint()),
				enforcedConstraints: EnforcedConstraints<byte[]>.Empty
				
			));

			properties.Add("Changelist", new PropertyMetadata<IOperationAuditLogEntry, byte[]>(
				name: "Changelist",
				measure: null,
				checkedConstraints: CheckedConstraints<byte[]>.Empty,
				enforcedConstraints: EnforcedConstraints<byte[]>.Empty
				
			));

			return properties;
		}
		#endregion
	}
}
