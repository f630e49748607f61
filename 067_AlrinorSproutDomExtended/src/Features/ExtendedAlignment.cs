namespace Alrinor.Sprout.Dom.Extended.Features
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom.Extended.Properties;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// Represents an extended feature for alignment features.
    /// </summary>
    public sealed class ExtendedAlignment : ExtendedFeature, IValidationRuleProvider
    {
        /// <summary>
        /// The alignment.
        /// </summary>
        private readonly IAlignment alignment;

        /// <summary>
        /// The names of the other alignments.
        /// </summary>
        private readonly Lazy<HashSet<string>> existingAlignmentNames;

        /// <summary>
        /// The horizontal alignment length.
        /// </summary>
        private double? horizontalAlignmentLength;

        /// <summary>
        /// The alignment length.
        /// </summary>
        private double? length;

        /// <summary>
        /// The alignment length in the horizontal plane.
        /// </summary>
        private double? length2D;

        /// <summary>
        /// The shape transformed to have a local grid.
        /// </summary>
        private Lazy<ICurve> horizontalAlignmentLocalGridShape;

        /// <summary>
        /// The 2D shape with local grid.
        /// </summary>
        private Lazy<ICurve> localGridShape;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedAlignment"/> class.
        /// </summary>
        /// <param name="alignment">The alignment.</param>
        /// <param name="perspective">The perspective.</param>
        public ExtendedAlignment(IAlignment alignment, IPerspective perspective)
            : this(alignment, perspective, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedAlignment"/> class.
        /// </summary>
        /// <param name="alignment">The alignment.</param>
        /// <param name="perspective">The perspective.</param>
        /// <param name="forceComputation">If true, all computations are immediately executed.</param>
        public ExtendedAlignment(IAlignment alignment, IPerspective perspective, bool forceComputation)
            : base(alignment, perspective)
        {
            this.alignment = alignment ?? throw new ArgumentNullException(nameof(alignment));

            // Built on first use, so the name set is a snapshot of the query cache at that moment.
            // It leaves out this alignment itself and compares names ignoring case, so "A1" and
            // "a1" count as a clash.
            this.existingAlignmentNames = new Lazy<HashSet<string>>(() =>
                this.Perspective
                    .QueryCache
                    .Alignments
                    .Where(a => !this.alignment.IsIdentical(a))
                    .Select(a => a.FeatureId)
                    .ToHashSet(StringComparer.InvariantCultureIgnoreCase));

            // Must run before any Compute call, because the computations read the Lazy shapes
            // created here.
            this.Initialize();

            if (!forceComputation)
            {
                return;
            }

            // ComputeLength and ComputeLength2D may copy HorizontalAlignmentLength; computing it
            // first lets them reuse it.
            this.ComputeHorizontalAlignmentLength();
            this.ComputeLength();
            this.ComputeLength2D();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedAlignment"/> class.
        /// </summary>
        /// <param name="alignment">The alignment.</param>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        public ExtendedAlignment(IAlignment alignment, ITransformationSetProvider transformationSetProvider)
            : this(alignment, transformationSetProvider, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedAlignment"/> class.
        /// </summary>
        /// <param name="alignment">The alignment.</param>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        /// <param name="forceComputation">If true, all computations are immediately executed.</param>
        public ExtendedAlignment(IAlignment alignment, ITransformationSetProvider transformationSetProvider, bool forceComputation)
            : base(alignment, transformationSetProvider)
        {
            this.alignment = alignment ?? throw new ArgumentNullException(nameof(alignment));

            this.existingAlignmentNames = new Lazy<HashSet<string>>(() =>
                this.Perspective
                    .QueryCache
                    .Alignments
                    .Where(a => !this.alignment.IsIdentical(a))
                    .Select(a => a.FeatureId)
                    .ToHashSet(StringComparer.InvariantCultureIgnoreCase));

            this.Initialize();

            if (!forceComputation)
            {
                return;
            }

            this.ComputeHorizontalAlignmentLength();
            this.ComputeLength();
            this.ComputeLength2D();
        }

        /// <summary>
        /// Gets the horizontal alignment length.
        /// </summary>
        /// <value>The horizontal alignment length.</value>
        public double HorizontalAlignmentLength
        {
            get
            {
                // Until a value is cached, each read returns NaN and queues one more background
                // computation. The computation raises a property change when it finishes, so bound
                // views pick up the real value later.
                if (!this.horizontalAlignmentLength.HasValue)
                {
                    Task
                        .Factory
                        .StartNew(this.ComputeHorizontalAlignmentLength)
                        .ContinueWithErrorLogging();
                    return double.NaN;
                }

                return this.horizontalAlignmentLength.Value;
            }
        }

        /// <summary>
        /// Gets the shape transformed to have a local grid.
        /// </summary>
        public Lazy<ICurve> HorizontalAlignmentLocalGridShape
        {
            get
            {
                return this.horizontalAlignmentLocalGridShape;
            }

            private set
            {
                this.horizontalAlignmentLocalGridShape = value;
            }
        }

        /// <summary>
        /// Gets the 3D length of the alignment.
        /// </summary>
        public double Length
        {
            get
            {
                if (!this.length.HasValue)
                {
                    Task
                        .Factory
                        .StartNew(this.ComputeLength)
                        .ContinueWithErrorLogging();
                    return double.NaN;
                }

                return this.length.Value;
            }
        }

        /// <summary>
        /// Gets the 2D length of the alignment.
        /// </summary>
        public double Length2D
        {
            get
            {
                if (!this.length2D.HasValue)
                {
                    Task
                        .Factory
                        .StartNew(this.ComputeLength2D)
                        .ContinueWithErrorLogging();
                    return double.NaN;
                }

                return this.length2D.Value;
            }
        }

        /// <summary>
        /// Gets the 2D shape with local grid.
        /// </summary>
        public Lazy<ICurve> LocalGridShape
        {
            get
            {
                return this.localGridShape;
            }

            private set
            {
                this.localGridShape = value;
            }
        }

        /// <summary>
        /// Gets the validation rules for the alignment.
        /// </summary>
        /// <returns>The validation rules.</returns>
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            // The rule is attached to the wrapped alignment's path, so its message is shown on the
            // alignment and not on this wrapper.
            var target = new ValidationTargetPath(ObjectPath.Create<ExtendedAlignment, IAlignment>(x => x.alignment));
            target.AddProperty(nameof(IAlignment.FeatureId));

            yield return new ValidationRuleContainer(
                this,
                this.ValidateName,
                target);
        }

        /// <summary>
        /// Computes the horizontal alignment length.
        /// </summary>
        private void ComputeHorizontalAlignmentLength()
        {
            var sceneShape = this.HorizontalAlignmentLocalGridShape.Value;

            // A missing shape gives NaN, which still counts as computed, so later reads stop
            // starting new tasks.
            this.horizontalAlignmentLength = sceneShape?.GetLength() ?? double.NaN;
            this.NotifyOfPropertyChange(nameof(this.HorizontalAlignmentLength));
        }

        /// <summary>
        /// Computes the 3D length.
        /// </summary>
        private void ComputeLength()
        {
            // When the alignment has no 3D part, LocalGridShape is the very same Lazy instance as
            // HorizontalAlignmentLocalGridShape, so this reference check reuses the horizontal
            // length instead of measuring the same curve again.
            if (this.LocalGridShape == this.HorizontalAlignmentLocalGridShape)
            {
                // If the horizontal length is not yet known, it is computed here first.
                if (!this.horizontalAlignmentLength.HasValue)
                {
                    this.ComputeHorizontalAlignmentLength();
                }

                this.length = this.horizontalAlignmentLength.Value;
            }
            else
            {
                var shape = this.LocalGridShape.Value;
                this.length = shape?.GetLength() ?? double.NaN;
            }

            this.NotifyOfPropertyChange(nameof(this.Length));
        }

        /// <summary>
        /// Computes the 2D length.
        /// </summary>
        private void ComputeLength2D()
        {
            if (this.LocalGridShape == this.HorizontalAlignmentLocalGridShape)
            {
                // Same reuse as in ComputeLength: with no 3D part the horizontal length serves as
                // both the 3D and the 2D length.
                if (!this.horizontalAlignmentLength.HasValue)
                {
                    this.ComputeHorizontalAlignmentLength();
                }

                this.length2D = this.horizontalAlignmentLength.Value;
            }
            else
            {
                var shape = this.LocalGridShape.Value;
                // Measures only the XY plane, so elevation changes do not add to this length.
                this.length2D = shape?.GetLength(DimensionKind.XY) ?? double.NaN;
            }

            this.NotifyOfPropertyChange(nameof(this.Length2D));
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // Initialize local transformations
            var transformationSetProvider = new Lazy<ITransformationSetProvider>(() => this.TransformationSetProvider);

            // Lazy, so the transform is only built when a shape that is not on the local grid is
            // first asked for.
            var shapeTransform = new Lazy<ShapeTransform>(() =>
                new ShapeTransform(this.alignment, transformationSetProvider.Value));

            this.HorizontalAlignmentLocalGridShape = new Lazy<ICurve>(() =>
            {
                if (this.alignment.Horizontal == null)
                {
                    return null;
                }

                // A shape already on the local grid is returned as is, without a clone, so callers
                // share the alignment's own curve.
                if (this.alignment.IsLocalGrid())
                {
                    return this.alignment.Horizontal.Shape;
                }

                var provider = transformationSetProvider.Value;
                // A disposed provider cannot transform, so the result is null and the length
                // becomes NaN. A null provider still goes on to the transform.
                if (provider != null && provider.IsDisposed)
                {
                    return null;
                }

                if (this.alignment.Horizontal.Shape == null)
                {
                    return null;
                }

                // The transform changes the clone, which keeps the alignment's stored shape in its
                // original coordinates.
                var shape = this.alignment.Horizontal.Shape.Clone();
                // A failed transform gives null rather than a curve left half in the old
                // coordinates.
                if (shape != null && !shape.Transform(shapeTransform.Value))
                {
                    return null;
                }

                return shape;
            });

            // With no 3D part the horizontal shape stands in for the full shape; ComputeLength and
            // ComputeLength2D rely on this shared instance.
            this.LocalGridShape = this.alignment.Alignment3D != null
                ? new Lazy<ICurve>(() =>
                {
                    if (this.alignment.IsLocalGrid())
                    {
                        return (ICurve)this.alignment.Shape;
                    }

                    var provider = transformationSetProvider.Value;
                    if (provider != null && provider.IsDisposed)
                    {
                        return null;
                    }

                    if (this.alignment.Shape == null)
                    {
                        return null;
                    }

                    var shape = this.alignment.Shape.Clone();
                    if (shape != null && !shape.Transform(shapeTransform.Value))
                    {
                        return null;
                    }

                    return (ICurve)shape;
                })
                : this.HorizontalAlignmentLocalGridShape;
        }

        /// <summary>
        /// Determines whether the name is unique.
        /// </summary>
        /// <returns>Value indicating whether the name is unique.</returns>
        private bool IsNameUnique()
        {
            var sp = this.Perspective;
            // With no perspective or query cache there is nothing to compare against, so the name
            // counts as unique.
            if (sp?.QueryCache == null)
            {
                return true;
            }

            if (this.existingAlignmentNames != null)
            {
                // A match with another alignment's name, ignoring case, makes the name not unique.
                return !this.existingAlignmentNames.Value.Contains(this.alignment.FeatureId);
            }

            return true;
        }

        /// <summary>
        /// Validates the name.
        /// </summary>
        /// <returns>Result of the validation.</returns>
        private string ValidateName()
        {
            // String lines get their own message for an empty name; other alignments fall through
            // to the combined empty-or-duplicate message.
            if (this.alignment.IsStringLine())
            {
                if (string.IsNullOrEmpty(this.alignment.FeatureId))
                {
                    return Resources.ToolTip_Field_Name_Is_Empty;
                }
            }

            if (string.IsNullOrEmpty(this.alignment.FeatureId) || !this.IsNameUnique())
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            // An empty string means the name passed validation.
            return string.Empty;
        }
    }
}
