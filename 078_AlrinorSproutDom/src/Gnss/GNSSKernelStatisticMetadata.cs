namespace Alrinor.Sprout.Dom.Gnss
{
  using System;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Model.Constraints;
  
  [System.Serializable]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GNSSKernelStatisticMetadata : Alrinor.Sprout.Model.MetadataObject
  {
    private static System.Lazy<System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>> properties = new System.Lazy<System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
    
    private static global::Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic> EqualsBuilder;
    
    static GNSSKernelStatisticMetadata()
    {
      {
          global::Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic> equalsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic>();
          var parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__1 = equalsBuilder.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfUsedObservations")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__2 = equalsBuilder__1.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfCommonEpochs")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__3 = equalsBuilder__2.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfUsedEpochs")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__4 = equalsBuilder__3.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfUnknownAmbiguities")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__5 = equalsBuilder__4.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfUnknownCoordinates")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__6 = equalsBuilder__5.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfDifferentialStaticPoints")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__7 = equalsBuilder__6.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfDifferentialKinematicPoints")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__8 = equalsBuilder__7.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfAmbiguityFixedPoints")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__9 = equalsBuilder__8.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfNavigatedStaticPoints")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__10 = equalsBuilder__9.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfNavigatedKinematicPoints")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__11 = equalsBuilder__10.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfEvents")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__12 = equalsBuilder__11.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfTimeTaggedPoints")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__13 = equalsBuilder__12.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, long>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_NumberOfAutomaticPoints")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__14 = equalsBuilder__13.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, global::Alrinor.Sprout.Math.Units.GPSTime>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_FirstCommonEpoch")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__15 = equalsBuilder__14.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, global::Alrinor.Sprout.Math.Units.GPSTime>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_LastCommonEpoch")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__16 = equalsBuilder__15.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, System.DateTime>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_ProcessingStartTime")), parameter));
          parameter = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic), "x");
          var equalsBuilder__17 = equalsBuilder__16.Include(Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, System.TimeSpan>>(Expression.Property(parameter, typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic).GetMethod("get_ProcessingDuration")), parameter));
          EqualsBuilder = equalsBuilder__17.Compile();
      }
    }
    
    public override System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> Properties
    {
      get
      {
        return GNSSKernelStatisticMetadata.properties.Value;
      }
    }
    
    public override System.Type DomType
    {
      get
      {
        return typeof(GNSSKernelStatistic);
      }
    }
    
    public override System.Type InterfaceType
    {
      get
      {
        return typeof(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic);
      }
    }
    
    public static bool AreEqual(global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic a, global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }
    
    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic, b as global::Alrinor.Sprout.Dom.Gnss.IGNSSKernelStatistic);
    }
    
    private static System.Collections.Generic.Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
    {
      return new System.Collections.Generic.Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>()
      {
          { "NumberOfUsedObservations", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfUsedObservations", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "NumberOfCommonEpochs", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfCommonEpochs", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "NumberOfUsedEpochs", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfUsedEpochs", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "NumberOfUnknownAmbiguities", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfUnknownAmbiguities", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "NumberOfUnknownCoordinates", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfUnknownCoordinates", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "NumberOfDifferentialStaticPoints", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfDifferentialStaticPoints", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "NumberOfDifferentialKinematicPoints", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfDifferentialKinematicPoints", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "NumberOfAmbiguityFixedPoints", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfAmbiguityFixedPoints", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "NumberOfNavigatedStaticPoints", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfNavigatedStaticPoints", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "NumberOfNavigatedKinematicPoints", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfNavigatedKinematicPoints", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "NumberOfEvents", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfEvents", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "NumberOfTimeTaggedPoints", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfTimeTaggedPoints", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "NumberOfAutomaticPoints", new PropertyMetadata<IGNSSKernelStatistic, long>("NumberOfAutomaticPoints", null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, setProtected: false) },
          { "FirstCommonEpoch", new PropertyMetadata<IGNSSKernelStatistic, Alrinor.Sprout.Math.Units.GPSTime>("FirstCommonEpoch", new Alrinor.Sprout.Model.Measures.GPSTime(), CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, setProtected: false) },
          { "LastCommonEpoch", new PropertyMetadata<IGNSSKernelStatistic, Alrinor.Sprout.Math.Units.GPSTime>("LastCommonEpoch", new Alrinor.Sprout.Model.Measures.GPSTime(), CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, setProtected: false) },
          { "ProcessingStartTime", new PropertyMetadata<IGNSSKernelStatistic, System.DateTime>("ProcessingStartTime", new Alrinor.Sprout.Model.Measures.DateTime(Alrinor.Sprout.Model.Measures.DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, setProtected: false) },
          { "ProcessingDuration", new PropertyMetadata<IGNSSKernelStatistic, System.TimeSpan>("ProcessingDuration", new Alrinor.Sprout.Model.Measures.TimeSpan(Alrinor.Sprout.Model.Measures.TimeSpanFormat.sec), CheckedConstraints<System.TimeSpan>.Empty, EnforcedConstraints<System.TimeSpan>.Empty, setProtected: false) },
      };
    }
  }
}
