using System;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
	internal static partial class ContainerUtils
	{
		/// <summary>
		/// Lets a service take Lazy&lt;T&gt; and resolves T from the container on first use.
		/// </summary>
		internal sealed class Lazier<T> : Lazy<T>
		{
			public Lazier(IServiceProvider provider)
				: base(provider.GetRequiredService<T>)
			{
			}
		}
	}
}
