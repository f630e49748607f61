using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
	/// <summary>
	/// The <see cref="CrossSectionWindowViewModel"/> class defines the view model for the cross sections window.
	/// </summary>
	public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
	{
		#region Constants, Fields, Events and Enums

		/// <summary>
		/// Defines the instance.
		/// </summary>
		private static readonly Lazy<ViewSettingsCache> InstanceField;

		/// <summary>
		/// Defines the action manager.
		/// </summary>
		private readonly DeferralActionManager actionManager;

		/// <summary>
		/// Defines the cross section construction point connector.
		/// </summary>
		private readonly CrossSectionConstructionPointConnector crossSectionConstructionPointConnector;

		/// <summary>
		/// Defines the cross section mediator.
		/// </summary>
		private readonly CrossSectionMediator crossSectionMediator;

		/// <summary>
		/// Defines the cross section producer.
		/// </summary>
		private readonly CrossSectionProducer crossSectionProducer;

		/// <summary>
		/// Defines the cross section templates.
		/// </summary>
		private readonly BindableCollection<ICrossSectionTemplate> crossSectionTemplates;

		/// <summary>
		/// Defines the cross section template group descriptors.
		/// </summary>
		private readonly IList<IGroupDescriptor> crossSectionTemplateGroupDescriptors;

		/// <summary>
		/// Defines the modified cross sections.
		/// </summary>
		private readonly IdentitySet<ICrossSection> modifiedCrossSections;

		/// <summary>
		/// Defines the new cross sections.
		/// </summary>
		private readonly IdentitySet<ICrossSection> newCrossSections;

		/// <summary>
		/// Defines the next cross section node view model.
		/// </summary>
		private NodeViewModel<CrossSectionGridViewModel> nextCrossSectionNodeViewModel;

		/// <summary>
		/// Defines the node view models.
		/// </summary>
		private readonly BindableCollection<NodeViewModel> nodeViewModels;

		/// <summary>
		/// Defines the alignment.
		/// </summary>
		private IAlignment alignment;

		/// <summary>
		/// Defines the connection adapter.
		/// </summary>
		private CrossSectionConnectionAdapter connectionAdapter;

		/// <summary>
		/// Defines the connection view mode handler.
		/// </summary>
		private CrossSectionConnectionViewModeHandler connectionViewModeHandler;

		/// <summary>
		/// Defines the cross section region begin.
		/// </summary>
		private NodeViewModel<CrossSectionGridViewModel> crossSectionRegionBegin;

		/// <summary>
		/// Defines the cross section region end.
		/// </summary>
		private NodeViewModel<CrossSectionGridViewModel> crossSectionRegionEnd;

		/// <summary>
		/// Defines the current cross section.
		/// </summary>
		private ICrossSection currentCrossSection;

		/// <summary>
		/// Defines the name of the current cross section.
		/// </summary>
		private string currentCrossSectionName;

		/// <summary>
		/// Defines the current cross section node view model.
		/// </summary>
		private NodeViewModel<CrossSectionGridViewModel> currentCrossSectionNodeViewModel;

		/// <summary>
		/// Defines the current point along the curve.
		/// </summary>
		private FastLazy<Alrinor.Sprout.Geometry.CurveUtils.PointAlongCurve> currentPointAlongCurve;

		/// <summary>
		/// Defines the default point id.
		/// </summary>
		private string defaultPointId;

		/// <summary>
		/// Defines the distance along the horizontal alignment.
		/// </summary>
		private double distanceAlong;

		/// <summary>
		/// Defines the distance along the horizontal alignment of the first cross section.
		/// </summary>
		private double firstAssignCrossSectionDistanceAlong;

		/// <summary>
		/// Defines whether the view model is on a connections control host.
		/// </summary>
		private bool isConnectionsControlHost;

		/// <summary>
		/// Defines whether the current chainage in a continuity zone.
		/// </summary>
		private bool isContinuityZone;

		/// <summary>
		/// Defines whether the current cross section grouping is enabled.
		/// </summary>
		private bool isCurrentCrossSectionGroupingEnabled;

		/// <summary>
		/// Defines whether the next cross section grouping is enabled.
		/// </summary>
		private bool isNextCrossSectionGroupingEnabled;

		/// <summary>
		/// Defines the distance along the horizontal alignment of the last cross section.
		/// </summary>
		private double lastAssignCrossSectionDistanceAlong;

		/// <summary>
		/// Defines the old alignment.
		/// </summary>
		private IAlignment oldAlignment;

		/// <summary>
		/// Defines the point connections width.
		/// </summary>
		private double pointConnectionsWidth;

		/// <summary>
		/// Defines the road.
		/// </summary>
		private IRoad road;

		/// <summary>
		/// Defines the selected cross section template.
		/// </summary>
		private ICrossSectionTemplate selectedCrossSectionTemplate;

		/// <summary>
		/// Defines whether the point connections editor should be shown.
		/// </summary>
		private bool showPointConnectionsEditor;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CrossSectionWindowViewModel"/> class.
		/// </summary>
		/// <param name="infrastructureManagerContext">
		/// The infrastructure manager context.
		/// </param>
		internal CrossSectionWindowViewModel(InfrastructureManagerContext infrastructureManagerContext)
			: base(infrastructureManagerContext)
		{
			this.actionManager = new DeferralActionManager { OnUIThread = true };
			this.crossSectionConstructionPointConnector = new CrossSectionConstructionPointConnector();
			this.modifiedCrossSections = new IdentitySet<ICrossSection>();
			this.newCrossSections = new IdentitySet<ICrossSection>();
#if OTHER_DOMAIN_VERSION
			this.defaultPointId = CultureInfo.GetDefaultPointId();
#endif
			// NaN until a chainage is set: every ordered comparison with NaN is false, so the
			// navigation, assign and extract checks all report false before the first position is
			// known.
			this.distanceAlong = double.NaN;
			// Starts above any real chainage so "distanceAlong > first" fails until a first
			// assigned section lowers it; with no assigned sections, previous/first navigation
			// stays disabled.
			this.firstAssignCrossSectionDistanceAlong = double.MaxValue;
			// Starts below any real chainage so "distanceAlong < last" fails until a last assigned
			// section raises it; with no assigned sections, next/last navigation stays disabled.
			this.lastAssignCrossSectionDistanceAlong = double.MinValue;
			this.pointConnectionsWidth = 100;
			this.crossSectionTemplates = new BindableCollection<ICrossSectionTemplate>();
			var groupByComponentNameDescriptor = new List<IGroupDescriptor>();
#if OTHER_DOMAIN_VERSION
			var componentIdGroupDescriptor = new GroupDescriptor<NodeViewModel<CrossSectionConstructionPointGridViewModel>, string, IComparable>();
			componentIdGroupDescriptor.GroupingExpression = nodeViewModel => nodeViewModel.Value.ComponentId;
#endif
			// Groups are ordered by the ComponentIdSorting of their first member, so every node in
			// one ComponentId group is expected to carry the same sorting key; the grouping
			// expression keeps groups non-empty, so FirstOrDefault does not yield null here.
#if OTHER_DOMAIN_VERSION
			componentIdGroupDescriptor.GroupSortingExpression = nodeViewModels => nodeViewModels.FirstOrDefault().Value.ComponentIdSorting;
			componentIdGroupDescriptor.SortDirection = ListSortDirection.Ascending;
			groupByComponentNameDescriptor.Add(componentIdGroupDescriptor);
#endif
			this.crossSectionTemplateGroupDescriptors = groupByComponentNameDescriptor;
			this.nodeViewModels = new BindableCollection<NodeViewModel>();
			this.crossSectionMediator = new CrossSectionMediator(infrastructureManagerContext);
			// The producer receives the mediator, so the mediator must be built first.
			this.crossSectionProducer = new CrossSectionProducer(infrastructureManagerContext, this.crossSectionMediator);
			// Runs after all readonly collections, the mediator and the producer exist, so
			// Initialize can use them; the root NodeViewModel is only set after it returns.
			this.Initialize();
			// The root node shows the default point id as its name, with children sorted in
			// descending order.
#if OTHER_DOMAIN_VERSION
			this.NodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(this.DefaultDisplayName), SortKind.Descending, Comparer<IBaseViewModel>.Default, string.Empty);
#else
			// 125's node sorts by a comparer only ascending, and the rows are not comparable, so the rows keep the road's order.
			this.NodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(this.DefaultDisplayName), string.Empty);
