namespace Alrinor.Sprout.Dom.Adjustment {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(AdjustmentParameterMetadata))]
    public sealed class AdjustmentParameter : Alrinor.Sprout.Model.DomainObject, IAdjustmentParameter, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IAdjustmentParameter>, System.IEquatable<AdjustmentParameter> {
        private static Alrinor.Sprout.Utility.EqualsBuilder<AdjustmentParameter> EqualsBuilder;
        private static Alrinor.Sprout.Utility.HashCodeBuilder<AdjustmentParameter> HashCodeBuilder;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ksk")]
        private KnownStationStochasticsKind knownStationStochasticsKind;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "mic")]
        private int maxIterationCount;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ic")]
        private double iterationCriteria;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "dk")]
        private Alrinor.Sprout.Geometry.Contracts.DimensionKind dimensionKind;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "au")]
        private AposterioriUsage aposterioriUsage;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "apgnss")]
        private double aprioriGNSS;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "los")]
        private LevelOfSignificance levelOfSignificance;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "pot")]
        private PowerOfTest powerOfTest;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "CSP")]
        private ICoordinateSystemParameter coordinateSystemParameter;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "TP")]
        private ITerrestrialParameter terrestrialParameter;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "SD")]
        private IStandardDeviation standardDeviation;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "CHE")]
        private ICentringAndHeightError centringAndHeightError;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "loc1d")]
        private LevelOfConfidence1D levelOfConfidence1D;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "loc2d")]
        private LevelOfConfidence2D levelOfConfidence2D;
        public AdjustmentParameter() {
            this.knownStationStochasticsKind = Alrinor.Sprout.Dom.Adjustment.KnownStationStochasticsKind.Constraints;
            this.maxIterationCount = 3;
            this.iterationCriteria = 0.0001;
            this.dimensionKind = Alrinor.Sprout.Geometry.Contracts.DimensionKind.XYZ;
            this.aposterioriUsage = Alrinor.Sprout.Dom.Adjustment.AposterioriUsage.Use;
            this.aprioriGNSS = 10d;
            this.levelOfSignificance = Alrinor.Sprout.Dom.Adjustment.LevelOfSignificance.Alpha50;
            this.powerOfTest = Alrinor.Sprout.Dom.Adjustment.PowerOfTest.Beta80;
            return;
        }
        public AdjustmentParameter(AdjustmentParameter other) {
            this.knownStationStochasticsKind = Alrinor.Sprout.Dom.Adjustment.KnownStationStochasticsKind.Constraints;
            this.maxIterationCount = 3;
            this.iterationCriteria = 0.0001;
            this.dimensionKind = Alrinor.Sprout.Geometry.Contracts.DimensionKind.XYZ;
            this.aposterioriUsage = Alrinor.Sprout.Dom.Adjustment.AposterioriUsage.Use;
            this.aprioriGNSS = 10d;
            this.levelOfSignificance = Alrinor.Sprout.Dom.Adjustment.LevelOfSignificance.Alpha50;
            this.powerOfTest = Alrinor.Sprout.Dom.Adjustment.PowerOfTest.Beta80;
            this.CloneFrom(other);
            return;
        }
        public KnownStationStochasticsKind KnownStationStochasticsKind {
            get {
                return this.knownStationStochasticsKind;
            }
            set {
                this.ThrowIfReadOnly();
                this.knownStationStochasticsKind = value;
            }
        }

        public int MaxIterationCount {
            get {
                return this.maxIterationCount;
            }
            set {
                this.ThrowIfReadOnly();
                Alrinor.Sprout.Model.Constraints.IntegerWrapConstraint.Ensure(ref value, 0, 9);
                this.maxIterationCount = value;
                return;
            }
        }

        public double IterationCriteria {
            get {
                return this.iterationCriteria;
            }
            set {
                this.ThrowIfReadOnly();
                Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, 0.0001, 1d);
                this.iterationCriteria = value;
                return;
            }
        }

        public Alrinor.Sprout.Geometry.Contracts.DimensionKind DimensionKind {
            get {
                return this.dimensionKind;
            }
            set {
                this.ThrowIfReadOnly();
                this.dimensionKind = value;
            }
        }

        public AposterioriUsage AposterioriUsage {
            get {
                return this.aposterioriUsage;
            }
            set {
                this.ThrowIfReadOnly();
                this.aposterioriUsage = value;
            }
        }

        public double AprioriGNSS {
            get {
                return this.aprioriGNSS;
            }
            set {
                this.ThrowIfReadOnly();
                Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                Alrinor.Sprout.Model.Constraints.IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.001);
                Alrinor.Sprout.Model.Constraints.IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 1000d);
                this.aprioriGNSS = value;
                return;
            }
        }

        public LevelOfSignificance LevelOfSignificance {
            get {
                return this.levelOfSignificance;
            }
            set {
                this.ThrowIfReadOnly();
                this.levelOfSignificance = value;
            }
        }

        public PowerOfTest PowerOfTest {
            get {
                return this.powerOfTest;
            }
            set {
                this.ThrowIfReadOnly();
                this.powerOfTest = value;
            }
        }

        public ICoordinateSystemParameter CoordinateSystemParameter {
            get {
                return this.coordinateSystemParameter;
            }
            set {
                this.ThrowIfReadOnly();
                this.coordinateSystemParameter = value;
            }
        }

        public ITerrestrialParameter TerrestrialParameter {
            get {
                return this.terrestrialParameter;
            }
            set {
                this.ThrowIfReadOnly();
                this.terrestrialParameter = value;
            }
        }

        public IStandardDeviation StandardDeviation {
            get {
                return this.standardDeviation;
            }
            set {
                this.ThrowIfReadOnly();
                this.standardDeviation = value;
            }
        }

        public ICentringAndHeightError CentringAndHeightError {
            get {
                return this.centringAndHeightError;
            }
            set {
                this.ThrowIfReadOnly();
                this.centringAndHeightError = value;
            }
        }

        public LevelOfConfidence1D LevelOfConfidence1D {
            get {
                return this.levelOfConfidence1D;
            }
            set {
                this.ThrowIfReadOnly();
                this.levelOfConfidence1D = value;
            }
        }

        public LevelOfConfidence2D LevelOfConfidence2D {
            get {
                return this.levelOfConfidence2D;
            }
            set {
                this.ThrowIfReadOnly();
                this.levelOfConfidence2D = value;
            }
        }

        public bool Equals(AdjustmentParameter other) {
            if (other != null) {
                var type2 = other.GetType();
                var type = this.GetType();
                if (type2 == type) {
                    return AdjustmentParameter.EqualsBuilder.AreEqual(this, other);
                }

                return false;
            }

            return false;
        }

        public override bool Equals(object obj) {
            return this.Equals(obj as AdjustmentParameter);
        }

        public bool Equals(IAdjustmentParameter other) {
            return AdjustmentParameterMetadata.AreEqual(this, other);
        }

        public override int GetHashCode() {
            return AdjustmentParameter.HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        public AdjustmentParameter AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }

        public AdjustmentParameter AsConstant() {
            this.MakeConstant();
            return this;
        }

        public AdjustmentParameter CreateWritableClone() {
            return new AdjustmentParameter(this);
        }

        static AdjustmentParameter() {
            var linqEqualsOverloadInclude0 = new Alrinor.Sprout.Utility.EqualsBuilder<AdjustmentParameter>();
            var linqEqualsOverloadParam0 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqEqualsOverloadExp0 = System.Linq.Expressions.Expression.Property(linqEqualsOverloadParam0, typeof(AdjustmentParameter).GetMethod("get_KnownStationStochasticsKind"));
            var linqEqualsOverloadLmd0 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, KnownStationStochasticsKind>>(linqEqualsOverloadExp0, linqEqualsOverloadParam0);
            var linqEqualsOverloadInclude1 = linqEqualsOverloadInclude0.Include(linqEqualsOverloadLmd0);
            var linqEqualsOverloadParam1 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqEqualsOverloadExp1 = System.Linq.Expressions.Expression.Property(linqEqualsOverloadParam1, typeof(AdjustmentParameter).GetMethod("get_MaxIterationCount"));
            var linqEqualsOverloadLmd1 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, int>>(linqEqualsOverloadExp1, linqEqualsOverloadParam1);
            var linqEqualsOverloadInclude2 = linqEqualsOverloadInclude1.Include(linqEqualsOverloadLmd1);
            var linqEqualsOverloadParam2 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqEqualsOverloadExp2 = System.Linq.Expressions.Expression.Property(linqEqualsOverloadParam2, typeof(AdjustmentParameter).GetMethod("get_IterationCriteria"));
            var linqEqualsOverloadLmd2 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, double>>(linqEqualsOverloadExp2, linqEqualsOverloadParam2);
            var linqEqualsOverloadInclude3 = linqEqualsOverloadInclude2.Include(linqEqualsOverloadLmd2);
            var linqEqualsOverloadParam3 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqEqualsOverloadExp3 = System.Linq.Expressions.Expression.Property(linqEqualsOverloadParam3, typeof(AdjustmentParameter).GetMethod("get_DimensionKind"));
            var linqEqualsOverloadLmd3 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, Alrinor.Sprout.Geometry.Contracts.DimensionKind>>(linqEqualsOverloadExp3, linqEqualsOverloadParam3);
            var linqEqualsOverloadInclude4 = linqEqualsOverloadInclude3.Include(linqEqualsOverloadLmd3);
            var linqEqualsOverloadParam4 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqEqualsOverloadExp4 = System.Linq.Expressions.Expression.Property(linqEqualsOverloadParam4, typeof(AdjustmentParameter).GetMethod("get_AposterioriUsage"));
            var linqEqualsOverloadLmd4 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, AposterioriUsage>>(linqEqualsOverloadExp4, linqEqualsOverloadParam4);
            var linqEqualsOverloadInclude5 = linqEqualsOverloadInclude4.Include(linqEqualsOverloadLmd4);
            var linqEqualsOverloadParam5 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqEqualsOverloadExp5 = System.Linq.Expressions.Expression.Property(linqEqualsOverloadParam5, typeof(AdjustmentParameter).GetMethod("get_AprioriGNSS"));
            var linqEqualsOverloadLmd5 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, double>>(linqEqualsOverloadExp5, linqEqualsOverloadParam5);
            var linqEqualsOverloadInclude6 = linqEqualsOverloadInclude5.Include(linqEqualsOverloadLmd5);
            var linqEqualsOverloadParam6 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqEqualsOverloadExp6 = System.Linq.Expressions.Expression.Property(linqEqualsOverloadParam6, typeof(AdjustmentParameter).GetMethod("get_LevelOfSignificance"));
            var linqEqualsOverloadLmd6 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, LevelOfSignificance>>(linqEqualsOverloadExp6, linqEqualsOverloadParam6);
            var linqEqualsOverloadInclude7 = linqEqualsOverloadInclude6.Include(linqEqualsOverloadLmd6);
            var linqEqualsOverloadParam7 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqEqualsOverloadExp7 = System.Linq.Expressions.Expression.Property(linqEqualsOverloadParam7, typeof(AdjustmentParameter).GetMethod("get_PowerOfTest"));
            var linqEqualsOverloadLmd7 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, PowerOfTest>>(linqEqualsOverloadExp7, linqEqualsOverloadParam7);
            var linqEqualsOverloadInclude8 = linqEqualsOverloadInclude7.Include(linqEqualsOverloadLmd7);
            var linqEqualsOverloadParam8 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqEqualsOverloadExp8 = System.Linq.Expressions.Expression.Property(linqEqualsOverloadParam8, typeof(AdjustmentParameter).GetMethod("get_LevelOfConfidence1D"));
            var linqEqualsOverloadLmd8 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, LevelOfConfidence1D>>(linqEqualsOverloadExp8, linqEqualsOverloadParam8);
            var linqEqualsOverloadInclude9 = linqEqualsOverloadInclude8.Include(linqEqualsOverloadLmd8);
            var linqEqualsOverloadParam9 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqEqualsOverloadExp9 = System.Linq.Expressions.Expression.Property(linqEqualsOverloadParam9, typeof(AdjustmentParameter).GetMethod("get_LevelOfConfidence2D"));
            var linqEqualsOverloadLmd9 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, LevelOfConfidence2D>>(linqEqualsOverloadExp9, linqEqualsOverloadParam9);
            Alrinor.Sprout.Dom.Adjustment.AdjustmentParameter.EqualsBuilder = linqEqualsOverloadInclude9.Include(linqEqualsOverloadLmd9).Compile();
            var linqHashCodeOverloadInclude0 = new Alrinor.Sprout.Utility.HashCodeBuilder<AdjustmentParameter>();
            var linqHashCodeOverloadParam0 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqHashCodeOverloadExp0 = System.Linq.Expressions.Expression.Property(linqHashCodeOverloadParam0, typeof(AdjustmentParameter).GetMethod("get_KnownStationStochasticsKind"));
            var linqHashCodeOverloadLmd0 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, KnownStationStochasticsKind>>(linqHashCodeOverloadExp0, linqHashCodeOverloadParam0);
            var linqHashCodeOverloadInclude1 = linqHashCodeOverloadInclude0.Include(linqHashCodeOverloadLmd0);
            var linqHashCodeOverloadParam1 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqHashCodeOverloadExp1 = System.Linq.Expressions.Expression.Property(linqHashCodeOverloadParam1, typeof(AdjustmentParameter).GetMethod("get_MaxIterationCount"));
            var linqHashCodeOverloadLmd1 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, int>>(linqHashCodeOverloadExp1, linqHashCodeOverloadParam1);
            var linqHashCodeOverloadInclude2 = linqHashCodeOverloadInclude1.Include(linqHashCodeOverloadLmd1);
            var linqHashCodeOverloadParam2 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqHashCodeOverloadExp2 = System.Linq.Expressions.Expression.Property(linqHashCodeOverloadParam2, typeof(AdjustmentParameter).GetMethod("get_IterationCriteria"));
            var linqHashCodeOverloadLmd2 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, double>>(linqHashCodeOverloadExp2, linqHashCodeOverloadParam2);
            var linqHashCodeOverloadInclude3 = linqHashCodeOverloadInclude2.Include(linqHashCodeOverloadLmd2);
            var linqHashCodeOverloadParam3 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqHashCodeOverloadExp3 = System.Linq.Expressions.Expression.Property(linqHashCodeOverloadParam3, typeof(AdjustmentParameter).GetMethod("get_DimensionKind"));
            var linqHashCodeOverloadLmd3 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, Alrinor.Sprout.Geometry.Contracts.DimensionKind>>(linqHashCodeOverloadExp3, linqHashCodeOverloadParam3);
            var linqHashCodeOverloadInclude4 = linqHashCodeOverloadInclude3.Include(linqHashCodeOverloadLmd3);
            var linqHashCodeOverloadParam4 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqHashCodeOverloadExp4 = System.Linq.Expressions.Expression.Property(linqHashCodeOverloadParam4, typeof(AdjustmentParameter).GetMethod("get_AposterioriUsage"));
            var linqHashCodeOverloadLmd4 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, AposterioriUsage>>(linqHashCodeOverloadExp4, linqHashCodeOverloadParam4);
            var linqHashCodeOverloadInclude5 = linqHashCodeOverloadInclude4.Include(linqHashCodeOverloadLmd4);
            var linqHashCodeOverloadParam5 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqHashCodeOverloadExp5 = System.Linq.Expressions.Expression.Property(linqHashCodeOverloadParam5, typeof(AdjustmentParameter).GetMethod("get_AprioriGNSS"));
            var linqHashCodeOverloadLmd5 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, double>>(linqHashCodeOverloadExp5, linqHashCodeOverloadParam5);
            var linqHashCodeOverloadInclude6 = linqHashCodeOverloadInclude5.Include(linqHashCodeOverloadLmd5);
            var linqHashCodeOverloadParam6 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqHashCodeOverloadExp6 = System.Linq.Expressions.Expression.Property(linqHashCodeOverloadParam6, typeof(AdjustmentParameter).GetMethod("get_LevelOfSignificance"));
            var linqHashCodeOverloadLmd6 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, LevelOfSignificance>>(linqHashCodeOverloadExp6, linqHashCodeOverloadParam6);
            var linqHashCodeOverloadInclude7 = linqHashCodeOverloadInclude6.Include(linqHashCodeOverloadLmd6);
            var linqHashCodeOverloadParam7 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqHashCodeOverloadExp7 = System.Linq.Expressions.Expression.Property(linqHashCodeOverloadParam7, typeof(AdjustmentParameter).GetMethod("get_PowerOfTest"));
            var linqHashCodeOverloadLmd7 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, PowerOfTest>>(linqHashCodeOverloadExp7, linqHashCodeOverloadParam7);
            var linqHashCodeOverloadInclude8 = linqHashCodeOverloadInclude7.Include(linqHashCodeOverloadLmd7);
            var linqHashCodeOverloadParam8 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqHashCodeOverloadExp8 = System.Linq.Expressions.Expression.Property(linqHashCodeOverloadParam8, typeof(AdjustmentParameter).GetMethod("get_LevelOfConfidence1D"));
            var linqHashCodeOverloadLmd8 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, LevelOfConfidence1D>>(linqHashCodeOverloadExp8, linqHashCodeOverloadParam8);
            var linqHashCodeOverloadInclude9 = linqHashCodeOverloadInclude8.Include(linqHashCodeOverloadLmd8);
            var linqHashCodeOverloadParam9 = System.Linq.Expressions.Expression.Parameter(typeof(AdjustmentParameter), "x");
            var linqHashCodeOverloadExp9 = System.Linq.Expressions.Expression.Property(linqHashCodeOverloadParam9, typeof(AdjustmentParameter).GetMethod("get_LevelOfConfidence2D"));
            var linqHashCodeOverloadLmd9 = System.Linq.Expressions.Expression.Lambda<System.Func<AdjustmentParameter, LevelOfConfidence2D>>(linqHashCodeOverloadExp9, linqHashCodeOverloadParam9);
            Alrinor.Sprout.Dom.Adjustment.AdjustmentParameter.HashCodeBuilder = linqHashCodeOverloadInclude9.Include(linqHashCodeOverloadLmd9).Compile();
            return;
        }
    }
}
