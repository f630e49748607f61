using System;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Imaging
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GeoreferencedImageMetadata : MetadataObject
    {
        //---static members---
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);    
        private static EqualsBuilder<IGeoreferencedImage> EqualsBuilder;    
        
        static GeoreferencedImageMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGeoreferencedImage>()
                .Include(x => x.Transformation)
                .Include(x => x.DisplayWidth)
                .Include(x => x.DisplayHeight)
                .Compile();
        }
    
        //---properties---
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
    
        public override Type DomType => typeof(GeoreferencedImage);
    
        public override Type InterfaceType => typeof(IGeoreferencedImage);
        
        //---methods---
        public static bool AreEqual(IGeoreferencedImage a, IGeoreferencedImage b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return ImageMetadata.AreEqual(a, b);
            }

            return false;
        }
    
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGeoreferencedImage, b as IGeoreferencedImage);
        }
        
        //---helper---
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(IImage) }))
            {
                {"Transformation", new PropertyMetadata<IGeoreferencedImage, IImageTransformation>("Transformation", null, CheckedConstraints<IImageTransformation>.Empty, EnforcedConstraints<IImageTransformation>.Empty, false)},
                {"DisplayWidth", new PropertyMetadata<IGeoreferencedImage, int>("DisplayWidth", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)},
                {"DisplayHeight", new PropertyMetadata<IGeoreferencedImage, int>("DisplayHeight", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)},
                {"DisplayBlobKey", new PropertyMetadata<IGeoreferencedImage, string>("DisplayBlobKey", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}
            };
        }
    
        public GeoreferencedImageMetadata()
        {
        }
    }
}
