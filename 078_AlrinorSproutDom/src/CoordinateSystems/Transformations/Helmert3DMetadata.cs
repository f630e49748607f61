namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
  // resharper disable all
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using System.Reflection;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;
  // ReSharper restore all

  /// <summary>
  /// Predefined property and validation information for the <see cref="IHelmert3D" />.
  /// </summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  public sealed class Helmert3DMetadata : MetadataObject
  {
    /// <summary>
    /// Store constant property data for lazy initialization.
    /// </summary>
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static EqualsBuilder<IHelmert3D> EqualsBuilder;

    /// <summary>
    /// Initializes static members of the <see cref="Helmert3DMetadata"/> class.
    /// </summary>
    static Helmert3DMetadata()
    {
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

      var equalsBuilder = new EqualsBuilder<IHelmert3D>();

      var parameter = Expression.Parameter(typeof(IHelmert3D), "x");
      equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IHelmert3D, TransformationModelKind>>(Expression.Property(parameter, typeof(IHelmert3D).GetMethod("get_ModelKind", new Type[] { })), new[] { parameter }));
      parameter = Expression.Parameter(typeof(IHelmert3D), "x");
      equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IHelmert3D, HeightKind>>(Expression.Property(parameter, typeof(IHelmert3D).GetMethod("get_HeightKind", new Type[] { })), new[] { parameter }));
      parameter = Expression.Parameter(typeof(IHelmert3D), "x");
      equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IHelmert3D, Vector3D>>(Expression.Property(parameter, typeof(IHelmert3D).GetMethod("get_RotationOrigin", new Type[] { })), new[] { parameter }));
      parameter = Expression.Parameter(typeof(IHelmert3D), "x");
      equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IHelmert3D, Vector3D>>(Expression.Property(parameter, typeof(IHelmert3D).GetMethod("get_Rotation", new Type[] { })), new[] { parameter }));
      parameter = Expression.Parameter(typeof(IHelmert3D), "x");
      equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IHelmert3D, Vector3D>>(Expression.Property(parameter, typeof(IHelmert3D).GetMethod("get_Shift", new Type[] { })), new[] { parameter }));
      parameter = Expression.Parameter(typeof(IHelmert3D), "x");
      equalsBuilder = equalsBuilder.IncludeWithPrecision(Expression.Lambda<Func<IHelmert3D, double>>(Expression.Property(parameter, typeof(IHelmert3D).GetMethod("get_Scale", new Type[] { })), new[] { parameter }), 12);
      parameter = Expression.Parameter(typeof(IHelmert3D), "x");
      equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IHelmert3D, Vector3D>>(Expression.Property(parameter, typeof(IHelmert3D).GetMethod("get_StandardDeviationRotationOrigin", new Type[] { })), new[] { parameter }));
      parameter = Expression.Parameter(typeof(IHelmert3D), "x");
      equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IHelmert3D, Vector3D>>(Expression.Property(parameter, typeof(IHelmert3D).GetMethod("get_StandardDeviationRotation", new Type[] { })), new[] { parameter }));
      parameter = Expression.Parameter(typeof(IHelmert3D), "x");
      equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IHelmert3D, Vector3D>>(Expression.Property(parameter, typeof(IHelmert3D).GetMethod("get_StandardDeviationShift", new Type[] { })), new[] { parameter }));
      parameter = Expression.Parameter(typeof(IHelmert3D), "x");
      equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IHelmert3D, double>>(Expression.Property(parameter, typeof(IHelmert3D).GetMethod("get_StandardDeviationScale", new Type[] { })), new[] { parameter }));
      EqualsBuilder = equalsBuilder.Compile();
    }

    /// <summary>
    /// Gets the metadata of all properties defined by the <see cref="IHelmert3D" />.
    /// </summary>
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get { return properties.Value; }
    }

    /// <summary>
    /// Gets the type that is described by this metadata.
    /// </summary>
    public override Type DomType
    {
      get { return typeof(Helmert3D); }
    }

    /// <summary>
    /// Gets the type of the interface that is described by this metadata.
    /// </summary>
    public override Type InterfaceType
    {
      get { return typeof(IHelmert3D); }
    }

    /// <summary>
    /// Static method which checks whether two given objects are equal.
    /// </summary>
    /// <param name="a">The first <see cref="IHelmert3D" /> object.</param>
    /// <param name="b">The second <see cref="IHelmert3D" /> object.</param>
    /// <returns>True, if the objects are equal; otherwise, false.</returns>
    public static bool AreEqual(IHelmert3D a, IHelmert3D b)
    {
      if (EqualsBuilder.AreInterfaceEqual(a, b))
      {
        return TransformationParamMetadata.AreEqual(a, b);
      }

      return false;
    }

    /// <summary>
    /// Static method which checks whether two given objects of type <see cref="IHelmert3D" /> are equal.
    /// </summary>
    /// <param name="a">The first <see cref="IHelmert3D" /> object.</param>
    /// <param name="b">The second <see cref="IHelmert3D" /> object.</param>
    /// <returns>True, if the objects are equal; otherwise, false.</returns>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IHelmert3D, b as IHelmert3D);
    }

    /// <summary>
    /// Create the mapping of property names to property metadata.
    /// </summary>
    /// <returns>The mapping.</returns>
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(ITransformationParam))){
        { "ModelKind", new PropertyMetadata<IHelmert3D, TransformationModelKind>("ModelKind", null, CheckedConstraints<TransformationModelKind>.Empty, EnforcedConstraints<TransformationModelKind>.Empty, false)}, 
        { "HeightKind", new PropertyMetadata<IHelmert3D, HeightKind>("HeightKind", null, CheckedConstraints<HeightKind>.Empty, EnforcedConstraints<HeightKind>.Empty, false)}, 
        { "RotationOrigin", new PropertyMetadata<IHelmert3D, Vector3D>("RotationOrigin", null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false)}, 
        { "Rotation", new PropertyMetadata<IHelmert3D, Vector3D>("Rotation", null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false)}, 
        { "Shift", new PropertyMetadata<IHelmert3D, Vector3D>("Shift", null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false)}, 
        { "Scale", new PropertyMetadata<IHelmert3D, double>("Scale", new Scale(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)}, 
        { "StandardDeviationRotationOrigin", new PropertyMetadata<IHelmert3D, Vector3D>("StandardDeviationRotationOrigin", null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false)}, 
        { "StandardDeviationRotation", new PropertyMetadata<IHelmert3D, Vector3D>("StandardDeviationRotation", null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false)}, 
        { "StandardDeviationShift", new PropertyMetadata<IHelmert3D, Vector3D>("StandardDeviationShift", null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false)}, 
        { "StandardDeviationScale", new PropertyMetadata<IHelmert3D, double>("StandardDeviationScale", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)}, 
      };
    }
  }
}
