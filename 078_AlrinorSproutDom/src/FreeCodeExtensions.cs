using System;
using Alrinor.Sprout.Dom.Coding;

namespace Alrinor.Sprout.Dom;

/// <summary>
/// Extension methods for <see cref="IFreeCode" />.
/// </summary>
public static class FreeCodeExtensions {
	/// <summary>
	/// Returns the absolute recording time.
	/// </summary>
	public static DateTime AbsoluteDateTime(this IFreeCode freeCode) {
		// The stored DateTime plus its TimeOffset; the Kind of DateTime is kept.
		return freeCode.DateTime.Add(freeCode.TimeOffset) ;
	}
}
