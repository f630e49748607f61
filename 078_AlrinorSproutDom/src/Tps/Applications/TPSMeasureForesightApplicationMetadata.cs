// Warning: This code is generated. Do not modify by hand.

namespace Alrinor.Sprout.Dom.Tps.Applications
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;

  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class TPSMeasureForesightApplicationMetadata : MetadataObject
  {
    public override IDictionary<String, IPropertyMetadata> Properties
    {
      get { return properties.Value; }
    }

    private static Lazy<IDictionary<String, IPropertyMetadata>>   properties;
    private static EqualsBuilder<ITPSMeasureForesightApplication> EqualsBuilder;

    static TPSMeasureForesightApplicationMetadata ()
    {
      properties = new Lazy<IDictionary<String, IPropertyMetadata>> (CreateProperties);

      var exp = new EqualsBuilder<ITPSMeasureForesightApplication> ()
      .Include ((ITPSMeasureForesightApplication t) => t.Name)
      .Include ((ITPSMeasureForesightApplication t) => t.SdAvgHorizontalAngle)
      .Include ((ITPSMeasureForesightApplication t) => t.SdAvgVerticalAngle)
      .Include ((ITPSMeasureForesightApplication t) => t.SdAvgSlopeDistance)
      .Include ((ITPSMeasureForesightApplication t) => t.SdAvgHorizontalDistance)
      .Include ((ITPSMeasureForesightApplication t) => t.SdAvgVerticalDistance)
      .Include ((ITPSMeasureForesightApplication t) => t.SdHorizontalAngle)
      .Include ((ITPSMeasureForesightApplication t) => t.SdVerticalAngle)
      .Include ((ITPSMeasureForesightApplication t) => t.SdSlopeDistance)
      .Include ((ITPSMeasureForesightApplication t) => t.SdHorizontalDistance)
      .Include ((ITPSMeasureForesightApplication t) => t.SdVerticalDistance)
      .Include ((ITPSMeasureForesightApplication t) => t.ReducedOrientation)
      .Include ((ITPSMeasureForesightApplication t) => t.Parameter)
      .Compile ();
      EqualsBuilder = exp;
    }

    public override Type DomType { get { return typeof (TPSMeasureForesightApplication); } }

    public override Type InterfaceType { get { return typeof (ITPSMeasureForesightApplication); } }

    public static bool AreEqual (ITPSMeasureForesightApplication a, ITPSMeasureForesightApplication b)
    {
      return EqualsBuilder.AreInterfaceEqual (a, b) && ApplicationMetadata.AreEqual (a, b);
    }

    public override bool AreInterfaceEqual (object a, object b)
    {
      return AreEqual (a as ITPSMeasureForesightApplication, b as ITPSMeasureForesightApplication);
    }

    private static Dictionary<String, IPropertyMetadata> CreateProperties ()
    {
      var properties = new Dictionary<String, IPropertyMetadata> (TypeMetadataProvider.Instance.GetMergedProperties (typeof(IApplication)));

      properties.Add ("QT7JgAgxVytgQgl2kbk", new PropertyMetadata<ITPSMeasureForesightApplication, System.String> ("QT7JgAgxVytgQgl2kbk", null, CheckedConstraints<System.String>.Empty, EnforcedConstraints<System.String>.Empty));
      properties.Add ("IxPaAhgCtoN49J3QrDm", new PropertyMetadata<ITPSMeasureForesightApplication, System.Double> ("IxPaAhgCtoN49J3QrDm", new Angle (canBeNegative: true), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty));
      properties.Add ("NpVD5Eg1jDHC96PcYc", new PropertyMetadata<ITPSMeasureForesightApplication, System.Double> ("NpVD5Eg1jDHC96PcYc", new Angle (canBeNegative: true), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty));
      properties.Add ("BPrmmpg2Xm0A7v9ioIt", new PropertyMetadata<ITPSMeasureForesightApplication, System.Double> ("BPrmmpg2Xm0A7v9ioIt", new Distance (), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty));
      properties.Add ("XxAs8ug4M0quUKKGh8K", new PropertyMetadata<ITPSMeasureForesightApplication, System.Double> ("XxAs8ug4M0quUKKGh8K", new Distance (), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty));
      properties.Add ("DHM0dvgjjstlpQKWrDy", new PropertyMetadata<ITPSMeasureForesightApplication, System.Double> ("DHM0dvgjjstlpQKWrDy", new Distance (), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty));
      properties.Add ("Ov90s9gj29ZMAS7ZTO0", new PropertyMetadata<ITPSMeasureForesightApplication, System.Double> ("Ov90s9gj29ZMAS7ZTO0", new Angle (canBeNegative: true), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty));
      properties.Add ("f8ibN0gBhbID9phLCT", new PropertyMetadata<ITPSMeasureForesightApplication, System.Double> ("f8ibN0gBhbID9phLCT", new Angle (canBeNegative: true), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty));
      properties.Add ("cwj0GXgYhUP6gqRdve", new PropertyMetadata<ITPSMeasureForesightApplication, System.Double> ("cwj0GXgYhUP6gqRdve", new Distance (), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty));
      properties.Add ("Iw1vXqg8qrLn7neUcu8", new PropertyMetadata<ITPSMeasureForesightApplication, System.Double> ("Iw1vXqg8qrLn7neUcu8", new Distance (), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty));
      properties.Add ("yRV6mig79Ju2OKS6Xj0", new PropertyMetadata<ITPSMeasureForesightApplication, System.Double> ("yRV6mig79Ju2OKS6Xj0", new Distance (), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty));
      properties.Add ("uxgYvOgL2VSC46b93C1", new PropertyMetadata<ITPSMeasureForesightApplication, System.Double> ("uxgYvOgL2VSC46b93C1", new Angle (canBeNegative: false), CheckedConstraints<System.Double>.Empty, new EnforcedConstraints<System.Double> (new IEnforcableConstraint<System.Double>[] { new DoubleWrapConstraint (-2 * System.Math.PI, 2 * System.Math.PI) })));
      properties.Add ("w8x81iggNaknSwryqN0", new PropertyMetadata<ITPSMeasureForesightApplication, ITPSMeasureForesightParameter> ("w8x81iggNaknSwryqN0", null, CheckedConstraints<ITPSMeasureForesightParameter>.Empty, EnforcedConstraints<ITPSMeasureForesightParameter>.Empty));
      properties.Add ("UpPJWPuYiAPnvSODX", new PropertyMetadata<ITPSMeasureForesightApplication, System.Collections.Generic.List<ITPSMeasureForesight>> ("UpPJWPuYiAPnvSODX", null, CheckedConstraints<System.Collections.Generic.List<ITPSMeasureForesight>>.Empty, EnforcedConstraints<System.Collections.Generic.List<ITPSMeasureForesight>>.Empty));
      properties.Add ("UvOWWqgSPThepsTFMv0", new PropertyMetadata<ITPSMeasureForesightApplication, ITPSMeasureForesightTarget> ("UvOWWqgSPThepsTFMv0", null, CheckedConstraints<ITPSMeasureForesightTarget>.Empty, EnforcedConstraints<ITPSMeasureForesightTarget>.Empty));
      properties.Add ("SAEJ53g9XUN6I78qZL", new PropertyMetadata<ITPSMeasureForesightApplication, System.Collections.Generic.List<ITPSMeasureForesightTarget>> ("SAEJ53g9XUN6I78qZL", null, CheckedConstraints<System.Collections.Generic.List<ITPSMeasureForesightTarget>>.Empty, EnforcedConstraints<System.Collections.Generic.List<ITPSMeasureForesightTarget>>.Empty));

      return properties;
    }
  }
}
