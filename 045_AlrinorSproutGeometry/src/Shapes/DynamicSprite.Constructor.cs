using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Geometry.Shapes
{
	public partial class DynamicSprite<T>
	{
		/// <summary>
		/// A sprite carrying a value, ordered by the comparer (the default one when null) and
		/// placed by the position provider.
		/// </summary>
		public DynamicSprite(T value, IComparer<T> comparer, SpritePositionProviderDelegate<T> positionProvider,
			Func<Sprite, IPoint2> insertionPointProvider, Func<Sprite, Rectangle2> sourceRectangleProvider, Func<Sprite, Media.Color> colorProvider)
			: base(insertionPointProvider, sourceRectangleProvider, colorProvider)
		{
			this.value = value;
			this.comparer = comparer ?? Comparer<T>.Default;
			this.positionProvider = positionProvider;
		}
	}
}
