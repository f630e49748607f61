/*
 * A HeaderedContentControl whose constructor sets DefaultStyleKey so its own theme style is looked
 * up.
 */
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Controls
{
	public class PropertyGroupHeaderedContentControl : HeaderedContentControl
	{
		public PropertyGroupHeaderedContentControl()
		{
			this.DefaultStyleKey = typeof(PropertyGroupHeaderedContentControl);
		}
	}
}
