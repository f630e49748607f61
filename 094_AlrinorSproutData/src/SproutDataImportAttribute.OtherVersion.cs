/*
 * A class-level marker that may appear once per class, derives from SproutExportAttribute, and
 * exposes a Name that only this class can set.
 */
using System;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Data
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class SproutDataImportAttribute : SproutExportAttribute
	{
		public string Name
		{
			get;
			private set;
		}
	}
}
