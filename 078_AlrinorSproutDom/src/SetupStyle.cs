namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Media;
    using Model;
    using Utility;
    using System.CodeDom.Compiler;
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable()]
    [MetadataType(typeof(SetupStyleMetadata))]
    public sealed class SetupStyle : DomainObject, ISetupStyle, IMetadataProvider, IEquatable<ISetupStyle>, IEquatable<SetupStyle> {
        
        [DataMember(Name="c")]
        private Color strokeColor;
        
        public SetupStyle() {
        }
        
        public SetupStyle(SetupStyle other) {
            this.CloneFrom(other);
        }
        
        private static EqualsBuilder<SetupStyle> EqualsBuilder;
        
        private static HashCodeBuilder<SetupStyle> HashCodeBuilder;
        
        public Color StrokeColor {
            get {
                return this.strokeColor;
            }
            set {
                this.ThrowIfReadOnly();
                this.strokeColor = value;
            }
        }
        
        public bool Equals(SetupStyle other) {
            if (((other != null) 
                        && (other.GetType() == this.GetType()))) {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }
        
        public override bool Equals(object obj) {
            return this.Equals((obj as SetupStyle));
        }
        
        public bool Equals(ISetupStyle other) {
            return SetupStyleMetadata.AreEqual(this, other);
        }
        
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        
        public SetupStyle AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }
        
        public SetupStyle AsConstant() {
            this.MakeConstant();
            return this;
        }
        
        public SetupStyle CreateWritableClone() {
            return new SetupStyle(this);
        }
        
        static SetupStyle() {
            EqualsBuilder<SetupStyle> equalsBuilder = new EqualsBuilder<SetupStyle>();
            ParameterExpression x = Expression.Parameter(typeof(SetupStyle), "x");
            EqualsBuilder = equalsBuilder.Include(Expression.Lambda<Func<SetupStyle, Color>>(Expression.Property(x, typeof(SetupStyle).GetMethod("get_StrokeColor")), new ParameterExpression[] {
                            x})).Compile();
            HashCodeBuilder<SetupStyle> hashCodeBuilder = new HashCodeBuilder<SetupStyle>();
            ParameterExpression x0 = Expression.Parameter(typeof(SetupStyle), "x");
            HashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<SetupStyle, Color>>(Expression.Property(x0, typeof(SetupStyle).GetMethod("get_StrokeColor")), new ParameterExpression[] {
                            x0})).Compile();
        }
    }
}
