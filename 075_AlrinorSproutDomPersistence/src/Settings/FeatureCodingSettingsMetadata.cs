using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class FeatureCodingSettingsMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    public override IDictionary<string, IPropertyMetadata> Properties 
    { 
      get 
      { 
        return properties.Value; 
      } 
    }

		public override Type DomType
		{
			get { return typeof(FeatureCodingSettings); }
		}

		public override Type InterfaceType
		{
			get { return typeof(IFeatureCodingSettings); }
		}
		private static EqualsBuilder<IFeatureCodingSettings> EqualsBuilder;
    static FeatureCodingSettingsMetadata()
    {
      EqualsBuilder = new EqualsBuilder<IFeatureCodingSettings>().
			Include(c => c.BeginAreaDisplay).
			Include(c => c.BeginCurveDisplay).
			Include(c => c.BeginLineDisplay).
			Include(c => c.BeginSplineDisplay).
			Include(c => c.BeginThreePtCurveDisplay).
			Include(c => c.CenterAreaDisplay).
			Include(c => c.CloseAreaDisplay).
			Include(c => c.ContinueAreaDisplay).
			Include(c => c.ContinueCurveDisplay).
			Include(c => c.ContinueLineDisplay).
			Include(c => c.ContinueSplineDisplay).
			Include(c => c.ContinueThreePtCurveDisplay).
			Include(c => c.EndCurveDisplay).
			Include(c => c.EndLineDisplay).
			Include(c => c.EndSplineDisplay).
			Include(c => c.EndThreePtCurveDisplay).
			Include(c => c.NoneDisplay).
			Include(c => c.ReopenLastAreaDisplay).
			Include(c => c.ReopenLastLineDisplay).
			Include(c => c.CloseLineDisplay).
				Compile();

      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    }

    public static bool AreEqual(IFeatureCodingSettings a, IFeatureCodingSettings b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IFeatureCodingSettings, b as IFeatureCodingSettings);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>{ 
	{"BeginAreaDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("BeginAreaDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"BeginCurveDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("BeginCurveDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"BeginLineDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("BeginLineDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"BeginSplineDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("BeginSplineDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"BeginThreePtCurveDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("BeginThreePtCurveDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"CenterAreaDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("CenterAreaDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"CloseAreaDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("CloseAreaDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"ContinueAreaDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("ContinueAreaDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"ContinueCurveDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("ContinueCurveDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"ContinueLineDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("ContinueLineDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"ContinueSplineDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("ContinueSplineDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"ContinueThreePtCurveDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("ContinueThreePtCurveDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"EndCurveDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("EndCurveDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"EndLineDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("EndLineDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"EndSplineDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("EndSplineDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"EndThreePtCurveDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("EndThreePtCurveDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"NoneDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("NoneDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"ReopenLastAreaDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("ReopenLastAreaDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
	{"ReopenLastLineDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("ReopenLastLineDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)},  
	{"CloseLineDisplay", new PropertyMetadata<IFeatureCodingSettings,string>("CloseLineDisplay", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)} };
    }
  }
}
