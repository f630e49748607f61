/*
 * Describes the IImageObservation domain with two pieces: a lazily built table of six named
 * property descriptors, and a value-equality check over those same six properties. The static
 * constructor builds the comparison once per type from getter expressions. The instance overrides
 * report the shared table, the concrete ImageObservation type and its interface. Untyped callers
 * use AreInterfaceEqual, which narrows both arguments and forwards to the static AreEqual, so both
 * paths share one comparison.
 */
namespace Alrinor.Sprout.Dom.Imaging
{
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Model.Measures;
	using Alrinor.Sprout.Utility;
	using System;
	using System.Collections.Generic;
	using System.Linq.Expressions;


    /// <summary>
    /// Metadata for ImageObservation data domain
    /// </summary>
    [Serializable]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ImageObservationMetadata : MetadataObject 
    {
        #region Statics

        /// <summary>
        /// Shared by every instance; CreateProperties runs on the first read of Properties rather
        /// than at type load, and Lazy's default mode runs it only once even if first reads happen
        /// concurrently.
        /// </summary>
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static readonly EqualsBuilder<IImageObservation> EqualsBuilder;

        static ImageObservationMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            var equalsBuilder = new EqualsBuilder<IImageObservation>();
            // Each included property gets its own parameter expression, so every lambda stands
            // alone: a => a.Image, a => a.Panorama and so on.
            var a = Expression.Parameter(typeof(IImageObservation), "a");
            // GetMethod finds the parameterless getter by its compiled name; if one were missing
            // it would return null, Expression.Property would throw, and the type would fail to
            // initialize.
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IImageObservation, IImage>>(Expression.Property(a, typeof(IImageObservation).GetMethod("get_Image", new Type[] { })), new[] {a}));
            a = Expression.Parameter(typeof(IImageObservation), "a");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IImageObservation, IImage>>(Expression.Property(a, typeof(IImageObservation).GetMethod("get_Panorama", new Type[] { })), new[] {a}));
            a = Expression.Parameter(typeof(IImageObservation), "a");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IImageObservation, bool>>(Expression.Property(a, typeof(IImageObservation).GetMethod("get_IsActive", new Type[] { }) ), new[] { a }));
            a = Expression.Parameter(typeof(IImageObservation), "a");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IImageObservation, Vector2D>>(Expression.Property(a, typeof(IImageObservation).GetMethod("get_Position", new Type[] { }) ), new[] { a }));
            a = Expression.Parameter(typeof(IImageObservation), "a");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IImageObservation, Vector2D>>(Expression.Property(a, typeof(IImageObservation).GetMethod("get_ReprojectionError", new Type[] { }) ), new[] { a }));
            a = Expression.Parameter(typeof(IImageObservation), "a");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IImageObservation, ImageObservationKind>>(Expression.Property(a, typeof(IImageObservation).GetMethod("get_ImageObservationKind", new Type[] { }) ), new[] { a }));

            // The builder stored here is the result of all six Include calls above, and both
            // equality methods use it.
            EqualsBuilder = equalsBuilder.Compile();
        }

        #endregion Statics


        /// <summary>
        /// Every call returns the same dictionary object, so a change made through one instance is
        /// seen by all.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get 
            {
                return properties.Value;
            }
        }

        public override Type DomType
        {
            get
            {
                return typeof(ImageObservation);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IImageObservation);
            }
        }

        /// <summary>
        /// Check instances for equality.
        /// </summary>
		public static bool AreEqual(IImageObservation a, IImageObservation b)
        {
            // Delegates entirely to the compiled builder; how a null argument is treated is
            // decided there.
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Check instances for equality.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            // The as casts turn any argument that does not implement IImageObservation into null,
            // so a mismatched type reaches AreEqual as null instead of throwing.
            return AreEqual(a as IImageObservation, b as IImageObservation);
        }

        /// <summary>
        /// Keys equal the names passed to each PropertyMetadata, and the set matches the six
        /// compared properties; every entry carries empty checked and enforced constraint sets.
        /// </summary>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var result = new Dictionary<string, IPropertyMetadata>
            {
                { "Image", new PropertyMetadata<IImageObservation, IImage>("Image", null, CheckedConstraints<IImage>.Empty, EnforcedConstraints<IImage>.Empty, false)},
                { "Panorama", new PropertyMetadata<IImageObservation, IImage>("Panorama", null, CheckedConstraints<IImage>.Empty, EnforcedConstraints<IImage>.Empty, false)},
                { "IsActive", new PropertyMetadata<IImageObservation, bool>("IsActive", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)},
                { "Position", new PropertyMetadata<IImageObservation, Vector2D>("Position", null, CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty, false)},
                { "ReprojectionError", new PropertyMetadata<IImageObservation, Vector2D>("ReprojectionError", null, CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty, false)},
                { "ImageObservationKind", new PropertyMetadata<IImageObservation, ImageObservationKind>("ImageObservationKind", null, CheckedConstraints<ImageObservationKind>.Empty, EnforcedConstraints<ImageObservationKind>.Empty, false)},
            };

            return result;
        }
    }
}
