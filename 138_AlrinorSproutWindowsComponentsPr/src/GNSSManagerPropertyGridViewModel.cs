/*
 * Property-grid view model for a GNSS management pane, built on a shared base class that it
 * customises through overrides. The constructor registers a fixed set of entity presenters,
 * initializes the settings singleton with the same document context, and loads a resource
 * dictionary of unit-aware controls that the UnitAwareControlsDictionary override later returns.
 * Selection comes from the current document context, and closing the view model unsubscribes it
 * from the event aggregator.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using NLog;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.Controls.Primitives;
using LogManager = NLog.LogManager;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	public sealed class GNSSManagerPropertyGridViewModel : PropertyGridViewModel
	{

		#region Fields

		private static readonly Logger Logger;

		private readonly ResourceDictionary lc;

		#endregion

		#region Constructors and Destructors

		static GNSSManagerPropertyGridViewModel()
		{
			Logger = LogManager.GetCurrentClassLogger();
		}

		public GNSSManagerPropertyGridViewModel(IDocumentContext documentContext)
			: base(documentContext)
		{
			Presenters.AddRange(new List<IEntityPresenter>
					   {
						   new Presenter.GNSSReferenceStationPresenter(this),
						   new GNSSAntennaCalibrationPresenter(this),
						   new GNSSMessageGroupPresenter(this),
						   new ArchiveAuditLogEntryPresenter(this),
						   new Presenter.SitePresenter(this),
						   new Presenter.GNSSPlanningPresenter(this),
						   new Presenter.GNSSObstructionPresenter(this),
						   new GenericPresenter(this)
					   });

			GNSSManagerSettingsViewModel.Instance.Initialize(documentContext);

			var resources = new SharedResourceDictionary();
			resources.Source =
				new Uri(
					"/Alrinor.Sprout.Windows.Components.Sample;component/Resources/CoordinateAuthoring/UnitAwareControl.xaml",
					UriKind.RelativeOrAbsolute);
			lc = resources;
		}

		#endregion

		protected override ISelectionManager SelectionManager
		{
			get
			{
				var ctx = DocumentContext;
				// A missing document context yields a null selection manager rather than an
				// exception.
				return ctx != null ? ctx.SelectionManager : null;
			}
		}

		protected override ResourceDictionary UnitAwareControlsDictionary
		{
			get
			{
				return lc;
			}
		}

		#region Methods

		protected override bool CanCreateObjects()
		{
			return true;
		}

		protected override void EnsurePropertyGridVisible()
		{
			// Asks the dock pane manager to make the GnssManager pane visible so the grid can be
			// seen.
			DockPaneManagerProvider.Instance.SetPaneVisibility("GnssManager", true, true);
		}

		protected override void OnDeactivate(bool close)
		{
			base.OnDeactivate(close);
			// Only a closing deactivation unsubscribes; a plain deactivation keeps the event
			// aggregator subscription in place.
			if (close)
			{
				ServiceProvider.Current.GetExport<IEventAggregator>().Value.Unsubscribe(this);
			}
		}

		#endregion

	}
}
