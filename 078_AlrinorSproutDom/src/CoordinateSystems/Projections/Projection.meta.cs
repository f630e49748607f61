using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class ProjectionMetadata : MetadataObject
	{
		static ProjectionMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IProjection>()
			.Include(x => x.Name)
			.Include(x => x.ProjectionParam)
			.Compile();
			
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties); 
		}
		
		/// <summary>
		/// Returns a lazy loaded dictionary mapping property names to metadata objects.
		/// </summary>
		public override IDictionary<string, IPropertyMetadata> Properties 
		{ 
			get 
			{ 
				return properties.Value; 
			} 
		}
		
		#region - Shared Methods -
		
		/// <summary>
		/// Test whether two <see cref="IProjection" /> objects re "equal".
		/// </summary>
		/// <param name="a">First <see cref="IProjection" /> object to be compared.</param>
		/// <param name="b">Second <see cref="IProjection" /> object to be compared.</param>
		/// <returns><c>TRUE</c> if the two objects are equal, otherwise, <c>FALSE</c>.</returns>
		public static bool AreEqual(IProjection a, IProjection b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}
		#endregion
		
		#region - Shared Fields -
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<IProjection> EqualsBuilder;
		#endregion
		
		#region - Methods -
		
		/// <summary>
		/// Provides a mechanism to determine if two <see cref="IProjection" /> objects are equal.
		/// </summary>
		/// <param name="a">
		/// Object a.
		/// </param>
		/// <param name="b">
		/// Object b.
		/// </param>
		/// <returns>
		/// True if both objects are equal.
		/// </returns>
		public override Boolean AreInterfaceEqual(Object a, Object b)
		{
		
		return AreEqual(a as IProjection, b as IProjection);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			var p = new Dictionary<string, IPropertyMetadata>();
			p.Add("Name", new PropertyMetadata<IProjection, string>("Name", null, new CheckedConstraints<string>(new NotNullConstraint(), new NotEmptyConstraint()), EnforcedConstraints<string>.Empty, false));
			p.Add("ProjectionParam", new PropertyMetadata<IProjection, IProjectionParam>("ProjectionParam", null, CheckedConstraints<IProjectionParam>.Empty, EnforcedConstraints<IProjectionParam>.Empty, false));
			return p;
		}
		#endregion
		
		/// <summary>
		/// Initializes a new instance of the <see cref = "ProjectionMetadata" /> class.
		/// </summary>
		public ProjectionMetadata()
		{}
		
		/// <summary>
		/// Returns a type describing the DOM <see cref="Type" />.
		/// </summary>
		public override Type DomType
		{
			get
			{
				return typeof(Projection);
			}
		}
		
		/// <summary>
		/// Return a <see cref="Type" /> object describing the specific interface type managed by this Metadata instance.
		/// </summary>
		public override Type InterfaceType
		{
			get
			{
				return typeof(IProjection);
			}
		}
	}
}
