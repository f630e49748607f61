#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
	/// <summary>
	/// Code generated meta data object for GeoreferencedImageExportOptions.
	/// </summary>
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GeoreferencedImageExportOptionsMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<IGeoreferencedImageExportOptions> EqualsBuilder;

#pragma warning restore

			static GeoreferencedImageExportOptionsMetadata()
			{
				properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

				var builder = new EqualsBuilder<IGeoreferencedImageExportOptions>();
				{
					var x = Expression.Parameter(typeof(IGeoreferencedImageExportOptions), "x"); builder = builder.Include(Expression.Lambda<Func<IGeoreferencedImageExportOptions, LinearUnit>>(Expression.Property(x, typeof(IGeoreferencedImageExportOptions).GetMethod("get_LinearUnit", new Type[]{})), x));
				}
				{
					var x = Expression.Parameter(typeof(IGeoreferencedImageExportOptions), "x"); builder = builder.Include(Expression.Lambda<Func<IGeoreferencedImageExportOptions, ICoordinateReferenceSystem>>(Expression.Property(x, typeof(IGeoreferencedImageExportOptions).GetMethod("get_CRS", new Type[]{})), x));
				}
				{
					var x = Expression.Parameter(typeof(IGeoreferencedImageExportOptions), "x"); builder = builder.Include(Expression.Lambda<Func<IGeoreferencedImageExportOptions, TiffCompressionKind>>(Expression.Property(x, typeof(IGeoreferencedImageExportOptions).GetMethod("get_TiffCompressionKind", new Type[]{})), x));
				}
				{
					var x = Expression.Parameter(typeof(IGeoreferencedImageExportOptions), "x"); builder = builder.Include(Expression.Lambda<Func<IGeoreferencedImageExportOptions, Resolution>>(Expression.Property(x, typeof(IGeoreferencedImageExportOptions).GetMethod("get_TiffResolution", new Type[]{})), x));
				}
				{
					var x = Expression.Parameter(typeof(IGeoreferencedImageExportOptions), "x"); builder = builder.Include(Expression.Lambda<Func<IGeoreferencedImageExportOptions, double>>(Expression.Property(x, typeof(IGeoreferencedImageExportOptions).GetMethod("get_TiffResolutionUserDefined", new Type[]{})), x));
				}
				{
					var x = Expression.Parameter(typeof(IGeoreferencedImageExportOptions), "x"); builder = builder.Include(Expression.Lambda<Func<IGeoreferencedImageExportOptions, bool>>(Expression.Property(x, typeof(IGeoreferencedImageExportOptions).GetMethod("get_TiffCreateTransparentBackground", new Type[]{})), x));
				}
				{
					var x = Expression.Parameter(typeof(IGeoreferencedImageExportOptions), "x"); builder = builder.Include(Expression.Lambda<Func<IGeoreferencedImageExportOptions, bool>>(Expression.Property(x, typeof(IGeoreferencedImageExportOptions).GetMethod("get_TiffCreateFileTiles", new Type[]{})), x));
				}
				{
					var x = Expression.Parameter(typeof(IGeoreferencedImageExportOptions), "x"); builder = builder.Include(Expression.Lambda<Func<IGeoreferencedImageExportOptions, int>>(Expression.Property(x, typeof(IGeoreferencedImageExportOptions).GetMethod("get_TiffFileTileWidth", new Type[]{})), x));
				}
				{
					var x = Expression.Parameter(typeof(IGeoreferencedImageExportOptions), "x"); EqualsBuilder = builder.Include(Expression.Lambda<Func<IGeoreferencedImageExportOptions, int>>(Expression.Property(x, typeof(IGeoreferencedImageExportOptions).GetMethod("get_TiffFileTileHeight", new Type[]{})), x)).Compile();
				}
			}

			/// <summary>
			/// All own and inherited property metadata.
			/// </summary>
			public override IDictionary<string, IPropertyMetadata> Properties
			{
				get
				{
					return properties.Value;
				}
			}

		/// <summary>
		/// Type of corresponding dom object.
		/// </summary>
		public override Type DomType
		{
			get
			{
				return typeof(GeoreferencedImageExportOptions);
			}
		}

		/// <summary>
		/// The interface the object is implementing.
		/// </summary>
		public override Type InterfaceType
		{
			get
			{
				return typeof(IGeoreferencedImageExportOptions);
			}
		}


		/// <summary>
		/// Check two IGeoreferencedImageExportOptions objects for equality.
		/// </summary>
		/// <returns>True iff objects are equal.</returns>
		public static bool AreEqual(IGeoreferencedImageExportOptions a, IGeoreferencedImageExportOptions b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		/// <summary>
		/// Check two IGeoreferencedImageExportOptions objects for equality.
		/// </summary>
		/// <returns>True iff objects are equal.</returns>
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IGeoreferencedImageExportOptions, b as IGeoreferencedImageExportOptions);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata> {
				{ "LinearUnit"
				, new PropertyMetadata<IGeoreferencedImageExportOptions, LinearUnit>("LinearUnit", null
				, CheckedConstraints<LinearUnit>.Empty
				, EnforcedConstraints<LinearUnit>.Empty
				, false) }

			, { "CRS"
				, new PropertyMetadata<IGeoreferencedImageExportOptions, ICoordinateReferenceSystem>("CRS", null
				, CheckedConstraints<ICoordinateReferenceSystem>.Empty
				, EnforcedConstraints<ICoordinateReferenceSystem>.Empty
				, false) }

			, { "TiffCompressionKind"
				, new PropertyMetadata<IGeoreferencedImageExportOptions, TiffCompressionKind>("TiffCompressionKind", null
				, CheckedConstraints<TiffCompressionKind>.Empty
				, EnforcedConstraints<TiffCompressionKind>.Empty
				, false) }

			, { "TiffResolution"
				, new PropertyMetadata<IGeoreferencedImageExportOptions, Resolution>("TiffResolution", null
				, CheckedConstraints<Resolution>.Empty
				, EnforcedConstraints<Resolution>.Empty
				, false) }

			, { "TiffResolutionUserDefined"
				, new PropertyMetadata<IGeoreferencedImageExportOptions, double>("TiffResolutionUserDefined", null
				, CheckedConstraints<double>.Empty
				, EnforcedConstraints<double>.Empty
				, false) }

			, { "TiffCreateTransparentBackground"
				, new PropertyMetadata<IGeoreferencedImageExportOptions, bool>("TiffCreateTransparentBackground", null
				, CheckedConstraints<bool>.Empty
				, EnforcedConstraints<bool>.Empty
				, false) }

			, { "TiffCreateFileTiles"
				, new PropertyMetadata<IGeoreferencedImageExportOptions, bool>("TiffCreateFileTiles", null
				, CheckedConstraints<bool>.Empty
				, EnforcedConstraints<bool>.Empty
				, false) }

			, { "TiffFileTileWidth"
				, new PropertyMetadata<IGeoreferencedImageExportOptions, int>("TiffFileTileWidth", null
				, CheckedConstraints<int>.Empty
				, EnforcedConstraints<int>.Empty
				, false) }

			, { "TiffFileTileHeight"
				, new PropertyMetadata<IGeoreferencedImageExportOptions, int>("TiffFileTileHeight", null
				, CheckedConstraints<int>.Empty
				, EnforcedConstraints<int>.Empty
				, false) }
			};
		}

	}
}
