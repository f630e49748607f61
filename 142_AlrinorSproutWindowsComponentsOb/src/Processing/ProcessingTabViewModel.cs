/*
 * View model for the processing tab, derived from TabViewModelBase. It reports that it always has
 * items, and its GNSS, level and TPS grid properties each return null. A single NLog logger is
 * shared by the whole class.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using NLog;
using System.Windows.Controls;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Processing
{
	internal sealed class ProcessingTabViewModel : TabViewModelBase
	{
		private readonly ProcessingTreeBuilder processingTreeBuilder;

		/// <summary>
		/// Returns true unconditionally, so anything that reads HasItems treats this tab as
		/// non-empty.
		/// </summary>
		public override bool HasItems
		{
			get
			{
				return true;
			}
		}

		public RootContainerViewModel GnssGrid
		{
			get
			{
				return null;
			}
		}

		public RootContainerViewModel LevelGrid
		{
			get
			{
				return null;
			}
		}

		public RootContainerViewModel TpsGrid
		{
			get
			{
				return null;
			}
		}

		private void OnRootCreated(object sender, EventArgs e)
		{
		}
		private static readonly Logger logger;
		/// <summary>
		/// The static constructor runs once, before the class is first used, so every instance
		/// shares one logger named after this class.
		/// </summary>
		static ProcessingTabViewModel()
		{
			logger = LogManager.GetCurrentClassLogger();
		}
	}
}
