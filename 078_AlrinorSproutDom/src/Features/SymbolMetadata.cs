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
    public sealed class SymbolMetadata : MetadataObject
    {
        
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        
        private static EqualsBuilder<ISymbol> EqualsBuilder;

        static SymbolMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<ISymbol>().Compile();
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
                return typeof(Symbol);
            }
        }
        
        public override Type InterfaceType
        {
            get
            {
                return typeof(ISymbol);
            }
        }
        
        public static bool AreEqual(ISymbol a, ISymbol b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return FeatureMetadata.AreEqual(a, b);
            }
            return false;
        }
        
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ISymbol, b as ISymbol);
        }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(FeatureMetadata)));
        }

        public SymbolMetadata()
        {
        }
    }
}
