/*
 * Describes the persisted coordinate-system-manager settings type to the model layer: it maps the
 * settings interface to its concrete DOM class, publishes a table of property descriptors and
 * supplies interface-level equality. The property table is built once, on the first read of
 * Properties, and then shared by every instance. Equality is configured from the UnitSettings
 * member alone, and the untyped override and the typed static method both reach the same compiled
 * comparison.
 */
namespace Alrinor.Sprout.Dom.Persistence.Settings
{
  [global::System.Serializable]
  [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class CoordinateSystemManagerSettingsMetadata : global::Alrinor.Sprout.Model.MetadataObject
  {
    /// <summary>
    /// Lazy with only a factory uses thread-safe execution-and-publication mode, so concurrent
    /// first reads still call CreateProperties a single time.
    /// </summary>
    private static readonly global::System.Lazy<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>> properties = new global::System.Lazy<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>>(new global::System.Func<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties));
    /// <summary>
    /// Built and compiled once when the type initializes; the lambda is cast to an expression tree
    /// so Include receives the member selector as an expression.
    /// </summary>
    private static readonly global::Alrinor.Sprout.Utility.EqualsBuilder<ICoordinateSystemManagerSettings> EqualsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<ICoordinateSystemManagerSettings>().Include<IUnitSettings>((global::System.Linq.Expressions.Expression<global::System.Func<ICoordinateSystemManagerSettings, IUnitSettings>>)(x => x.UnitSettings)).Compile();
    public override global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> Properties
    {
      get
      {
        return properties.Value;
      }
    }

    public override global::System.Type DomType
    {
      get
      {
        return typeof (global::Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemManagerSettings);
      }
    }

    public override global::System.Type InterfaceType
    {
      get
      {
        return typeof (global::Alrinor.Sprout.Dom.Persistence.Settings.ICoordinateSystemManagerSettings);
      }
    }

    public static bool AreEqual(global::Alrinor.Sprout.Dom.Persistence.Settings.ICoordinateSystemManagerSettings a, global::Alrinor.Sprout.Dom.Persistence.Settings.ICoordinateSystemManagerSettings b)
    {
      return CoordinateSystemManagerSettingsMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <summary>
    /// The `as` casts turn any argument that does not implement the interface, or is null, into
    /// null before it reaches the typed comparison.
    /// </summary>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return CoordinateSystemManagerSettingsMetadata.AreEqual(a as global::Alrinor.Sprout.Dom.Persistence.Settings.ICoordinateSystemManagerSettings, b as global::Alrinor.Sprout.Dom.Persistence.Settings.ICoordinateSystemManagerSettings);
    }

    /// <summary>
    /// The single entry is keyed by the same name it passes to its descriptor, has no measure,
    /// checks UnitSettings against a not-null constraint and enforces nothing.
    /// </summary>
    private static global::System.Collections.Generic.Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
    {
      return new global::System.Collections.Generic.Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>()
      {
        {
          "UnitSettings",
          (global::Alrinor.Sprout.Model.IPropertyMetadata) new global::Alrinor.Sprout.Model.PropertyMetadata<global::Alrinor.Sprout.Dom.Persistence.Settings.ICoordinateSystemManagerSettings, global::Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>("UnitSettings", (global::Alrinor.Sprout.Model.Measures.MeasureBase) null, new global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<global::Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>(new global::Alrinor.Sprout.Model.Constraints.ICheckableConstraint<global::Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>[1]
          {
            (global::Alrinor.Sprout.Model.Constraints.ICheckableConstraint<global::Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>) new global::Alrinor.Sprout.Model.Constraints.NotNullConstraint()
          }), global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<global::Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>.Empty, false)
        }
      };
    }
  }
}
