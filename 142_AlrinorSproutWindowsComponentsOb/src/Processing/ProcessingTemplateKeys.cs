/*
 * Holds the resource key strings used to look up the data templates for the processing grids.
 * Because the keys are const, each value is compiled into every place that uses it, so renaming a
 * value also means rebuilding those users and updating the matching XAML keys.
 */
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Processing
{
	internal static class ProcessingTemplateKeys
	{
		/// <summary>
		/// For these first two keys the constant name and its value differ: the value names
		/// GNSSDataViewModel here and TPSDataViewModel on the next line.
		/// </summary>
		public const string EntityGridProcessingGNSSDataTemplate = "EntityGrid_GNSSDataViewModel_DataTemplate";
		public const string EntityGridProcessingTPSDataTemplate = "EntityGrid_TPSDataViewModel_DataTemplate";
		/// <summary>
		/// From here on, each value is the same text as its constant's name.
		/// </summary>
		public const string EntityGrid_GNSSBaseline_DataTemplate = "EntityGrid_GNSSBaseline_DataTemplate";
		public const string EntityGrid_GNSSInstrumentSetupEntity_DataTemplate = "EntityGrid_GNSSInstrumentSetupEntity_DataTemplate";
		public const string EntityGrid_TPSInstrumentMeasurement_DataTemplate = "EntityGrid_TPSInstrumentMeasurement_DataTemplate";
		public const string EntityGrid_TPSInstrumentSetup_DataTemplate = "EntityGrid_TPSInstrumentSetup_DataTemplate";
		public const string EntityGrid_TPSReducedMeasurement_DataTemplate = "EntityGrid_TPSReducedMeasurement_DataTemplate";
		public const string EntityGrid_TPSSetsOfAnglesApplication_DataTemplate = "EntityGrid_TPSSetsOfAnglesApplication_DataTemplate";
		public const string EntityGrid_TPSSetsOfAnglesObservation_DataTemplate = "EntityGrid_TPSSetsOfAnglesObservation_DataTemplate";
		public const string EntityGrid_TPSTraverseApplication_DataTemplate = "EntityGrid_TPSTraverseApplication_DataTemplate";
		public const string EntityGrid_TPSTraverseSetup_DataTemplate = "EntityGrid_TPSTraverseSetup_DataTemplate";
	}
}
