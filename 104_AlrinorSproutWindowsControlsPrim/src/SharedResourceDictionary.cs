/*
 * Shares one loaded resource dictionary per source URI across the whole process through a static
 * map. The first instance to set a URI loads it and registers itself in the map. Later instances
 * merge that cached instance instead of loading the URI again.
 */
namespace Alrinor.Sprout.Windows.Controls.Primitives
{
	using System;
	using System.Collections.Generic;
	using System.Windows;

	public sealed class SharedResourceDictionary : ResourceDictionary
	{
		public static readonly Dictionary<Uri, ResourceDictionary> SharedDictionaries = new Dictionary<Uri, ResourceDictionary>();

		private Uri sourceUri;

		public Uri Source
		{
			get
			{
				return this.sourceUri;
			}
			set
			{
				this.sourceUri = value;
				ResourceDictionary item;
				if (SharedDictionaries.TryGetValue(value, out item))
				{
					// Here base.Source is never set, so this instance holds no resources of its
					// own, only the merged shared one.
					base.MergedDictionaries.Add(item);
					return;
				}
				base.Source = value;
				if (!SharedDictionaries.ContainsKey(value))
				{
					SharedDictionaries.Add(value, this);
				}
			}
		}
	}
}
