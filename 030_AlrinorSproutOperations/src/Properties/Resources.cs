/*
 * Holds fixed English message, display-name and audit-log texts as static read-only properties,
 * each returning the same literal on every read. Several carry composite-format placeholders ({0},
 * {1}, {2}) that must be filled in before display.
 */
namespace Alrinor.Sprout.Operations.Properties
{
	/// <summary>
	/// The part's message and audit-log texts that its callers read (the obfuscated designer beside this file is left out).
	/// </summary>
	public static class Resources
	{
		public static string Entity => "entity";

		/// <summary>
		/// {0} takes the actual type and {1} the expected one, in the order the sentence reads.
		/// </summary>
		public static string EntityIsOfFalseType => "The entity is of type {0}, but {1} is expected.";

		public static string DeleteOperationsDisplayName => "delete";

		public static string OperationNameReverseAlignmentDirectionOperation => "reverse-alignment-direction";

		public static string AuditLogCscsModel => "copy-cscs-model";

		public static string AuditLogMoveTemplates => "move-templates";

		/// <summary>
		/// The Null* values read as identifiers rather than sentences, and this one names two of
		/// them at once.
		/// </summary>
		public static string NullCatalogSourceAndCscsModel => "catalogSource and cscsModel";

		public static string NullCscsModel => "cscsModel";

		public static string NullGeoidModel => "geoidModel";

		public static string NullOperationUnit => "operationUnit";

		public static string NullMaintenanceManager => "maintenanceManager";

		public static string NullCatalogOperationUnitProvider => "sourceProvider";

		public static string AuditLogEntryKindDataModification => "data-modification";

		/// <summary>
		/// Three placeholders: {0} the entity, {1} the old value and {2} the new one, in sentence
		/// order.
		/// </summary>
		public static string StatusUpdatingModifiedEntity => "{0} was changed from {1} to {2} by another operation.";

		/// <summary>
		/// Shares the value "entity" with the Entity property above.
		/// </summary>
		public static string ModifiedEntityOldKey => "entity";

		public static string ModifiedEntityModifiedPropertyKey => "modified-properties";

		/// <summary>
		/// {0} is the duplicate point id, shown between single quotes.
		/// </summary>
		public static string Feedback_PointIdNotUniqueError => "The point id '{0}' is already used by another point.";

		public static string Rank5CreatedFormat => "The abstract point {0} is removed, no point refers to it any more.";

		public static string ErrorInconsistentSetupRelation => "The point {0} already holds a measurement from setup {1}.";

		public static string OperationTPSInstrumentSetupPointNotFound => "The point {0} already holds a measurement from setup {1}.";

		public static string OperationModifyTPSInstrumentSetupWith0Crs => "The station position is not in a local grid (coordinate system {0}).";

		public static string StringCreateTpsTraverseApplication => "create-tps-traverse-application";
	}
}