#endif
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets a value indicating whether the assign cross section template method can be executed.
		/// </summary>
		public bool CanAssignCrossSectionTemplate
		{
			get
			{
				// Structure-changing commands are blocked while the point connections editor is
				// open.
				if (this.showPointConnectionsEditor)
				{
					return false;
				}

				if (this.road == null || this.alignment == null || !this.CrossSectionTemplates.Any())
				{
					return false;
				}

				// Direct cast: a non-null vertical alignment of another type throws
				// InvalidCastException instead of disabling the command.
				var verticalAlignment = (IVerticalAlignment)this.alignment.Vertical;

				if (verticalAlignment == null || verticalAlignment.Segments.Count == 0)
				{
					return false;
				}

				// Assignment is allowed only between the start of the first vertical curve segment
				// and the end of the last one; other segment kinds do not widen the range.
				var curveSegment = verticalAlignment.Segments.FirstOrDefault(segment => segment is IVerticalCurveSegment);

				if (curveSegment == null)
				{
					return false;
				}

#if OTHER_DOMAIN_VERSION
				if (this.distanceAlong < curveSegment.StartDistanceAlong)
				{
					return false;
				}
#endif

				var curveSegment2 = verticalAlignment.Segments.LastOrDefault(segment => segment is IVerticalCurveSegment);

				if (curveSegment2 == null)
				{
					return false;
				}

				// Both sides are rounded to three decimals so a chainage that lands on the end of
				// the last curve despite floating-point error still counts as inside, e.g.
				// 1250.0004 against an end of 1250.0001 compares 1250.000 <= 1250.000.
#if OTHER_DOMAIN_VERSION
				return this.distanceAlong.Round(3) <= (curveSegment2.StartDistanceAlong + curveSegment2.Length).Round(3);
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
			}
		}

		/// <summary>
		/// Gets a value indicating whether the copy to new cross section method can be executed.
		/// </summary>
		public bool CanCopyToNewCrossSectionTemplate
		{
			get
			{
				// Copying is also allowed inside a continuity zone even when no current cross
				// section exists.
				return this.CanSaveAsCrossSectionTemplate || this.IsContinuityZone();
			}
		}

		/// <summary>
		/// Gets a value indicating whether the create cross section method can be executed.
		/// </summary>
		public bool CanCreateCrossSectionTemplate
		{
			get
			{
				if (this.road == null)
				{
					return false;
				}

				var verticalAlignment = (IVerticalAlignment)this.road.Centerline?.Vertical;
				// The mediator is readonly and set in the constructor, so in practice only the
				// road and its vertical segments decide this.
				return (verticalAlignment?.Segments?.Count ?? 0) > 0 && this.crossSectionMediator != null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the create materia layer method can be executed.
		/// </summary>
		public bool CanCreateNewMateriaLayer
		{
			get
			{
				return this.road != null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the extract to new cross section method can be executed.
		/// </summary>
		public bool CanExtractToNewCrossSectionTemplate
		{
			get
			{
				// Extraction applies only to a chainage without a cross section of its own, so the
				// new template is taken between existing sections.
				if (this.road == null || this.currentCrossSection != null)
				{
					return false;
				}

				// Written as a negated comparison so a NaN chainage also returns false.
				if (!(this.distanceAlong < this.lastAssignCrossSectionDistanceAlong))
				{
					return false;
				}

				// Both bounds are strict: a chainage on the first or last assigned section cannot
				// be extracted from, and the check fails while no sections are assigned (first is
				// MaxValue, last is MinValue).
				if (!(this.distanceAlong > this.firstAssignCrossSectionDistanceAlong))
				{
					return false;
				}

				// Extraction is refused in a continuity zone, the opposite of the copy rule.
				return !this.IsContinuityZone();
			}
		}

		/// <summary>
		/// Gets a value indicating whether the view model can go to the first cross section.
		/// </summary>
		public bool CanGoToFirstCrossSection
		{
			get
			{
				// Going to the first section needs the same condition as stepping back one: some
				// assigned section lies before the current chainage.
				return this.CanGoToPreviousCrossSection;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the view model can go to the last cross section.
		/// </summary>
		public bool CanGoToLastCrossSection
		{
			get
			{
				// Going to the last section needs the same condition as stepping forward one: some
				// assigned section lies after the current chainage.
				return this.CanGoToNextCrossSection;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the view model can go to the next cross section.
		/// </summary>
		public bool CanGoToNextCrossSection
		{
			get
			{
				// Strict comparison: standing on the last assigned section disables forward
				// navigation, and a NaN chainage disables it too.
				return this.IsActive && this.distanceAlong < this.lastAssignCrossSectionDistanceAlong;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the view model can go to the previous cross section.
		/// </summary>
		public bool CanGoToPreviousCrossSection
		{
			get
			{
				return this.IsActive && this.distanceAlong > this.firstAssignCrossSectionDistanceAlong;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the remove cross section method can be executed.
		/// </summary>
		public bool CanRemoveCrossSection
		{
			get
			{
				if (this.showPointConnectionsEditor || this.road == null)
				{
					return false;
				}

				if (this.alignment == null)
				{
					return false;
				}

				// Uses the node-level CurrentCrossSection, not the currentCrossSection field.
				return this.NodeViewModel.Children.Any() && this.CurrentCrossSection != null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the save as new cross section template method can be executed.
		/// </summary>
		public bool CanSaveAsCrossSectionTemplate
		{
			get
			{
				if (this.road == null)
				{
					return false;
				}

				// Also a direct cast after the null-conditional: a vertical alignment of another
				// type throws rather than returning false.
				var segments = ((IVerticalAlignment)this.road.Centerline?.Vertical)?.Segments;
				return (segments?.Count ?? 0) > 0 && this.currentCrossSection != null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the show point connections editor command method can be executed.
		/// </summary>
		public bool CanShowPointConnectionsEditor
		{
			get
			{
				if (this.alignment == null)
				{
					return false;
				}

				// Only sections with a non-negative start chainage count, and at least two are
				// needed, since connections join points of different sections.
				return this.road != null && this.road.CrossSections.Count(cs => cs.DistanceAlong >= 0) > 1;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the update cross section method can be executed.
		/// </summary>
		public bool CanUpdateTemplate
		{
			get
			{
				return this.crossSectionMediator != null && this.crossSectionMediator.CanUpdateCrossSectionTemplate(this.currentCrossSection);
			}
		}

		/// <summary>
		/// Gets the cross section templates.
		/// </summary>
		/// <value>
		/// The cross section templates.
		/// </value>
		public BindableCollection<ICrossSectionTemplate> CrossSectionTemplates
		{
			get
			{
				return this.crossSectionTemplates;
			}
		}

		/// <summary>
		/// Gets or sets the current cross section.
		/// </summary>
		/// <value>
		/// The current cross section.
		/// </value>
		public NodeViewModel<CrossSectionGridViewModel> CurrentCrossSection
		{
			get
			{
				return this.currentCrossSectionNodeViewModel;
			}

			set
			{
				// A node equal to the current one is ignored, so SetCurrentCrossSection and the
				// change notification run only on a real change.
				if (Equals(value, this.currentCrossSectionNodeViewModel))
				{
					return;
				}

				this.SetCurrentCrossSection(value);
				this.NotifyOfPropertyChange(() => this.CurrentCrossSection);
			}
		}

		/// <summary>
		/// Gets or sets the name of the current cross section.
		/// </summary>
		/// <value>
		/// The name of the current cross section.
		/// </value>
		public string CurrentCrossSectionName
		{
			get
			{
				return this.currentCrossSectionName;
			}

			set
			{
				if (this.currentCrossSectionName == value)
				{
					return;
				}

				this.currentCrossSectionName = value;
				this.NotifyOfPropertyChange(() => this.CurrentCrossSectionName);
			}
		}

		/// <summary>
		/// Gets the default display name.
		/// </summary>
		/// <value>
		/// The default display name.
		/// </value>
		public override string DefaultDisplayName
		{
			get
			{
				return this.defaultPointId;
			}
		}

		#endregion
	}
}
