/*
 * Describes the IImageStation domain in the same pattern: a lazily built property table, the
 * concrete ImageStation type, its interface and a compiled equality check. Two stations compare
 * equal on their Setup alone, since that is the single property included in the comparison.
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
    /// Metadata for ImageStation data domain
    /// </summary>
    [Serializable]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ImageStationMetadata : MetadataObject 
    {
        #region Statics

        /// <summary>
        /// Built on the first read of Properties and then shared by every instance.
        /// </summary>
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static readonly EqualsBuilder<IImageStation> EqualsBuilder;

        static ImageStationMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            var equalsBuilder = new EqualsBuilder<IImageStation>();
            // GetMethod finds the parameterless Setup getter by its compiled name; were it
            // missing, Expression.Property would throw and the type would fail to initialize.
            var a = Expression.Parameter(typeof(IImageStation), "a");
            // Setup is the only property compared. Images appears in Properties but has no
            // effect on AreEqual.
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IImageStation, ISetup>>(Expression.Property(a, typeof(IImageStation).GetMethod("get_Setup", new Type[] { }) ), new[] { a }));

            // The stored builder holds just the Setup comparison included above.
            EqualsBuilder = equalsBuilder.Compile();
        }

        #endregion Statics


        /// <summary>
        /// Every call returns the same dictionary object, so changes made through one instance show
        /// in all.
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
                return typeof(ImageStation);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IImageStation);
            }
        }

        /// <summary>
        /// Check instances for equality.
        /// </summary>
		public static bool AreEqual(IImageStation a, IImageStation b)
        {
            // Delegates to the compiled builder; its handling of null arguments is decided there.
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Check instances for equality.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            // An argument that does not implement IImageStation becomes null through the as cast
            // before it reaches AreEqual.
            return AreEqual(a as IImageStation, b as IImageStation);
        }

        /// <summary>
        /// Lists both Setup and Images for lookup by name. Each key matches the name given to
        /// its PropertyMetadata.
        /// </summary>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            // Images is typed as a concrete List of IImage rather than an interface, and both
            // entries carry empty checked and enforced constraint sets.
            var result = new Dictionary<string, IPropertyMetadata>
            {
                { "Setup", new PropertyMetadata<IImageStation, ISetup>("Setup", null, CheckedConstraints<ISetup>.Empty, EnforcedConstraints<ISetup>.Empty, false)},
                { "Images", new PropertyMetadata<IImageStation, System.Collections.Generic.List<IImage>>("Images", null, CheckedConstraints<System.Collections.Generic.List<IImage>>.Empty, EnforcedConstraints<System.Collections.Generic.List<IImage>>.Empty, false)},
            };

            return result;
        }
    }
}
