using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
    [Serializable()]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class LineMetadata : MetadataObject
    {
        
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        
        private static EqualsBuilder<ILine> EqualsBuilder;

        static LineMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<ILine>().Compile();
        }
        
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }
        
        public override Type DomType
        {
            get
            {
                return typeof(Line);
            }
        }
        
        public override Type InterfaceType
        {
            get
            {
                return typeof(ILine);
            }
        }
        
        public static bool AreEqual(ILine a, ILine b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return FeatureMetadata.AreEqual(a, b);
            }
            return false;
        }
        
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ILine, b as ILine);
        }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(FeatureMetadata)));
        }

        public LineMetadata()
        {
        }
    }
}
