#pragma warning disable CS1591

namespace Alrinor.Sprout.Dom.Features
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Geometry.Contracts;


    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [Serializable]
    [MetadataType(typeof(SurfaceMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Surface : global::Alrinor.Sprout.Dom.Features.FeatureEntity, global::Alrinor.Sprout.Dom.Features.ISurface, global::Alrinor.Sprout.Dom.Features.IFeature, global::Alrinor.Sprout.Dom.IGroupable, global::Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<global::Alrinor.Sprout.Dom.IGroupable>, global::Alrinor.Sprout.Dom.Features.IStyleable, System.IEquatable<global::Alrinor.Sprout.Dom.Features.IFeature>, global::Alrinor.Sprout.Dom.Features.IContainsContours, System.IEquatable<global::Alrinor.Sprout.Dom.Features.ISurface>, System.IEquatable<global::Alrinor.Sprout.Dom.Features.Surface>
    {
        private static EqualsBuilder<Surface> EqualsBuilder;

        private static HashCodeBuilder<Surface> HashCodeBuilder;

        [DataMember(Name = "sk")]
        private SurfaceKind surfaceKind;

        [DataMember(Name = "BO")]
        private System.Collections.Generic.List<IBoundary> boundaries;

        [DataMember(Name = "BR")]
        private System.Collections.Generic.List<IBreakline> breaklines;

        [DataMember(Name = "CT")]
        private System.Collections.Generic.List<IContour> contours;

        [DataMember(Name = "UM")]
        private IUnconstrainedMesh unconstrainedMesh;

        [DataMember(Name = "R")]
        private System.Collections.Generic.List<ISurfaceReference> references;

        [DataMember(Name = "mintr")]
        private double minTriangleSize;

        [DataMember(Name = "maxtr")]
        private double maxTriangleSize;

        [DataMember(Name = "mm")]
        private MeshingMethod meshingMethod;

        [DataMember(Name = "ncm")]
        private global::Alrinor.Sprout.Geometry.Contracts.MeshNormalCalculationMethod normalCalculationMethod;

        [DataMember(Name = "minci")]
        private double minorContourInterval;

        [DataMember(Name = "majcf")]
        private int majorContourFrequency;

        [DataMember(Name = "csk")]
        private ContourSmoothingKind contourSmoothingKind;

        [DataMember(Name = "mncp")]
        private int minNumberOfContourPoints;

        [DataMember(Name = "amincel")]
        private bool applyMinContourEdgeLength;

        [DataMember(Name = "mincel")]
        private double minContourEdgeLength;

        [DataMember(Name = "maxcel")]
        private double maxContourEdgeLength;

        [DataMember(Name = "csi")]
        private int contourSmoothingIntensity;

        [DataMember(Name = "cs")]
        private SurfaceColorSchema colorSchema;

        [DataMember(Name = "MVSPR")]
        private IMvsProcessingSurfaceResult mvsProcessingResult;

        public override global::Alrinor.Sprout.Geometry.Contracts.IShape Shape
        {
            get
            {
                return base.Shape;
            }

            set
            {
                if (!IsValidShape(value))
                {
                    throw new ArgumentException("Invalid shape");
                }

                base.Shape = value;
            }
        }

        public static bool IsValidShape(Geometry.Contracts.IShape shape)
        {
            return shape is IMesh;
        }

        public void CreateNewIds()
        {
            ((UnconstrainedMesh)this.unconstrainedMesh).CreateNewId();
            foreach (Contour contour in this.contours)
            {
                contour.CreateNewId();
            }
        }

        public Surface()
        {
            this.boundaries = new System.Collections.Generic.List<IBoundary>();
            this.breaklines = new System.Collections.Generic.List<IBreakline>();
            this.contours = new System.Collections.Generic.List<IContour>();
            this.unconstrainedMesh = new UnconstrainedMesh();

            this.minTriangleSize = double.NaN;
            this.maxTriangleSize = double.NaN;
            this.normalCalculationMethod = (Geometry.Contracts.MeshNormalCalculationMethod)1;
            this.minorContourInterval = double.NaN;

            this.minContourEdgeLength = double.NaN;
            this.maxContourEdgeLength = double.NaN;
        }

        public Surface(Surface other)
        {
            this.boundaries = new System.Collections.Generic.List<IBoundary>();
            this.breaklines = new System.Collections.Generic.List<IBreakline>();
            this.contours = new System.Collections.Generic.List<IContour>();
            this.unconstrainedMesh = new UnconstrainedMesh();

            this.minTriangleSize = double.NaN;
            this.maxTriangleSize = double.NaN;
            this.normalCalculationMethod = (Geometry.Contracts.MeshNormalCalculationMethod)1;
            this.minorContourInterval = double.NaN;

            this.minContourEdgeLength = double.NaN;
            this.maxContourEdgeLength = double.NaN;

            this.CloneFrom(other);
        }

        public SurfaceKind SurfaceKind
        {
            get
            {
                return this.surfaceKind;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.surfaceKind = value;
            }
        }

        public System.Collections.Generic.List<IBoundary> Boundaries
        {
            get
            {
                return this.boundaries;
            }

            private set
            {
                this.ThrowIfReadOnly();
                this.boundaries = value;
            }
        }

        public System.Collections.Generic.List<IBreakline> Breaklines
        {
            get
            {
                return this.breaklines;
            }

            private set
            {
                this.ThrowIfReadOnly();
                this.breaklines = value;
            }
        }

        public System.Collections.Generic.List<IContour> Contours
        {
            get
            {
                return this.contours;
            }

            private set
            {
                this.ThrowIfReadOnly();
                this.contours = value;
            }
        }

        public IUnconstrainedMesh UnconstrainedMesh
        {
            get
            {
                return this.unconstrainedMesh;
            }

            private set
            {
                this.ThrowIfReadOnly();
                this.unconstrainedMesh = value;
            }
        }

        public System.Collections.Generic.List<ISurfaceReference> References
        {
            get
            {
                return this.references;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.references = value;
            }
        }

        public double MinTriangleSize
        {
            get
            {
                return this.minTriangleSize;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.minTriangleSize = value;
            }
        }

        public double MaxTriangleSize
        {
            get
            {
                return this.maxTriangleSize;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.maxTriangleSize = value;
            }
        }

        public MeshingMethod MeshingMethod
        {
            get
            {
                return this.meshingMethod;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.meshingMethod = value;
            }
        }

        public global::Alrinor.Sprout.Geometry.Contracts.MeshNormalCalculationMethod NormalCalculationMethod
        {
            get
            {
                return this.normalCalculationMethod;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.normalCalculationMethod = value;
            }
        }

        public double MinorContourInterval
        {
            get
            {
                return this.minorContourInterval;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.minorContourInterval = value;
            }
        }

        public int MajorContourFrequency
        {
            get
            {
                return this.majorContourFrequency;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.majorContourFrequency = value;
            }
        }

        public ContourSmoothingKind ContourSmoothingKind
        {
            get
            {
                return this.contourSmoothingKind;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.contourSmoothingKind = value;
            }
        }

        public int MinNumberOfContourPoints
        {
            get
            {
                return this.minNumberOfContourPoints;
            }

            set
            {
                this.ThrowIfReadOnly();

                PositiveConstraint<int>.ThrowIfNotSatisfied(value);
                this.minNumberOfContourPoints = value;
            }
        }

        public bool ApplyMinContourEdgeLength
        {
            get
            {
                return this.applyMinContourEdgeLength;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.applyMinContourEdgeLength = value;
            }
        }

        public double MinContourEdgeLength
        {
            get
            {
                return this.minContourEdgeLength;
            }

            set
            {
                this.ThrowIfReadOnly();

                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.minContourEdgeLength = value;
            }
        }

        public double MaxContourEdgeLength
        {
            get
            {
                return this.maxContourEdgeLength;
            }

            set
            {
                this.ThrowIfReadOnly();

                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxContourEdgeLength = value;
            }
        }

        public int ContourSmoothingIntensity
        {
            get
            {
                return this.contourSmoothingIntensity;
            }

            set
            {
                this.ThrowIfReadOnly();

                IntegerWrapConstraint.Ensure(ref value, 0, 20);
                this.contourSmoothingIntensity = value;
            }
        }

        public SurfaceColorSchema ColorSchema
        {
            get
            {
                return this.colorSchema;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.colorSchema = value;
            }
        }

        public IMvsProcessingSurfaceResult MvsProcessingResult
        {
            get
            {
                return this.mvsProcessingResult;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.mvsProcessingResult = value;
            }
        }

        public bool Equals(Surface other)
        {
            return base.Equals((FeatureEntity)other) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as Surface);
        }

        public bool Equals(ISurface other)
        {
            return SurfaceMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public Surface AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        public Surface AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        public Surface CreateWritableClone()
        {
            Surface writableObject = new Surface(this);

            return writableObject;
        }

        static Surface()
        {
            {
                global::System.Linq.Expressions.ParameterExpression p = global::System.Linq.Expressions.Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Features.Surface), "x");
                Alrinor.Sprout.Utility.HashCodeBuilder<global::Alrinor.Sprout.Dom.Features.Surface> hashCodeBuilder = new global::Alrinor.Sprout.Utility.HashCodeBuilder<global::Alrinor.Sprout.Dom.Features.Surface>()
                    .Include(global::System.Linq.Expressions.Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Features.Surface, global::Alrinor.Sprout.Dom.Features.SurfaceKind>>(global::System.Linq.Expressions.Expression.Property(p, typeof(global::Alrinor.Sprout.Dom.Features.Surface).GetMethod("get_SurfaceKind", new global::System.Type[] {})), new global::System.Linq.Expressions.ParameterExpression[] { p }))
                    .Include(global::System.Linq.Expressions.Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Features.Surface, global::Alrinor.Sprout.Dom.Features.MeshingMethod>>(global::System.Linq.Expressions.Expression.Property(p, typeof(global::Alrinor.Sprout.Dom.Features.Surface).GetMethod("get_MeshingMethod", new global::System.Type[] {})), new global::System.Linq.Expressions.ParameterExpression[] { p }));
                HashCodeBuilder = hashCodeBuilder
                    .Include(global::System.Linq.Expressions.Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Features.Surface, global::Alrinor.Sprout.Geometry.Contracts.MeshNormalCalculationMethod>>(global::System.Linq.Expressions.Expression.Property(p, typeof(global::Alrinor.Sprout.Dom.Features.Surface).GetMethod("get_NormalCalculationMethod", new global::System.Type[] {})), new global::System.Linq.Expressions.ParameterExpression[] { p }))
                    .Compile();
            }

            {
                global::System.Linq.Expressions.ParameterExpression p = global::System.Linq.Expressions.Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Features.Surface), "x");
                Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Features.Surface> equalsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Features.Surface>()
                    .Include(global::System.Linq.Expressions.Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Features.Surface, global::Alrinor.Sprout.Dom.Features.SurfaceKind>>(global::System.Linq.Expressions.Expression.Property(p, typeof(global::Alrinor.Sprout.Dom.Features.Surface).GetMethod("get_SurfaceKind", new global::System.Type[] {})), new global::System.Linq.Expressions.ParameterExpression[] { p }))
                    .Include(global::System.Linq.Expressions.Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Features.Surface, global::Alrinor.Sprout.Dom.Features.MeshingMethod>>(global::System.Linq.Expressions.Expression.Property(p, typeof(global::Alrinor.Sprout.Dom.Features.Surface).GetMethod("get_MeshingMethod", new global::System.Type[] {})), new global::System.Linq.Expressions.ParameterExpression[] { p }));
                EqualsBuilder = equalsBuilder
                    .Include(global::System.Linq.Expressions.Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Features.Surface, global::Alrinor.Sprout.Geometry.Contracts.MeshNormalCalculationMethod>>(global::System.Linq.Expressions.Expression.Property(p, typeof(global::Alrinor.Sprout.Dom.Features.Surface).GetMethod("get_NormalCalculationMethod", new global::System.Type[] {})), new global::System.Linq.Expressions.ParameterExpression[] { p }))
                    .Compile();
            }
        }
    }
}
