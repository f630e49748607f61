/*
 * Equates textures by a non-empty Id, or else only by reference. GetHashCode follows the same
 * split: textures without an Id hash by object identity, so two distinct textures without an Id
 * never compare equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geometry
{
	public sealed class TextureComparer : IEqualityComparer<Texture>
	{
		#region Fields

		private static readonly Lazy<TextureComparer> InstanceField = new Lazy<TextureComparer>();
		#endregion //- Fields

		#region Properties

		public static TextureComparer Instance
		{
			get { return InstanceField.Value; }
		}
		#endregion //- Properties

		#region Methods

		public bool Equals(Texture x, Texture y)
		{
			if(ReferenceEquals(x, y)) return true;
			if(x == null || y == null) return false;

			// Two different instances with null or empty Ids are never equal, even when both are
			// empty.
			return !string.IsNullOrEmpty(x.Id) && !string.IsNullOrEmpty(y.Id) && string.Equals(x.Id, y.Id);
		}

		public int GetHashCode(Texture obj)
		{
			if(obj == null) throw new ArgumentNullException(nameof(obj));

			if(!string.IsNullOrEmpty(obj.Id))
				return obj.Id.GetHashCode();

			// Identity hash, consistent with reference-only equality for textures that have no Id.
			return RuntimeHelpers.GetHashCode(obj);
		}
		#endregion //- Methods
	}
}
