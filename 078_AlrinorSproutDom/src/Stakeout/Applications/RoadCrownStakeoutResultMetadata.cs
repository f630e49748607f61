namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using Model;
    using System.Collections.Generic;
    using Extensions;
    using Geometry;
    using System.CodeDom.Compiler;
    using Utility;

    /// <summary>DOM class for a Road Crown stakeout result.</summary> 
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RoadCrownStakeoutResultMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        private static readonly EqualsBuilder<IRoadCrownStakeoutResult> EqualsBuilder = new EqualsBuilder<IRoadCrownStakeoutResult>().Compile();

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(RoadCrownStakeoutResult); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IRoadCrownStakeoutResult); }
        }

        public static bool AreEqual(IRoadCrownStakeoutResult a, IRoadCrownStakeoutResult b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b)
                && RoadCrownSurveyResultMetadata.AreEqual(a, b)
                && RoadStakeoutResultMetadata.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRoadCrownStakeoutResult, b as IRoadCrownStakeoutResult);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[]
            {
                typeof(IRoadCrownSurveyResult),
                typeof(IRoadStakeoutResult)
            }));
        }

        public RoadCrownStakeoutResultMetadata()
        {
        }
    }
}
