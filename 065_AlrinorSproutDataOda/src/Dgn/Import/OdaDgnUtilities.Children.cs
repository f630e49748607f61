using System;

namespace Alrinor.Sprout.Data.Oda.Dgn.Import
{
	internal static partial class OdaDgnUtilities
	{
		/// <summary>
		/// Runs the action for each child of the container (the records of a table, the elements of
		/// a complex shape or string) that is a <typeparamref name="T"/>; other children are skipped.
		/// </summary>
		public static void ExecuteWithChildren<T>(dynamic container, Action<T> action) where T : class
		{
			if (container == null || action == null)
			{
				return;
			}

			using (var iterator = (IDisposable)container.createIterator())
			{
				dynamic children = iterator;
				for (children.start(); !children.done(); children.step())
				{
					using (var childId = (IDisposable)children.item())
					{
						if (((dynamic)childId).safeOpenObject() is T child)
						{
							action(child);
						}
					}
				}
			}
		}
	}
}
