namespace Alrinor.Sprout.Data
{
	using System;

	using Alrinor.Sprout.Core.Modularity;

	/// <summary>
	/// This class is a custom attribute that is supposed to be specified on data import implementations.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class SproutDataImportAttribute : SproutExportAttribute
	{
		/// <summary>
		/// Gets the data format name.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Exports the class as an <see cref="IDataImport"/> with the data format name and version.
		/// </summary>
		public SproutDataImportAttribute(string name, int version)
			: base(typeof(IDataImport), version)
		{
			this.Name = name;
		}
	}
}
