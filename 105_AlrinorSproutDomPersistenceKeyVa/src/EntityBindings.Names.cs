namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
  internal abstract partial class EntityBindings
  {
    protected const string InvalidBindingToEntityTypeErrorMessage = "The binding of entity type {0} was refused.";

    protected const string CannotOverwriteTableBindingErrorMessage = "Entity type {0} has a table binding already, which is not overwritten.";

    /// <summary>Names of the tables that entity types are bound to.</summary>
    protected static class TableNames
    {
      public const string GenericSettings = "GenericSettings";
    }

    /// <summary>Names of the column families that entity types are bound to.</summary>
    protected static class ColumnFamilyNames
    {
      public const string Properties = "Properties";
    }
  }
}
