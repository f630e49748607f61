namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
   using System;
   using System.CodeDom.Compiler;
   using System.Collections.Generic;
   using Alrinor.Sprout.Extensions;
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Model.Constraints;
   using Alrinor.Sprout.Model.Measures;
   using Alrinor.Sprout.Utility;
   
   [Serializable]
   [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class RoadLayerSurveyResultMetadata : MetadataObject
   {
      #region Variables
      
      private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
      private static EqualsBuilder<IRoadLayerSurveyResult> EqualsBuilder;
      
      #endregion Variables
      
      #region Constructor(s)

      static RoadLayerSurveyResultMetadata()
      {
         properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
         EqualsBuilder = new EqualsBuilder<IRoadLayerSurveyResult>()
            .Include(i => i.DeltaHeightLeftStringline)
            .Include(i => i.DeltaHeightRightStringline)
            .Include(i => i.DeltaHeightLayer)
            .Include(i => i.OffsetLeftStringline)
            .Include(i => i.OffsetRightStringline)
            .Include(i => i.OffsetLayer)
            .Include(i => i.PerpendicularOffset)
            .Include(i => i.SurfaceGradeRatio)
            .Compile();
      }
      
      #endregion Constructor(s)
      
      #region Method(s)
      
      public override IDictionary<string, IPropertyMetadata> Properties
      {
         get { return properties.Value; }
      }

      public override Type DomType
      {
         get { return typeof (RoadLayerSurveyResult); }
      }

      public override Type InterfaceType
      {
         get { return typeof (IRoadLayerSurveyResult); }
      }

      public static bool AreEqual(IRoadLayerSurveyResult a, IRoadLayerSurveyResult b)
      {
         if (ReferenceEquals(a, b))
         {
            return true;
         }
         if (EqualsBuilder.AreInterfaceEqual(a, b))
         {
            return RoadSurveyResultMetadata.AreEqual(a, b);
         }
         return false;
      }

      public override bool AreInterfaceEqual(object a, object b)
      {
         return AreEqual(a as IRoadLayerSurveyResult, b as IRoadLayerSurveyResult);
      }

      private static Dictionary<string, IPropertyMetadata> CreateProperties()
      {
         return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(IRoadSurveyResult) }))
         {
            { "DeltaHeightLeftStringline", new PropertyMetadata<IRoadLayerSurveyResult, double>("DeltaHeightLeftStringline", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { "DeltaHeightRightStringline", new PropertyMetadata<IRoadLayerSurveyResult, double>("DeltaHeightRightStringline", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { "DeltaHeightLayer", new PropertyMetadata<IRoadLayerSurveyResult, double>("DeltaHeightLayer", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { "OffsetLeftStringline", new PropertyMetadata<IRoadLayerSurveyResult, double>("OffsetLeftStringline", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { "OffsetRightStringline", new PropertyMetadata<IRoadLayerSurveyResult, double>("OffsetRightStringline", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { "OffsetLayer", new PropertyMetadata<IRoadLayerSurveyResult, double>("OffsetLayer", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { "PerpendicularOffset", new PropertyMetadata<IRoadLayerSurveyResult, double>("PerpendicularOffset", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { "SurfaceGradeRatio", new PropertyMetadata<IRoadLayerSurveyResult, double>("SurfaceGradeRatio", new Percentage(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }
         };
      }
      
      #endregion Method(s)
   }
}
