using System;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// Encapsulates an image that is georeferenced under a given transformation.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GeoreferencedImageMetadata))]
    public sealed class GeoreferencedImage : Image, IGeoreferencedImage, IEquatable<IGeoreferencedImage>, IEquatable<GeoreferencedImage>
    {
        //---members---
        [DataMember(Name = "T")]
        private IImageTransformation transformation;

        [DataMember(Name = "dw")]
        private int displayWidth;
    
        [DataMember(Name = "dh")]
        private int displayHeight;

        [DataMember(Name = "dbk")]
        private string displayBlobKey;
    
        //---properties---
        public IImageTransformation Transformation 
        {
            get => transformation;

            set
            {
                ThrowIfReadOnly();
                transformation = value;
            }
        }

        public int DisplayWidth 
        {
            get => displayWidth;

            set
            {
                ThrowIfReadOnly();
                displayWidth = value;
            }
        }

        public int DisplayHeight 
        {
            get => displayHeight;

            set
            {
                ThrowIfReadOnly();
                displayHeight = value;
            }
        }

        public string DisplayBlobKey 
        {
            get => displayBlobKey;

            set
            {
                ThrowIfReadOnly();
                displayBlobKey = value;
            }
        }
    
        //---constructors---
        public GeoreferencedImage()
        {
        }
        
        public GeoreferencedImage(GeoreferencedImage other)
        {
            CloneFrom(other);
        }

        // A georeferenced image made from a plain image (its image data copied); for 042's georeferencing wizard.
        public GeoreferencedImage(Image image) : base(image)
        {
        }
    
        //---methods---
        public bool Equals(GeoreferencedImage other)
        {
            if (base.Equals(other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }
    
            return false;
        }
    
        public override bool Equals(object obj)
        {
            return Equals(obj as GeoreferencedImage);
        }
    
        public bool Equals(IGeoreferencedImage other)
        {
            return GeoreferencedImageMetadata.AreEqual(this, other);
        }
    
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public GeoreferencedImage AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public GeoreferencedImage AsConstant()
        {
            MakeConstant();
            return this;
        }

        public GeoreferencedImage CreateWritableClone()
        {
            return new GeoreferencedImage(this);
        }
    
        //---static members---
        private static EqualsBuilder<GeoreferencedImage> EqualsBuilder; 
        private static HashCodeBuilder<GeoreferencedImage> HashCodeBuilder;    
        
        static GeoreferencedImage()
        {
            EqualsBuilder = new EqualsBuilder<GeoreferencedImage>()
                .Include(x => x.Transformation)
                .Include(x => x.DisplayWidth)
                .Include(x => x.DisplayHeight)
                .Compile();
        
            HashCodeBuilder = new HashCodeBuilder<GeoreferencedImage>()
                .Include(x => x.Transformation)
                .Include(x => x.DisplayWidth)
                .Include(x => x.DisplayHeight)
                .Compile();
        }
    }
}
