using System;
using System.CodeDom.Compiler;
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
    [MetadataType(typeof(LabelMetadata))]
    public sealed class Label : FeatureEntity, ILabel, IEquatable<Label>
    {
        
        private static EqualsBuilder<Label> EqualsBuilder;
        
        private static HashCodeBuilder<Label> HashCodeBuilder;
        
        public override Alrinor.Sprout.Geometry.Contracts.IShape Shape
        {
            get
            {
                return base.Shape;
            }
            set
            {
                if (!Label.IsValidShape(value))
                {
                    throw new ArgumentException("Shape of wrong type.");
                }
                base.Shape = value;
            }
        }
        
        public static bool IsValidShape(Alrinor.Sprout.Geometry.Contracts.IShape shape)
        {
            var typed = shape as Alrinor.Sprout.Geometry.Shapes.Label;
            if (typed == null)
            {
                return false;
            }
            return true;
        }
        
        public Label()
        {
        }
        
        public Label(Label other)
        {
            this.CloneFrom(other);
        }

        public bool Equals(Label other)
        {
            if (base.Equals(other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }
        
        public override bool Equals(object obj)
        {
            return this.Equals(obj as Label);
        }
        
        public bool Equals(ILabel other)
        {
            return LabelMetadata.AreEqual(this, other);
        }
        
        // This method only covers the attributes and elements defined
        // directly in Label, you need to merge the state with
        // FeatureEntity.GetHashCode().
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        
        public Label AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }
        
        public Label AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        
        public Label CreateWritableClone()
        {
            return new Label(this);
        }
        
        static Label()
        {
            EqualsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<Label>().Compile();
            HashCodeBuilder = new global::Alrinor.Sprout.Utility.HashCodeBuilder<Label>().Compile();
        }
    }
}
