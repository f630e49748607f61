/*
 * Exposes a single IComparable Key by which implementing objects can be ordered.
 */
using System;

namespace SelviZa.CloudWorx.Cyclone
{
	public interface ICmSortable
	{
		IComparable Key { get; }
	}
}
