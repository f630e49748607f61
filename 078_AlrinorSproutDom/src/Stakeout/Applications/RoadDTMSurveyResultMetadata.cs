using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")] 
    public sealed class RoadDTMSurveyResultMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string,IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<IRoadDTMSurveyResult> EqualsBuilder;

        static RoadDTMSurveyResultMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IRoadDTMSurveyResult>()
             .Include(_ => _.DTMHeight)
             .Include(_ => _.DeltaHeightDTM)
             .Include(_ => _.FlowRatio)
             .Include(_ => _.FlowDirection)
             .Compile();
        }
        
        public override IDictionary<string, IPropertyMetadata> Properties { get { return RoadDTMSurveyResultMetadata.properties.Value;  } }
        public override System.Type DomType { get { return typeof(RoadDTMSurveyResult); } }
        public override System.Type InterfaceType { get { return typeof(IRoadDTMSurveyResult); } }
       
        
        public static bool AreEqual(IRoadDTMSurveyResult a, IRoadDTMSurveyResult b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
                return false;
            return RoadSurveyResultMetadata.AreEqual(a, b);
        }
       
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRoadDTMSurveyResult, b as IRoadDTMSurveyResult);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new System.Type[] { typeof(IRoadSurveyResult) }))
            {
                {
                    nameof(IRoadDTMSurveyResult.DTMHeight),
                    new PropertyMetadata<IRoadDTMSurveyResult, double>(
                        nameof(IRoadDTMSurveyResult.DTMHeight),
                        new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
                },
                {
                    nameof(IRoadDTMSurveyResult.DeltaHeightDTM),
                    new PropertyMetadata<IRoadDTMSurveyResult, double>(
                        nameof(IRoadDTMSurveyResult.DeltaHeightDTM),
                        new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
                },
                {
                    nameof(IRoadDTMSurveyResult.FlowRatio),
                    new PropertyMetadata<IRoadDTMSurveyResult, double>(
                        nameof(IRoadDTMSurveyResult.FlowRatio),
                        new Percentage(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
                },
                {
                    nameof(IRoadDTMSurveyResult.FlowDirection),
                    new PropertyMetadata<IRoadDTMSurveyResult, double>(
                        nameof(IRoadDTMSurveyResult.FlowDirection),
                        new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
                },
            };
        }          
    }  
}
