/*
 * Builds and refreshes the object-inspector tree for one GNSS processing result. AddChildren reads
 * the result's kernel result group from the document catalog and creates a child node for each
 * position of each kernel result. Moving positions are grouped under a header node. When any
 * kernel result carries static-as-kinematic data, the tree splits into a standard branch and a
 * static-as-kinematic branch. UpdatePostionsOnChildren later re-reads which positions are stored
 * and updates the stored flags on the existing nodes without rebuilding them. The
 * loadChildrenStarted flag and the syncRoot lock keep loads from overlapping, and leaving the
 * current state clears the children so they are built again later.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
	using Caliburn.Micro;
	using Alrinor.Sprout.ComponentModel.ViewModels;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Extended.GNSS;
	using Alrinor.Sprout.Dom.Gnss;
	using Alrinor.Sprout.Dom.Persistence;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Geomatics.Math;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Persistence.Contracts;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
	using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
	using Alrinor.Sprout.Windows.ViewModels;
	using NLog;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;

	internal sealed class GNSSProcessingResultNodeViewModel : GNSSProcessingContainsDetailNodeViewModel<GNSSProcessingResultGridViewModel>, ICurrentNodeViewModel
	{
		private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Supplies the query cache used to find stored positions and the catalog used to read the
		/// kernel results; it is also handed to every grid view model created here.
		/// </summary>
		private readonly DomainItemViewModelContext context;
		private readonly object syncRoot = new object();
		private bool isCurrent;
		/// <summary>
		/// Set once an asynchronous load is scheduled so repeated AddChildren calls return early;
		/// LoadChildren resets it when it finishes, fails or finds nothing, so a later call can
		/// load again.
		/// </summary>
		private bool loadChildrenStarted;

		public GNSSProcessingResultNodeViewModel(DomainItemViewModelContext context, string id, GNSSProcessingResultGridViewModel valueViewModel, params string[] dataTemplateKeys)
			: base(id, valueViewModel, dataTemplateKeys)
		{
			this.context = context ?? throw new ArgumentNullException(nameof(context));
		}

		/// <summary>
		/// Header for static-as-kinematic kernel results; non-null only after LoadChildren found at
		/// least one kernel result with StaticAsKinematic set.
		/// </summary>
		public GNSSProcessingContainsDetailNodeViewModel<BaseViewModel> AdvancedGNSSProcessingResultNodeViewModel { get; private set; }

		public bool HasAdvancedGNSSProcessingResultNodeViewModel => AdvancedGNSSProcessingResultNodeViewModel != null;

		/// <summary>
		/// Switching off clears the children and resets ChildrenCreated so the tree is rebuilt the
		/// next time the node becomes current; switching on does nothing here.
		/// </summary>
		public bool IsCurrent
		{
			get
			{
				return this.isCurrent;
			}

			set
			{
				if (this.isCurrent != value)
				{
					this.isCurrent = value;

					if (!this.isCurrent)
					{
						this.Children.Clear(true, false);
						this.ChildrenCreated = false;
					}
				}
			}
		}

		/// <summary>
		/// Header for the ordinary positions, set and cleared together with the advanced header;
		/// while it is null, positions attach directly to this node.
		/// </summary>
		public GNSSProcessingContainsDetailNodeViewModel<BaseViewModel> StandardGNSSProcessingResultNodeViewModel { get; private set; }

		/// <summary>
		/// Checks the flag once without the lock and again inside it, so only one load is scheduled
		/// at a time. The asynchronous path runs LoadChildren on a thread-pool task and sets the
		/// flag. The synchronous path runs it inline under the lock and leaves the flag alone. Both
		/// log the elapsed time.
		/// </summary>
		internal void AddChildren(bool allowAsyncLoading)
		{
			if (this.loadChildrenStarted)
			{
				return;
			}

			lock (this.syncRoot)
			{
				if (this.loadChildrenStarted)
				{
					return;
				}

				if (allowAsyncLoading)
				{
					// The task is discarded rather than awaited; LoadChildren catches and logs its
					// own exceptions.
					_ = Task.Run(() => Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() => this.LoadChildren(), Resources.GNSSProcessing_LoadingChildrenTime, Logger, LogLevel.Info));

					this.loadChildrenStarted = true;
				}
				else
				{
					Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() => this.LoadChildren(), Resources.GNSSProcessing_LoadingChildrenTime, Logger, LogLevel.Info);
				}
			}
		}

		internal void UpdatePostionsOnChildren(NodeViewModel oldNode)
		{
			lock (this.syncRoot)
			{
				// Runs UpdatePositions on a thread-pool task and returns at once, logging the
				// elapsed time.
				_ = Task.Run(() => Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() => this.UpdatePositions(), Resources.GNSSProcessing_UpdatingPositionTime, Logger, LogLevel.Info));
			}
		}

		/// <summary>
		/// Formats the pair as "used / available", so 12 and 30 give "12 / 30"; only when neither
		/// count is positive does it return the dash resource.
		/// </summary>
		private static string GetObservationInfo(int usedObservations, int availableObservations)
		{
			if (usedObservations > 0 || availableObservations > 0)
			{
				return $"{usedObservations} / {availableObservations}";
			}

			return Resources.Grid_Dash;
		}

		/// <summary>
		/// Sums used and available observations per satellite system over the kernel result's
		/// per-satellite statistics, counting only GPS, GLONASS, Galileo, BeiDou and QZSS. Each
		/// entry's Value is a collection whose items carry the two counts. Example: GPS satellites
		/// with used counts 5+3 and 0 and available counts 6+4 and 2 give "8 / 12". If the result
		/// or its statistics are null, all five strings become the dash.
		/// </summary>
		private static void GetObservationStatistics(Dom.Gnss.IGNSSKernelResult gnssKernelResult, out string gpsObservationsInfo, out string glonassObservationsInfo, out string galileoObservationsInfo, out string beidouObservationsInfo, out string qzssObservationsInfo)
		{
			var observationStatistics = gnssKernelResult?.ObservationStatistic;

			var gpsSatellites = new HashSet<GNSSSatelliteId>();
			var glonassSatellites = new HashSet<GNSSSatelliteId>();
			var galileoSatellites = new HashSet<GNSSSatelliteId>();
			var beidouSatellites = new HashSet<GNSSSatelliteId>();
			var qzssSatellites = new HashSet<GNSSSatelliteId>();
			var gpsObservations = 0;
			var gpsObservationsAvailable = 0;
			var glonassObservations = 0;
			var glonassObservationsAvailable = 0;
			var galileoObservations = 0;
			var galileoObservationsAvailable = 0;
			var beidouObservations = 0;
			var beidouObservationsAvailable = 0;
			var qzssObservations = 0;
			var qzssObservationsAvailable = 0;

			if (observationStatistics != null)
			{
				foreach (var s in observationStatistics)
				{
					if (s.Key.System == SatelliteSystem.GPS)
					{
						var num = s.Value.Values.Select(v => v.NumberOfUsedObservations).Sum();

						gpsObservations += num;

						if (num > 0)
						{
							gpsSatellites.Add(s.Key);
						}

						gpsObservationsAvailable += s.Value.Values.Select(v => v.NumberOfAvailableObservations).Sum();
					}
					else if (s.Key.System == SatelliteSystem.Glonass)
					{
						var num = s.Value.Values.Select(v => v.NumberOfUsedObservations).Sum();

						glonassObservations += num;

						if (num > 0)
						{
							glonassSatellites.Add(s.Key);
						}

						glonassObservationsAvailable += s.Value.Values.Select(v => v.NumberOfAvailableObservations).Sum();
					}
					else if (s.Key.System == SatelliteSystem.Galileo)
					{
						var num = s.Value.Values.Select(v => v.NumberOfUsedObservations).Sum();

						galileoObservations += num;

						if (num > 0)
						{
							galileoSatellites.Add(s.Key);
						}

						galileoObservationsAvailable += s.Value.Values.Select(v => v.NumberOfAvailableObservations).Sum();
					}
					else if (s.Key.System == SatelliteSystem.Beidou)
					{
						var num = s.Value.Values.Select(v => v.NumberOfUsedObservations).Sum();

						beidouObservations += num;

						if (num > 0)
						{
							beidouSatellites.Add(s.Key);
						}

						beidouObservationsAvailable += s.Value.Values.Select(v => v.NumberOfAvailableObservations).Sum();
					}
					else if (s.Key.System == SatelliteSystem.QZSS)
					{
						var num = s.Value.Values.Select(v => v.NumberOfUsedObservations).Sum();

						qzssObservations += num;

						if (num > 0)
						{
							qzssSatellites.Add(s.Key);
						}

						qzssObservationsAvailable += s.Value.Values.Select(v => v.NumberOfAvailableObservations).Sum();
					}
				}
			}

			gpsObservationsInfo = GetObservationInfo(gpsObservations, gpsObservationsAvailable);
			glonassObservationsInfo = GetObservationInfo(glonassObservations, glonassObservationsAvailable);
			galileoObservationsInfo = GetObservationInfo(galileoObservations, galileoObservationsAvailable);
			beidouObservationsInfo = GetObservationInfo(beidouObservations, beidouObservationsAvailable);
			qzssObservationsInfo = GetObservationInfo(qzssObservations, qzssObservationsAvailable);
		}

		/// <summary>
		/// Observation statistics are shown only for a kernel result with exactly one position
		/// whose setup is a static GNSS instrument setup. For a single-point position the setup is
		/// the position's Source; otherwise it is its target setup. Any other position count, a
		/// non-instrument setup or a non-static occupation returns false.
		/// </summary>
		private static bool HasKernelResultStatistics(ICollection<IGNSSPosition> gnssPositions)
		{
			if (gnssPositions.Count != 1)
			{
				return false;
			}

			var pos = gnssPositions.First();
			var priSetup = pos.IsSPP() ? pos.Source : pos.TargetGNSSInstrumentSetup();

			return priSetup is IGNSSInstrumentSetup i && i.OccupationKind == OccupationKind.Static;
		}

		/// <summary>
		/// Asks the processing result which of its positions are stored, resolving them against the
		/// cached technical points, setups, baselines and chains; callers compare the returned ids
		/// with each position's PositionId.
		/// </summary>
		private HashSet<int> GetStoredGNSSPositionIds()
		{
			var queryCache = this.context.QueryCache;

			return this.Value.GNSSProcessingResult.GetStoredGNSSPositionIds(queryCache.TechnicalPoints, queryCache.GNSSInstrumentSetups, queryCache.GNSSBaselines, queryCache.GNSSChains);
		}

		/// <summary>
		/// Rebuilds the whole subtree from the stored kernel result group. All nodes are built on
		/// the calling thread, which is the background task when loading is asynchronous.
		/// </summary>
		private void LoadChildren()
		{
			var processingResultGridViewModel = this.Value;

			if (processingResultGridViewModel?.GNSSProcessingResult == null)
			{
				this.loadChildrenStarted = false;
				return;
			}

			try
			{
				var storedGNSSPositionIds = this.GetStoredGNSSPositionIds();

				// The busy ticket stays open for the whole build and is disposed at the end of the
				// using block, also on the early return.
				using (var busyTicket = (BusyTicket)BusyManager.Instance.GetTicket(this.GetType(), Resources.GNSSProcessing_LoadingChildrenTime))
				{
					Dom.Gnss.GNSSKernelResultGroup gnssKernelResultGroup = null;

					var catalogOperationUnitProvider = this.context.DocumentContext.Catalog;
					// The read unit of work is needed only for TryGetResult and is disposed in the
					// finally block even if that call throws.
					var unitOfWork = catalogOperationUnitProvider.BeginRead();

					try
					{
						this.Value.GNSSProcessingResult.TryGetResult(unitOfWork, out gnssKernelResultGroup);
					}
					finally
					{
						unitOfWork?.Dispose();
					}

					// Without a result group the existing children are kept; the outer finally
					// still resets the flag.
					if (gnssKernelResultGroup == null)
					{
						return;
					}

					// Old children are removed only after a result is available, so a failed read
					// leaves the previous tree in place.
					this.Children.Clear(true, false);

					var kernelResults = gnssKernelResultGroup.KernelResults.WhereNotNull().ToList();

					// A single kernel result with static-as-kinematic data splits the tree into
					// two non-selectable header nodes. Both header properties are then raised so
					// bindings, including HasAdvancedGNSSProcessingResultNodeViewModel, see the
					// new values.
					if (kernelResults.Any(r => r.StaticAsKinematic != null))
					{
						this.StandardGNSSProcessingResultNodeViewModel = new GNSSProcessingContainsDetailNodeViewModel<BaseViewModel>(this.Id + "StandardGNSS", new BaseViewModel(Resources.GNSSProcess_Standard), Resources.GNSSProcessing_Grid_DataTemplateKey);
						this.StandardGNSSProcessingResultNodeViewModel.IsSelectable = false;
						this.Children.Add(this.StandardGNSSProcessingResultNodeViewModel);

						this.AdvancedGNSSProcessingResultNodeViewModel = new GNSSProcessingContainsDetailNodeViewModel<BaseViewModel>(this.Id + "AdvancedGNSS", new BaseViewModel(Resources.GNSSProcess_StaticAsKinematic), Resources.GNSSProcessing_Grid_DataTemplateKey) { IsSelectable = false };
						this.Children.Add(this.AdvancedGNSSProcessingResultNodeViewModel);

						// Index 0 is the standard header added first.
						this.SelectedIndex = 0;

						this.NotifyOfPropertyChange(nameof(this.StandardGNSSProcessingResultNodeViewModel));
						this.NotifyOfPropertyChange(nameof(this.AdvancedGNSSProcessingResultNodeViewModel));
						this.NotifyOfPropertyChange(nameof(this.HasAdvancedGNSSProcessingResultNodeViewModel));
					}
					else
					{
						// Clearing both headers makes positions attach directly to this node and
						// turns HasAdvancedGNSSProcessingResultNodeViewModel false.
						this.StandardGNSSProcessingResultNodeViewModel = null;
						this.AdvancedGNSSProcessingResultNodeViewModel = null;

						this.NotifyOfPropertyChange(nameof(this.StandardGNSSProcessingResultNodeViewModel));
						this.NotifyOfPropertyChange(nameof(this.AdvancedGNSSProcessingResultNodeViewModel));
						this.NotifyOfPropertyChange(nameof(this.HasAdvancedGNSSProcessingResultNodeViewModel));
					}

					foreach (var gnssKernelResult in kernelResults)
					{
						var gpsObservationsInfo = Resources.Grid_Dash;
						var glonassObservationsInfo = Resources.Grid_Dash;
						var galileoObservationsInfo = Resources.Grid_Dash;
						var beidouObservationsInfo = Resources.Grid_Dash;
						var qzssObservationsInfo = Resources.Grid_Dash;

						var commonEpochs = 0L;
						// NaN marks an unknown fixed-ambiguity share when no ambiguity statistic
						// is available.
						var doConvergence = double.NaN;

						var hasKernelResultStatistics = HasKernelResultStatistics(gnssKernelResult.Positions);

						if (hasKernelResultStatistics)
						{
							GetObservationStatistics(gnssKernelResult, out gpsObservationsInfo, out glonassObservationsInfo, out galileoObservationsInfo, out beidouObservationsInfo, out qzssObservationsInfo);

							var kernelStatistic = gnssKernelResult.KernelStatistic;

							if (kernelStatistic != null)
							{
								commonEpochs = kernelStatistic.NumberOfCommonEpochs;
							}

							if (gnssKernelResult.AmbiguityStatistic != null)
							{
								// The share is scaled by 100, so a stored 0.85 is shown as 85.
								doConvergence = gnssKernelResult.AmbiguityStatistic.PercentageOfFixedAmbiguities * 100;
							}
						}

						var staticAsKinematicGNSSPositions = gnssKernelResult.StaticAsKinematic?.Positions;

						// Only a kernel result with exactly one position and a non-empty
						// static-as-kinematic position list gets an entry under the advanced
						// header. That header is non-null here because this result's
						// StaticAsKinematic is set, which made the check above true.
						if (gnssKernelResult.Positions.Count == 1 && staticAsKinematicGNSSPositions != null && gnssKernelResult.StaticAsKinematic.Positions.Count > 0)
						{
							var gnssKernelResultGridViewModel = new GNSSKernelResultGridViewModel(this.context, this.Value.GNSSProcessingResult, gnssKernelResult, true);

							// A new GUID string gives each generated node a distinct id.
							var kernelResultNodeViewModel = new GNSSProcessingContainsDetailNodeViewModel<GNSSKernelResultGridViewModel>(FastConvert.ToString(Guid.NewGuid()), gnssKernelResultGridViewModel, Resources.GNSSProcessing_Grid_DataTemplateKey) { HideChildrenRelatedStatistics = false };

							// The single static solution serves as the reference position for the
							// differences computed below.
							var staticSolutionWGS84CartesianPosition = gnssKernelResult.Positions[0].CreatePosition();

							foreach (var staticAsKinematicGNSSPosition in gnssKernelResult.StaticAsKinematic.Positions.Select(p => p.CloneIfReadOnly()))
							{
								var staticAsKinematicGNSSPositionViewModel = new GNSSPositionGridViewModel(this.context, this.Value.GNSSProcessingResult, gnssKernelResult.StaticAsKinematic, staticAsKinematicGNSSPosition, false, gnssKernelResult);

								// Each Lazy computes its value on first access only. This
								// difference compares the static solution with the epoch position.
								// It is null when the extended kernel result has no static
								// position or when the computation fails.
								staticAsKinematicGNSSPositionViewModel.WGS84CartesianPositionDifference =
									new Lazy<PositionDifference>(() => {
										var staticGNSSPosition = gnssKernelResultGridViewModel.ExtendedGNSSKernelResult?.StaticGNSSPosition;

										if (staticGNSSPosition == null)
											return null;

										PositionDifference residuals = null;

										if (!Alrinor.Sprout.Geomatics.Math.Numerics.ComputePositionDifference(staticSolutionWGS84CartesianPosition, staticAsKinematicGNSSPosition.CreatePosition(), out residuals))
											return null;

										return residuals;
									});
								// The three residual lookups are keyed by the position's end of
								// occupation in dictionaries that the kernel result grid view
								// model builds lazily; a missing key gives null.
								staticAsKinematicGNSSPositionViewModel.StaticSolutionPositionResiduals =
									new Lazy<PositionDifference>(() => {
										if (!gnssKernelResultGridViewModel.StaticSolutionPositionResidualsResults.Value.TryGetValue(staticAsKinematicGNSSPosition.EndOfOccupation(), out var residuals))
											return null;

										return residuals;
									});
								staticAsKinematicGNSSPositionViewModel.FirstSolutionPositionResiduals =
									new Lazy<PositionDifference>(() => {
										if (!gnssKernelResultGridViewModel.FirstSolutionPositionResidualsResults.Value.TryGetValue(staticAsKinematicGNSSPosition.EndOfOccupation(), out var residuals))
											return null;

										return residuals;
									});
								staticAsKinematicGNSSPositionViewModel.PreviousSolutionPositionResiduals =
									new Lazy<PositionDifference>(() => {
										if (!gnssKernelResultGridViewModel.PreviousSolutionPositionResidualsResults.Value.TryGetValue(staticAsKinematicGNSSPosition.EndOfOccupation(), out var residuals))
											return null;

										return residuals;
									});

								kernelResultNodeViewModel.Children.Add(new NodeViewModel<GNSSPositionGridViewModel>(staticAsKinematicGNSSPositionViewModel, Array.Empty<string>()));
							}

							this.AdvancedGNSSProcessingResultNodeViewModel.Children.Add(kernelResultNodeViewModel);
						}

						// Positions go under the standard header when it exists, otherwise
						// directly under this node.
						NodeViewModel parent = this;

						if (this.StandardGNSSProcessingResultNodeViewModel != null)
						{
							parent = this.StandardGNSSProcessingResultNodeViewModel;
						}

						GNSSProcessingContainsDetailNodeViewModel<GNSSPositionGridViewModel> positionsParent = null;

						// If any position is moving, a clone of the first moving one becomes a
						// group header, and every position of this kernel result, moving or not,
						// is placed under it.
						if (gnssKernelResult.Positions.Any(p => p.IsMoving()))
						{
							var firstMovingGNSSPosition = gnssKernelResult.Positions.First(p => p.IsMoving()).Clone();

							positionsParent = new GNSSProcessingContainsDetailNodeViewModel<GNSSPositionGridViewModel>(FastConvert.ToString(Guid.NewGuid()), new GNSSPositionGridViewModel(this.context, this.Value.GNSSProcessingResult, gnssKernelResult, firstMovingGNSSPosition, true, null), Resources.GNSSProcessing_Grid_DataTemplateKey);

							parent.Children.Add(positionsParent);
							parent = positionsParent;
						}

						var storedCount = 0;

						foreach (var gnssPosition in gnssKernelResult.Positions)
						{
							var childGNSSPosition = new GNSSPositionGridViewModel(this.context, this.Value.GNSSProcessingResult, gnssKernelResult, gnssPosition, false, null);
							childGNSSPosition.IsStored = storedGNSSPositionIds.Contains(gnssPosition.PositionId);

							if (childGNSSPosition.IsStored == true)
							{
								storedCount++;
							}

							// When no statistics apply, nothing is assigned and each position view
							// model keeps its own defaults.
							if (hasKernelResultStatistics)
							{
								childGNSSPosition.GPSObservationsInfo = gpsObservationsInfo;
								childGNSSPosition.GlonassObservationsInfo = glonassObservationsInfo;
								childGNSSPosition.GalileoObservationsInfo = galileoObservationsInfo;
								childGNSSPosition.BeidouObservationsInfo = beidouObservationsInfo;
								childGNSSPosition.QzssObservationsInfo = qzssObservationsInfo;
								childGNSSPosition.CommonEpochs = commonEpochs;
								childGNSSPosition.FixedEpochs = doConvergence;
							}

							parent.Children.Add(new NodeViewModel<GNSSPositionGridViewModel>(childGNSSPosition, Array.Empty<string>()));
						}

						// The group's stored state follows its children: none stored gives false
						// and all stored gives true. A partial count, such as 3 of 5, is passed to
						// UpdateStoredStatus.
						if (positionsParent != null)
						{
							if (storedCount == 0)
							{
								positionsParent.Value.IsStored = false;
							}
							else if (gnssKernelResult.Positions.Count == storedCount)
							{
								positionsParent.Value.IsStored = true;
							}
							else
							{
								positionsParent.Value.UpdateStoredStatus(storedCount);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, so a partly built tree can remain.
				Logger.Error(ex);
			}
			finally
			{
				// Always reset so a later AddChildren can start another load.
				this.loadChildrenStarted = false;
			}
		}

		/// <summary>
		/// Refreshes stored flags on the existing tree without rebuilding it. Every descendant is
		/// visited. A single position takes its flag from the id set, and a group header recomputes
		/// its flag from its direct children. Group children are therefore also visited on their
		/// own and receive the same value twice.
		/// </summary>
		private void UpdatePositions()
		{
			var kernelResultGridViewModel = this.Value;

			if (kernelResultGridViewModel?.GNSSProcessingResult == null)
			{
				this.loadChildrenStarted = false;
				return;
			}

			try
			{
				var storedGNSSPositionIds = this.GetStoredGNSSPositionIds();

				foreach (var node in this.Descendants())
				{
					var gnssPositionGridViewModel = node.ValueViewModel as GNSSPositionGridViewModel;

					if (gnssPositionGridViewModel == null)
					{
						continue;
					}

					if (!gnssPositionGridViewModel.IsPositionGroup)
					{
						gnssPositionGridViewModel.IsStored = storedGNSSPositionIds.Contains(gnssPositionGridViewModel.PositionId);
						continue;
					}

					var storedCount = 0;

					foreach (var childNode in node.Children)
					{
						// The cast expects every child of a group to hold a
						// GNSSPositionGridViewModel, as LoadChildren builds them; any other child
						// throws InvalidCastException, which the catch below logs, ending the
						// update.
						var matchingChildGNSSPosition = (GNSSPositionGridViewModel)childNode.ValueViewModel;

						var isStored = storedGNSSPositionIds.Contains(matchingChildGNSSPosition.PositionId);
						matchingChildGNSSPosition.IsStored = isStored;

						if (isStored)
						{
							storedCount++;
						}
					}

					// Uses the same none, all or partial rule as LoadChildren so both paths show a
					// group the same way.
					if (storedCount == 0)
					{
						gnssPositionGridViewModel.IsStored = false;
					}
					else if (node.Children.Count == storedCount)
					{
						gnssPositionGridViewModel.IsStored = true;
					}
					else
					{
						gnssPositionGridViewModel.UpdateStoredStatus(storedCount);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
		}
	}
}
