/*
 * Scan is a feature entity that holds a description, a start and end time, a setup, scan
 * parameters and a processing result, and it accepts only shapes that contain a point cloud. Each
 * property setter calls base.ThrowIfReadOnly before it stores its value. AsReadOnly and AsConstant
 * change the state of the same instance, and CreateWritableClone makes a new copy through
 * CloneFrom. Equality and hashing combine the base FeatureEntity result with four properties, and
 * the static constructor compiles the builders for them once.
 */
namespace Alrinor.Sprout.Dom.Features
{
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Dom.Scanning;

    [Serializable, MetadataType(typeof(ScanMetadata)), GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Scan : FeatureEntity, IScan, IFeature, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IStyleable, IEquatable<IFeature>, IEquatable<IScan>, IEquatable<Scan>
    {
        /// <summary>
        /// The static constructor sets these two builders. Equals and GetHashCode depend on them,
        /// so the set of properties in each builder must stay the same.
        /// </summary>
        private static EqualsBuilder<Scan> EqualsBuilder;
        private static HashCodeBuilder<Scan> HashCodeBuilder;
        /// <summary>
        /// The short DataMember names are the keys used when the object is serialized, so renaming
        /// one changes the stored form.
        /// </summary>
        [DataMember(Name="d")]
        private string description;
        [DataMember(Name="sdt")]
        private DateTime startDateTime;
        [DataMember(Name="edt")]
        private DateTime endDateTime;
        [DataMember(Name="IS")]
        private ISetup setup;
        [DataMember(Name="P")]
        private IScanParameters parameters;
        [DataMember(Name="MVSPR")]
        private IMvsProcessingScanResult mvsProcessingResult;

        public override Alrinor.Sprout.Geometry.Contracts.IShape Shape
        {
            get
            {
                return base.Shape;
            }
            set
            {
                // A shape that does not implement IContainsPointCloud is rejected. A null value is
                // rejected too, because "null is IContainsPointCloud" evaluates to false.
                if (!IsValidShape(value))
                {
                    throw new ArgumentException("value");
                }
                base.Shape = value;
            }
        }

        /// <summary>
        /// This is public and static, so callers can check a shape before assigning it and avoid
        /// the ArgumentException.
        /// </summary>
        public static bool IsValidShape(Alrinor.Sprout.Geometry.Contracts.IShape shape)
        {
            return (shape is IContainsPointCloud);
        }

        static Scan()
        {
            // Each Include adds one getter, passed as a lambda expression built by reflection on
            // the "get_" accessor method. The hash builder and the equality builder list the same
            // four properties in the same order. Parameters and MvsProcessingResult are left out,
            // so two scans that differ only in those fields compare equal and hash alike.
            HashCodeBuilder<Scan> builder = new HashCodeBuilder<Scan>();
            ParameterExpression expression = Expression.Parameter(typeof(Scan), "x");
            builder = builder.Include<string>(Expression.Lambda<Func<Scan, string>>(Expression.Property(expression, typeof(Scan).GetMethod("get_Description", new Type[0])), new ParameterExpression[] { expression }));
            // Each lambda gets a new parameter expression before its property access is built.
            expression = Expression.Parameter(typeof(Scan), "x");
            builder = builder.Include<DateTime>(Expression.Lambda<Func<Scan, DateTime>>(Expression.Property(expression, typeof(Scan).GetMethod("get_StartDateTime", new Type[0])), new ParameterExpression[] { expression }));
            expression = Expression.Parameter(typeof(Scan), "x");
            builder = builder.Include<DateTime>(Expression.Lambda<Func<Scan, DateTime>>(Expression.Property(expression, typeof(Scan).GetMethod("get_EndDateTime", new Type[0])), new ParameterExpression[] { expression }));
            expression = Expression.Parameter(typeof(Scan), "x");
            HashCodeBuilder = builder.Include<ISetup>(Expression.Lambda<Func<Scan, ISetup>>(Expression.Property(expression, typeof(Scan).GetMethod("get_Setup", new Type[0])), new ParameterExpression[] { expression })).Compile();
            EqualsBuilder<Scan> builder2 = new EqualsBuilder<Scan>();
            expression = Expression.Parameter(typeof(Scan), "x");
            builder2 = builder2.Include<string>(Expression.Lambda<Func<Scan, string>>(Expression.Property(expression, typeof(Scan).GetMethod("get_Description", new Type[0])), new ParameterExpression[] { expression }));
            expression = Expression.Parameter(typeof(Scan), "x");
            builder2 = builder2.Include<DateTime>(Expression.Lambda<Func<Scan, DateTime>>(Expression.Property(expression, typeof(Scan).GetMethod("get_StartDateTime", new Type[0])), new ParameterExpression[] { expression }));
            expression = Expression.Parameter(typeof(Scan), "x");
            builder2 = builder2.Include<DateTime>(Expression.Lambda<Func<Scan, DateTime>>(Expression.Property(expression, typeof(Scan).GetMethod("get_EndDateTime", new Type[0])), new ParameterExpression[] { expression }));
            expression = Expression.Parameter(typeof(Scan), "x");
            EqualsBuilder = builder2.Include<ISetup>(Expression.Lambda<Func<Scan, ISetup>>(Expression.Property(expression, typeof(Scan).GetMethod("get_Setup", new Type[0])), new ParameterExpression[] { expression })).Compile();
        }

        public Scan()
        {
        }

        public Scan(Scan other)
        {
            base.CloneFrom(other);
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                // Every setter calls this guard before changing a field, so the read-only state
                // set by AsReadOnly or AsConstant is checked first.
                base.ThrowIfReadOnly();
                this.description = value;
            }
        }

        public DateTime StartDateTime
        {
            get
            {
                return this.startDateTime;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.startDateTime = value;
            }
        }

        public DateTime EndDateTime
        {
            get
            {
                return this.endDateTime;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.endDateTime = value;
            }
        }

        public ISetup Setup
        {
            get
            {
                return this.setup;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.setup = value;
            }
        }

        public Alrinor.Sprout.Dom.Scanning.IScanParameters Parameters
        {
            get
            {
                return this.parameters;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.parameters = value;
            }
        }

        public IMvsProcessingScanResult MvsProcessingResult
        {
            get
            {
                return this.mvsProcessingResult;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.mvsProcessingResult = value;
            }
        }
        public bool Equals(Scan other)
        {
            // Both the base FeatureEntity fields and the four builder properties must match. The
            // && skips the builder comparison when the base comparison already fails.
            return (base.Equals((FeatureEntity) other) && EqualsBuilder.AreEqual(this, other));
        }

        public override bool Equals(object obj)
        {
            // The "as" cast passes null for any object that is not a Scan, and Equals(Scan) then
            // decides the result.
            return this.Equals(obj as Scan);
        }

        public bool Equals(IScan other)
        {
            // This overload compares through ScanMetadata instead of the builders, so its result
            // can differ from Equals(Scan).
            return ScanMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            // The base hash is passed in as the seed, which keeps hashing consistent with
            // Equals(Scan), since that method also needs the base to be equal.
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        public Scan AsReadOnly()
        {
            // The same instance is returned, not a copy, so every existing reference sees the
            // change in state.
            this.MakeReadOnly();
            return this;
        }

        public Scan AsConstant()
        {
            base.MakeConstant();
            return this;
        }

        public Scan CreateWritableClone()
        {
            // The copy constructor fills the new object through base.CloneFrom, so the new object
            // is separate from this one.
            return new Scan(this);
        }
    }
}
