/*
 * Compares projections by their ProjectionParam value alone, so two distinct IProjection objects
 * with equal parameters match in hashed collections; every caller shares one lazily created
 * instance.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
	[Serializable]
	public sealed class ProjectionParamComparer : IEqualityComparer<IProjection>
	{
		[NonSerialized]
		private static readonly Lazy<ProjectionParamComparer> InstanceFactory =
			new Lazy<ProjectionParamComparer>(() => new ProjectionParamComparer());

		public static ProjectionParamComparer Instance
		{
			get
			{
				return InstanceFactory.Value;
			}
		}

		public bool Equals(IProjection x, IProjection y)
		{
			// The same reference, including two nulls, counts as equal before any property is
			// read.
			if ((object)x == (object)y)
			{
				return true;
			}
			if (x == null || y == null)
			{
				return false;
			}
			return DomainObject.AreEqual(x.ProjectionParam, y.ProjectionParam);
		}

		public int GetHashCode(IProjection obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException(nameof(obj));
			}
			return unchecked(17 * 29) + obj.ProjectionParam.GetHashCode();
		}
	}
}
