namespace Alrinor.Sprout.Dom.Analysis {
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[System.SerializableAttribute()]
public sealed class TimeSeriesPointStatisticsMetadata : MetadataObject {
    static TimeSeriesPointStatisticsMetadata() {
        properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        EqualsBuilder = new EqualsBuilder<ITimeSeriesPointStatistics>()
            .Include(obj => obj.Reference)
            .Include(obj => obj.StartDateTime)
            .Include(obj => obj.EndDateTime)
            .Include(obj => obj.NumberOfSamples)
            .Include(obj => obj.StandardDeviation)
            .Include(obj => obj.Average)
            .Include(obj => obj.RootMeanSquareError)
            .Compile();
    }
    
    private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;
    private static Alrinor.Sprout.Utility.EqualsBuilder<ITimeSeriesPointStatistics> EqualsBuilder;
    
    public override IDictionary<string, IPropertyMetadata> Properties {
        get {
            return properties.Value;
        }
    }

    public override Type DomType {
        get {
            return typeof(TimeSeriesPointStatistics);
        }
    }

    public override Type InterfaceType {
        get {
            return typeof(ITimeSeriesPointStatistics);
        }
    }
    
    public static bool AreEqual(ITimeSeriesPointStatistics a, ITimeSeriesPointStatistics b) {
        return EqualsBuilder.AreInterfaceEqual(a, b);
    }
    
    public override bool AreInterfaceEqual(object a, object b) {
        return AreEqual(a as ITimeSeriesPointStatistics, b as ITimeSeriesPointStatistics);
    }
    
    private static Dictionary<string, IPropertyMetadata> CreateProperties() {
        var dict = new Dictionary<string, IPropertyMetadata>();
        dict.Add(nameof(ITimeSeriesPointStatistics.Reference), new PropertyMetadata<ITimeSeriesPointStatistics, ITechnicalPoint>(nameof(ITimeSeriesPointStatistics.Reference), null, new CheckedConstraints<ITechnicalPoint>(new IsNotOfTypeConstraint(typeof(Alrinor.Sprout.Dom.GeometrySurrogate))), EnforcedConstraints<ITechnicalPoint>.Empty));
        dict.Add(nameof(ITimeSeriesPointStatistics.StartDateTime), new PropertyMetadata<ITimeSeriesPointStatistics, System.DateTime>(nameof(ITimeSeriesPointStatistics.StartDateTime), new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty));
        dict.Add(nameof(ITimeSeriesPointStatistics.EndDateTime), new PropertyMetadata<ITimeSeriesPointStatistics, System.DateTime>(nameof(ITimeSeriesPointStatistics.EndDateTime), new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty));
        dict.Add(nameof(ITimeSeriesPointStatistics.NumberOfSamples), new PropertyMetadata<ITimeSeriesPointStatistics, int>(nameof(ITimeSeriesPointStatistics.NumberOfSamples), null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty));
        dict.Add(nameof(ITimeSeriesPointStatistics.StandardDeviation), new PropertyMetadata<ITimeSeriesPointStatistics, Vector3D>(nameof(ITimeSeriesPointStatistics.StandardDeviation), null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty));
        dict.Add(nameof(ITimeSeriesPointStatistics.Average), new PropertyMetadata<ITimeSeriesPointStatistics, Vector3D>(nameof(ITimeSeriesPointStatistics.Average), null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty));
        dict.Add(nameof(ITimeSeriesPointStatistics.RootMeanSquareError), new PropertyMetadata<ITimeSeriesPointStatistics, Vector3D>(nameof(ITimeSeriesPointStatistics.RootMeanSquareError), null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty));
        return dict;
    }
}
}
