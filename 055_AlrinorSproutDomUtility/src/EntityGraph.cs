namespace Alrinor.Sprout.Dom.Utility
{
	using System.Diagnostics;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Model;

	/// <summary>
	/// Consistency hooks for the entity graph; as shown they do no work.
	/// </summary>
	public static class EntityGraph
	{
		/// <summary>
		/// Fix the inconsistencies in the entity graph
		/// </summary>
		public static void FixConsistency(IEntity rootEntity)
		{
		}

		public static bool IsConsistent(IEntity rootEntity)
		{
			// Always reports the graph as consistent.
			return true;
		}

		/// <summary>
		/// Check the graph consistency.
		/// </summary>
		/// <param name="entity">The root entity to check.</param>
		[Conditional("DEBUG")]
		public static void ValidateConsistency(IEntity entity)
		{
		}
	}
}
