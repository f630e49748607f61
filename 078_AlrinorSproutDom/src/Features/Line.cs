using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
    [Serializable()]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LineMetadata))]
    public sealed class Line : FeatureEntity, ILine, IEquatable<Line>
    {
        
        private static EqualsBuilder<Line> EqualsBuilder;
        
        private static HashCodeBuilder<Line> HashCodeBuilder;
        
        public override Alrinor.Sprout.Geometry.Contracts.IShape Shape
        {
            get
            {
                return base.Shape;
            }
            set
            {
                if (!Line.IsValidShape(value))
                {
                    throw new ArgumentException("Shape of wrong type.");
                }
                base.Shape = value;
            }
        }
        
        public static bool IsValidShape(Alrinor.Sprout.Geometry.Contracts.IShape shape)
        {
            var typed = shape as Alrinor.Sprout.Geometry.Contracts.ICurve;
            if (typed == null)
            {
                return false;
            }
            return true;
        }
        
        public Line()
        {
        }
        
        public Line(Line other)
        {
            this.CloneFrom(other);
        }

        public bool Equals(Line other)
        {
            if (base.Equals(other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as Line);
        }
        
        public bool Equals(ILine other)
        {
            return LineMetadata.AreEqual(this, other);
        }
        
        // This method only covers the attributes and elements defined
        // directly in Line, you need to merge the state with
        // FeatureEntity.GetHashCode().
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        
        public Line AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }
        
        public Line AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        
        public Line CreateWritableClone()
        {
            return new Line(this);
        }
        
        static Line()
        {
            EqualsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<Line>().Compile();
            HashCodeBuilder = new global::Alrinor.Sprout.Utility.HashCodeBuilder<Line>().Compile();
        }
    }
}
