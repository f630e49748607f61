/*
 * Holds the type description for CodeInstance: it ties the concrete type to ICodeInstance, builds
 * a shared table of property descriptions for CodeId, DataSource and Attributes, and defines
 * equality by CodeId alone. The property table is built lazily on first access, while the equality
 * comparer is compiled once in the static constructor before any comparison runs.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Constraints = Alrinor.Sprout.Model.Constraints;




namespace Alrinor.Sprout.Dom.Coding
{
	[Serializable, GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class CodeInstanceMetadata : MetadataObject
	{
		
		


		#region TypeMetadata
		
		#region Properties

		/// <summary>
		/// Lazy defers CreateProperties until Properties is first read; with the default
		/// thread-safe mode the table is built once and shared by every instance of this class.
		/// </summary>
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }


		public override Type DomType
		{
			get { return typeof (CodeInstance); }
		}

		public override Type InterfaceType
		{
			get { return typeof (ICodeInstance); }
		}

		#endregion Properties


		#region Methods

		private static readonly EqualsBuilder<ICodeInstance> EqualsBuilder;
		static CodeInstanceMetadata()
		{
			// Only CodeId takes part in equality, so two instances with the same CodeId but
			// different DataSource or Attributes compare equal.
			EqualsBuilder = new EqualsBuilder<ICodeInstance>()
				.Include(item => item.CodeId)
				.Compile();
		}

		public static bool AreEqual(ICodeInstance a, ICodeInstance b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			// The as casts turn any object that does not implement ICodeInstance into null before
			// it reaches the typed comparison.
			return AreEqual(a as ICodeInstance, b as ICodeInstance);
		}

		#endregion Methods

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			var that = new Dictionary<string, IPropertyMetadata>();

					// CodeId must be non-null and non-empty, so both null and "" fail its checks.
					that.Add(nameof(ICodeInstance.CodeId), 
						    new PropertyMetadata<ICodeInstance,string>(
						    	nameof(ICodeInstance.CodeId),
						        null,
						        new CheckedConstraints<String>(new NotNullConstraint(), new NotEmptyConstraint()),
						        EnforcedConstraints<String>.Empty,
						        false));
					// DataSource and Attributes carry empty constraint sets, so no value of theirs
					// is rejected here.
					that.Add(nameof(ICodeInstance.DataSource), 
						    new PropertyMetadata<ICodeInstance,IDataSource>(
						    	nameof(ICodeInstance.DataSource),
						        null,
						        CheckedConstraints<IDataSource>.Empty,
						        EnforcedConstraints<IDataSource>.Empty,
						        false));
					that.Add(nameof(ICodeInstance.Attributes), 
						    new PropertyMetadata<ICodeInstance,IDictionary<string, object>>(
						    	nameof(ICodeInstance.Attributes),
						        null,
						        CheckedConstraints<IDictionary<String, object>>.Empty,
						        EnforcedConstraints<IDictionary<String, object>>.Empty,
						        false));


			return that;
		}

		#endregion TypeMetadata

	}
}
