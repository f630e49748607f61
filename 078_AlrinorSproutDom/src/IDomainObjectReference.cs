using System;
using System.Linq;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	/// <summary>
	/// Captures a pointer/reference to an object in the domain model.
	/// </summary>
	/// <remarks>
	/// The intended purpose of domain object references is to allow 
	/// references to be made into a specific object graph. If for example
	/// the root of the graph is an <see cref="IEntity"/>, the path can be 
	/// used to refer to a specific object contained in that entity via
	/// the entities properties. A valid reference is only valid relative
	/// to a specific root object to which the path refers.
	/// </remarks>
	public interface IDomainObjectReference
	{
		/// <summary>
		/// Gets a value indicating whether this instance is transient.
		/// </summary>
		/// <value>
		/// <c>true</c> if <see cref="RootId"/> does not refer to an entity that 
		/// is expected to persist, that is a transient in-memory entity.
		/// <c>false</c> if <see cref="RootId"/> refers to an entity that has a 
		/// persistent life-cycle.
		/// </value>
		bool IsTransient { get; }
		/// <summary>
		/// Gets the run-time type of the referenced object.
		/// </summary>
		Type LeafType { get; }
		/// <summary>
		/// Gets the path that identified the object in the object graph 
		/// relative to the root entity.
		/// </summary>
		/// <example>
		/// If this is a reference to the image of a stage of an AMT, this would 
		/// be <c>ReportPages[Index of the page within the report].Images[Index of image within the page]</c>
		/// </example>
		string Path { get; }
		/// <summary>
		/// Gets a value indicating whether the reference is trivial. A trivial reference
		/// has an empty <see cref="Path"/>, and refers directly to the entity specified by
		/// <see cref="RootId"/>.
		/// </summary>
		bool IsTrivial { get; }
		/// <summary>
		/// Gets the identifier of the <see cref="IEntity">root object</see> for which 
		/// this reference is valid.
		/// </summary>
		string RootId { get; }
		/// <summary>
		/// Gets the C# type of the root object for which this reference is valid.
		/// </summary>
		Type RootType { get; }

		/// <summary>
		/// Gets the referenced object using the provided object as the root for 
		/// navigating the object graph.
		/// </summary>
		/// <param name="root">The root object from which to obtain the referenced 
		/// object.</param>
		/// <returns>If the provided <paramref name="root"/> is of the same type as
		/// the <see cref="RootType"/>, and is a has an <see cref="IEntity.Id">identifier</see> 
		/// that matches that provided by <see cref="RootId"/> returns the object located 
		/// at the <see cref="Path"/>. If this is a trivial path, this will be the provided 
		/// <paramref name="root"/> itself.
		/// Returns <c>null</c> if <paramref name="root"/> is not conform with this reference.
		/// </returns>
		/// <see cref="IsTrivial"/>
		IMetadataProvider GetLeaf(IEntity root);
	}
}
