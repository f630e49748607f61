/*
 * Holds key templates for export and import options, each with one {0} placeholder for a format
 * argument.
 */
using Alrinor.Sprout.Core;

namespace Alrinor.Sprout.Data
{
	public static class Convention
	{
		public const string ExportOptionDataTemplate = "ExportOptionsTemplate_{0}";

		public const string ImportOptionDataTemplate = "ImportOptionsTemplate_{0}";
	}
}
