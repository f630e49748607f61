namespace Alrinor.Sprout.Dom.Gnss
{
  using System;

  /// <summary>
  /// Metadata for Alrinor.Sprout.Dom.Gnss.GlonassClock
  /// </summary>
  [SerializableAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GlonassClockMetadata : Alrinor.Sprout.Model.MetadataObject
  {
    #region Fields

    private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;

    private static Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.Gnss.IGlonassClock> EqualsBuilder;

    /// <summary>
    /// Singleton instance of this <see cref="Alrinor.Sprout.Dom.Gnss.GlonassClockMetadata"/>.
    /// </summary>
    internal static Alrinor.Sprout.Dom.Gnss.GlonassClockMetadata Instance;

    #endregion

    #region Constructors

    static GlonassClockMetadata()
    {
      properties = new System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
      Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.Gnss.IGlonassClock> equalsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.Gnss.IGlonassClock>();
      System.Linq.Expressions.ParameterExpression parameter = System.Linq.Expressions.Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.IGlonassClock), "a");
      equalsBuilder = equalsBuilder.Include<ushort>(System.Linq.Expressions.Expression.Lambda<System.Func<IGlonassClock, ushort>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IGlonassClock).GetMethod("get_WN"))
            , parameter));
      parameter = System.Linq.Expressions.Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.IGlonassClock), "a");
      equalsBuilder = equalsBuilder.Include<uint>(System.Linq.Expressions.Expression.Lambda<System.Func<IGlonassClock, uint>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IGlonassClock).GetMethod("get_Toa"))
            , parameter));
      parameter = System.Linq.Expressions.Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.IGlonassClock), "a");
      equalsBuilder = equalsBuilder.Include<byte>(System.Linq.Expressions.Expression.Lambda<System.Func<IGlonassClock, byte>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IGlonassClock).GetMethod("get_TransSlotId"))
            , parameter));
      parameter = System.Linq.Expressions.Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.IGlonassClock), "a");
      equalsBuilder = equalsBuilder.Include<byte>(System.Linq.Expressions.Expression.Lambda<System.Func<IGlonassClock, byte>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IGlonassClock).GetMethod("get_SatType"))
            , parameter));
      parameter = System.Linq.Expressions.Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.IGlonassClock), "a");
      equalsBuilder = equalsBuilder.Include<ushort>(System.Linq.Expressions.Expression.Lambda<System.Func<IGlonassClock, ushort>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IGlonassClock).GetMethod("get_NA"))
            , parameter));
      parameter = System.Linq.Expressions.Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.IGlonassClock), "a");
      equalsBuilder = equalsBuilder.Include<double>(System.Linq.Expressions.Expression.Lambda<System.Func<IGlonassClock, double>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IGlonassClock).GetMethod("get_TauGps"))
            , parameter));
      parameter = System.Linq.Expressions.Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.IGlonassClock), "a");
      equalsBuilder = equalsBuilder.Include<byte>(System.Linq.Expressions.Expression.Lambda<System.Func<IGlonassClock, byte>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IGlonassClock).GetMethod("get_N4"))
            , parameter));
      parameter = System.Linq.Expressions.Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.IGlonassClock), "a");
      equalsBuilder = equalsBuilder.Include<byte>(System.Linq.Expressions.Expression.Lambda<System.Func<IGlonassClock, byte>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IGlonassClock).GetMethod("get_KP"))
            , parameter));
      parameter = System.Linq.Expressions.Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.IGlonassClock), "a");
      equalsBuilder = equalsBuilder.Include<double>(System.Linq.Expressions.Expression.Lambda<System.Func<IGlonassClock, double>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IGlonassClock).GetMethod("get_TauGlonass"))
            , parameter));
      parameter = System.Linq.Expressions.Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.IGlonassClock), "a");
      equalsBuilder = equalsBuilder.Include<double>(System.Linq.Expressions.Expression.Lambda<System.Func<IGlonassClock, double>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IGlonassClock).GetMethod("get_B1"))
            , parameter));
      parameter = System.Linq.Expressions.Expression.Parameter(typeof(Alrinor.Sprout.Dom.Gnss.IGlonassClock), "a");
      equalsBuilder = equalsBuilder.Include<double>(System.Linq.Expressions.Expression.Lambda<System.Func<IGlonassClock, double>>(System.Linq.Expressions.Expression.Property(parameter, typeof(IGlonassClock).GetMethod("get_B2"))
            , parameter));
      EqualsBuilder = equalsBuilder.Compile();
    }

    public GlonassClockMetadata()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// The collection of metadata for the properties in <see cref="Alrinor.Sprout.Dom.Gnss.GlonassClock"/>.
    /// </summary>
    public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties
    {
      get
      {
        return properties.Value;
      }
    }

    /// <summary>
    /// The implementing type for this <see cref="Alrinor.Sprout.Dom.Gnss.GlonassClockMetadata"/>.
    /// </summary>
    public override System.Type DomType
    {
      get
      {
        return typeof(Alrinor.Sprout.Dom.Gnss.GlonassClock);
      }
    }

    /// <summary>
    /// The implemented type for this <see cref="Alrinor.Sprout.Dom.Gnss.GlonassClockMetadata"/>.
    /// </summary>
    public override System.Type InterfaceType
    {
      get
      {
        return typeof(Alrinor.Sprout.Dom.Gnss.IGlonassClock);
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Determines if two <see cref="Alrinor.Sprout.Dom.Gnss.GlonassClock"/> instances are equal.
    /// </summary>
    /// <param name="a">The first <see cref="Alrinor.Sprout.Dom.Gnss.GlonassClock"/> to compare.</param>
    /// <param name="b">The second <see cref="Alrinor.Sprout.Dom.Gnss.GlonassClock"/> to compare.</param>
    public static bool AreEqual(Alrinor.Sprout.Dom.Gnss.IGlonassClock a, Alrinor.Sprout.Dom.Gnss.IGlonassClock b)
    {
      return Alrinor.Sprout.Dom.Gnss.GlonassClockMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <summary>
    /// Determines if two <see cref="Alrinor.Sprout.Dom.Gnss.GlonassClock"/> instances are equal.
    /// </summary>
    /// <param name="a">The first <see cref="Alrinor.Sprout.Dom.Gnss.GlonassClock"/> to compare.</param>
    /// <param name="b">The second <see cref="Alrinor.Sprout.Dom.Gnss.GlonassClock"/> to compare.</param>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return Alrinor.Sprout.Dom.Gnss.GlonassClockMetadata.AreEqual(a as Alrinor.Sprout.Dom.Gnss.IGlonassClock, b as Alrinor.Sprout.Dom.Gnss.IGlonassClock);
    }

    private static System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
    {
      return new System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>
        {
          { nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.WN), new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Gnss.IGlonassClock, System.UInt16>(
            name: nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.WN),
            measure: default(Alrinor.Sprout.Model.Measures.MeasureBase),
            checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.UInt16>.Empty,
            enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.UInt16>.Empty
            
            ) },
          { nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.Toa), new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Gnss.IGlonassClock, System.UInt32>(
            name: nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.Toa),
            measure: default(Alrinor.Sprout.Model.Measures.MeasureBase),
            checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.UInt32>.Empty,
            enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.UInt32>.Empty
            
            ) },
          { nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.TransSlotId), new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Gnss.IGlonassClock, System.Byte>(
            name: nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.TransSlotId),
            measure: default(Alrinor.Sprout.Model.Measures.MeasureBase),
            checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Byte>.Empty,
            enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Byte>.Empty
            
            ) },
          { nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.SatType), new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Gnss.IGlonassClock, System.Byte>(
            name: nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.SatType),
            measure: default(Alrinor.Sprout.Model.Measures.MeasureBase),
            checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Byte>.Empty,
            enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Byte>.Empty
            
            ) },
          { nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.NA), new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Gnss.IGlonassClock, System.UInt16>(
            name: nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.NA),
            measure: default(Alrinor.Sprout.Model.Measures.MeasureBase),
            checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.UInt16>.Empty,
            enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.UInt16>.Empty
            
            ) },
          { nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.TauGps), new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Gnss.IGlonassClock, System.Double>(
            name: nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.TauGps),
            measure: default(Alrinor.Sprout.Model.Measures.MeasureBase),
            checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty,
            enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty
            
            ) },
          { nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.N4), new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Gnss.IGlonassClock, System.Byte>(
            name: nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.N4),
            measure: default(Alrinor.Sprout.Model.Measures.MeasureBase),
            checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Byte>.Empty,
            enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Byte>.Empty
            
            ) },
          { nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.KP), new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Gnss.IGlonassClock, System.Byte>(
            name: nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.KP),
            measure: default(Alrinor.Sprout.Model.Measures.MeasureBase),
            checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Byte>.Empty,
            enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Byte>.Empty
            
            ) },
          { nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.TauGlonass), new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Gnss.IGlonassClock, System.Double>(
            name: nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.TauGlonass),
            measure: default(Alrinor.Sprout.Model.Measures.MeasureBase),
            checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty,
            enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty
            
            ) },
          { nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.B1), new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Gnss.IGlonassClock, System.Double>(
            name: nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.B1),
            measure: default(Alrinor.Sprout.Model.Measures.MeasureBase),
            checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty,
            enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty
            
            ) },
          { nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.B2), new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Gnss.IGlonassClock, System.Double>(
            name: nameof(Alrinor.Sprout.Dom.Gnss.IGlonassClock.B2),
            measure: default(Alrinor.Sprout.Model.Measures.MeasureBase),
            checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty,
            enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty
            
            ) }
        };
    }
    #endregion
  }
}
