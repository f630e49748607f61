namespace Alrinor.Sprout.Dom.Stakeout.Applications {
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [MetadataType(typeof(RoadDTMStakeoutResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RoadDTMStakeoutResult : RoadDTMSurveyResult, IRoadDTMStakeoutResult, IEquatable<IStakeoutResult>, IEquatable<IPointSurveyResult>, IEquatable<IRoadSurveyResult>, IEquatable<IRoadStakeoutResult>, IEquatable<IRoadDTMSurveyResult>, IEquatable<IRoadDTMStakeoutResult>, IEquatable<RoadDTMStakeoutResult> {
        [DataMember(Name = "DP")]
        private IPosition designPosition;
        [DataMember(Name = "dn")]
        private double deltaNorthing;
        [DataMember(Name = "de")]
        private double deltaEasting;
        [DataMember(Name = "dh")]
        private double deltaHeight;
        [DataMember(Name = "sd")]
        private double slopeDistance;
        [DataMember(Name = "vd")]
        private double verticalDistance;
        [DataMember(Name = "hd")]
        private double horizontalDistance;
        [DataMember(Name = "az")]
        private double azimuth;
        private static EqualsBuilder<RoadDTMStakeoutResult> EqualsBuilder;
        private static HashCodeBuilder<RoadDTMStakeoutResult> HashCodeBuilder;

        static RoadDTMStakeoutResult() {
            {
                var builder = new EqualsBuilder<RoadDTMStakeoutResult>();
                var parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, IPosition>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_DesignPosition", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_DeltaNorthing", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_DeltaEasting", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_DeltaHeight", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_SlopeDistance", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_VerticalDistance", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_HorizontalDistance", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                EqualsBuilder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_Azimuth", new Type[] { })), new ParameterExpression[] { parameter })).Compile();
            }
            {
                var builder = new HashCodeBuilder<RoadDTMStakeoutResult>();
                var parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, IPosition>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_DesignPosition", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_DeltaNorthing", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_DeltaEasting", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_DeltaHeight", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_SlopeDistance", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_VerticalDistance", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                builder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_HorizontalDistance", new Type[] { })), new ParameterExpression[] { parameter }));
                parameter = Expression.Parameter(typeof(RoadDTMStakeoutResult), "x");
                HashCodeBuilder = builder.Include(Expression.Lambda<Func<RoadDTMStakeoutResult, double>>(Expression.Property(parameter, typeof(RoadDTMStakeoutResult).GetMethod("get_Azimuth", new Type[] { })), new ParameterExpression[] { parameter })).Compile();
            }
        }

        public RoadDTMStakeoutResult() {
            this.deltaNorthing = double.NaN;
            this.deltaEasting = double.NaN;
            this.deltaHeight = double.NaN;
            this.slopeDistance = double.NaN;
            this.verticalDistance = double.NaN;
            this.horizontalDistance = double.NaN;
            this.azimuth = double.NaN;
        }

        public RoadDTMStakeoutResult(RoadDTMStakeoutResult other) {
            this.deltaNorthing = double.NaN;
            this.deltaEasting = double.NaN;
            this.deltaHeight = double.NaN;
            this.slopeDistance = double.NaN;
            this.verticalDistance = double.NaN;
            this.horizontalDistance = double.NaN;
            this.azimuth = double.NaN;
            CloneFrom(other);
        }

        public IPosition DesignPosition {
            get { return designPosition; }
            set {
                ThrowIfReadOnly();
                designPosition = value;
            }
        }

        public double DeltaNorthing {
            get { return deltaNorthing; }
            set {
                ThrowIfReadOnly();
                deltaNorthing = value;
            }
        }

        public double DeltaEasting {
            get { return deltaEasting; }
            set {
                ThrowIfReadOnly();
                deltaEasting = value;
            }
        }

        public double DeltaHeight {
            get { return deltaHeight; }
            set {
                ThrowIfReadOnly();
                deltaHeight = value;
            }
        }

        public double SlopeDistance {
            get { return slopeDistance; }
            set {
                ThrowIfReadOnly();
                slopeDistance = value;
            }
        }

        public double VerticalDistance {
            get { return verticalDistance; }
            set {
                ThrowIfReadOnly();
                verticalDistance = value;
            }
        }

        public double HorizontalDistance {
            get { return horizontalDistance; }
            set {
                ThrowIfReadOnly();
                horizontalDistance = value;
            }
        }

        public double Azimuth {
            get { return azimuth; }
            set {
                ThrowIfReadOnly();
                azimuth = value;
            }
        }

        public bool Equals(RoadDTMStakeoutResult other) {
            if (base.Equals((RoadDTMSurveyResult)other)) {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }

        public override bool Equals(object obj) {
            return this.Equals(obj as RoadDTMStakeoutResult);
        }

        public bool Equals(IRoadStakeoutResult other) {
            return RoadStakeoutResultMetadata.AreEqual(this, other);
        }

        public bool Equals(IRoadDTMStakeoutResult other) {
            return RoadDTMStakeoutResultMetadata.AreEqual(this, other);
        }

        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public RoadDTMStakeoutResult AsReadOnly() {
            MakeReadOnly();
            return this;
        }

        public RoadDTMStakeoutResult AsConstant() {
            MakeConstant();
            return this;
        }

        public RoadDTMStakeoutResult CreateWritableClone() {
            return new RoadDTMStakeoutResult(this);
        }
    }
}
