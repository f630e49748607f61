namespace SelviZa.CloudWorx.Cyclone
{
	using System;
	using System.IO;
	using System.Collections.Generic;

	using SelviZa.PrivateUtilities;
	using SelviZa.CloudWorx.Cyclone.Com;

	using SelviZa.CycloneModel.Geometry;
	using SelviZa.CycloneModel.Geometry.Exchange;

	using SelviZa.CycloneModel.Core;
	using SelviZa.LinearAlgebra;

	/// <summary>
	/// A <see cref="CmClashTools"/> object represents tools for checking
	/// interferences in a project.
	/// </summary>
	public class CmClashTools : CmDisposable, ICmClashTools
	{
		#region Private Members

		private readonly CmProject _Owner;
		private string _CxgFile;
		private IList<CmDbRef> _SourceRefs;
		private readonly ClashSettings _ClashSettings;
		private readonly List<CmClashTool> _ClashTools;
		private readonly List<CmCluster> _Clusters;
		private CmClashPceTools _PceTools;

		private bool _Disposed;

		#endregion

		#region Public Properties

		/// <summary>
		/// Project that the object belongs to.
		/// </summary>
		public CmProject Owner
		{
			get { return _Owner; }
		}

		/// <summary>
		/// Maximum tolerance value for an interfering point.
		/// </summary>
		public double InterferingTolerance
		{
			// Stored in db units and exposed in project units; with Scale 1000 a stored 0.005
			// reads as 5.
			get { return _ClashSettings.MaxTolerance*Owner.Scale; }

			set
			{
				// ScannerError is taken as project units, so with Scale 1000 an error of 6 becomes
				// 0.006 in db units.
				double error = Owner.Preferences.ScannerError/Owner.Scale;
				// Zero or a negative value falls back to the scanner error instead of disabling
				// the check.
				_ClashSettings.MaxTolerance = value <= 0 ? error : value/Owner.Scale;
				// Every assignment also resets the lower bound to a fixed -1000 db units.
				_ClashSettings.MinTolerance = -1000.0;
			}
		}

		public double ClusterDistance
		{
			get { return _ClashSettings.ClusterDistance*Owner.Scale; }
			set { _ClashSettings.ClusterDistance = value/Owner.Scale; }
		}
		
		public double DensityThreshold
		{
			get { return _ClashSettings.DensityThreshold*Owner.Scale; }
			set { _ClashSettings.DensityThreshold = value/Owner.Scale; }
		}

		public bool HideOriginalPoints
		{
			get { return _ClashSettings.HideOriginalPoints; }
			set { _ClashSettings.HideOriginalPoints = value; }
		}

		public int InterferencePointMode
		{
			get { return _ClashSettings.InterferingPointMode; }
			set { _ClashSettings.InterferingPointMode = value; }
		}

		public RGBA InterferingPointColor
		{
			get { return _ClashSettings.InterferingPointColor; }
			set { _ClashSettings.InterferingPointColor = value; }
		}

		/// <summary>
		/// Object has <see cref="CmClashTool"/> objects or not.
		/// </summary>
		public bool IsEmpty
		{
			get { return _ClashTools.Count == 0; }
		}

		public bool IsInterfering
		{
			// This runs GetStats over every tool on each read, so it is not a cheap flag.
			get { return (_Clusters.Count > 0 || GetNumInterferingPoints() > 0); }
		}

		public IList<CmCluster> Clusters
		{
			get { return _Clusters; }
		}

		#endregion

		#region Constructors and Destructors

		public CmClashTools(CmProject owner)
		{
			_Owner = owner;

			_ClashSettings = new ClashSettings();

			_SourceRefs = new List<CmDbRef>();
			_ClashTools = new List<CmClashTool>();
			_Clusters = new List<CmCluster>();
		}

		/// <summary>
		/// PCE results are cleaned even when no clash tools exist; the display preferences are
		/// restored only when tools existed.
		/// </summary>
		private void Cleanup()
		{
			if (_PceTools != null)
				_PceTools.CleanUp();

			_Clusters.Clear();

			if (_ClashTools.Count == 0)
				return;

			for (int i = 0; i < _ClashTools.Count; ++i)
				_ClashTools[i].Dispose();
			_ClashTools.Clear();
			_Clusters.Clear();

			// Restores the original points that Display may have hidden through
			// HideOriginalPoints.
			Owner.Preferences.DispPoint = 1;
			Owner.PointBlocks.OptimizeForRenderer(CmPointBlocks.RFlags.AppearanceChange);
			Owner.Views.OnPartitionChange();
		}

		protected override void Dispose(bool isDisposing)
		{
			if (_Disposed)
				return;

			// Set before cleanup so a second Dispose call does nothing.
			_Disposed = true;

			if (isDisposing)
				// get rid of managed resources
			{
				Cleanup();
				ResetSourceGeometry();
			}
		}

		/// <summary>
		/// Whatever file _CxgFile names is deleted, including one handed in through
		/// SetSourceGeometry(string).
		/// </summary>
		private void ResetSourceGeometry()
		{
			if (!String.IsNullOrEmpty(_CxgFile))
			{
				File.Delete(_CxgFile);

				_CxgFile = "";
			}
		}

		#endregion

		#region Data Set/Get Functions

		public void SetSourceGeometry(IEnumerable<CmGeometricObj> entities)
		{
			// PCE tools are rebuilt on every call, before the old exchange file is removed.
			_PceTools = new CmClashPceTools(Owner, entities);

			ResetSourceGeometry();

			// Only the unique temporary name is reused; the geometry goes to a sibling file with
			// the .cxg extension.
			string basename = Path.GetTempFileName();
			string filename = Path.Combine(Path.GetDirectoryName(basename),
				Path.GetFileNameWithoutExtension(basename) + ".cxg");

			// Write the geometry to a file and publish the file for
			// the cloud viewers to consume.

			int numEntities = 0;

			using (CoeExport exporter = new CoeExport(filename, false))
			{
				exporter.Scale = Owner.Scale;

				foreach (CmGeometricObj entity in entities) 
				{
					int id = exporter.AddEntity(entity);
					// -1 means the exporter rejected the entity, so it is not counted.
					if (id != -1)
						++ numEntities;
				}
			}

			// With no exported entity _CxgFile stays empty, and OnCheck then reports that no
			// supported geometry was found.
			if (numEntities != 0)
				_CxgFile = filename;
		}

		/// <summary>
		/// It's project units instead of local coordinates.
		/// </summary>
		/// <param name="cxgFile"></param>
		public void SetSourceGeometry(string cxgFile)
		{
			// Entities are copied out because the importer is disposed before the PCE tools use
			// them.
			List<CmGeometricObj> entities = new List<CmGeometricObj>();
			using (CoeImport importer = new CoeImport(cxgFile))
			{
				importer.Scale = Owner.Scale;

				foreach (CmGeometricObj entity in importer.Entities)
					entities.Add(entity);
			}

			_PceTools = new CmClashPceTools(Owner, entities);
			// The same path is kept rather than deleted; from here on the file is owned and
			// deleted on Dispose.
			if (_CxgFile != cxgFile)
				ResetSourceGeometry();
			_CxgFile = cxgFile;
		}

		public void SetSourcePoints(List<CmDbRef> rSourceRefs)
		{
			// Deal with duplicates

			CmSet<CmDbRef> set = new CmSet<CmDbRef>();
			// CmSet drops duplicate references so no cloud is tested twice.
			set.Add(rSourceRefs);

			_SourceRefs = set.ToList();

			// An explicit list is tested regardless of cloud visibility.
			_ClashSettings.VisibleOnly = false;
		}

		public void SetSourcePoints(int flags)
		{
			// Only bit 0 is read: set means visible clouds only, and other bits are ignored.
			bool visible = (flags & 0x01) == 0x01;

			CmPointClouds pointClouds = Owner.PointClouds;
			List<CmDbRef> all;
			pointClouds.GetCloudsIf(true, visible, false, out all);

			_SourceRefs = all;
			_ClashSettings.VisibleOnly = visible;
		}

		#endregion

		#region Computation Functions

		/// <summary>
		/// Tools are only appended here; OnCheck calls Cleanup first so repeated checks do not pile
		/// up tools.
		/// </summary>
		public void Calculate(ICmProgressUpdaterSink progressCb, bool bDisplay, bool bCluster)
		{
			if (_SourceRefs == null || _SourceRefs.Count == 0)
				return;

			//
			// Get tools in the order of source layers (clouds).
			//

			Dictionary<CmDbRef, CmClashTool> mapClashTool = new Dictionary<CmDbRef, CmClashTool>();
			Dictionary<CmDbRef, CmClashTool> mapCloud2Tool = new Dictionary<CmDbRef, CmClashTool>();

			CmPointClouds pointClouds = Owner.PointClouds;

			for (int i = 0; i < _SourceRefs.Count; ++i)
			{
				CmDbRef sourceRef = _SourceRefs[i];

				int index = pointClouds.Find(sourceRef);
				// References no longer in the project are skipped silently.
				if (index < 0)
					continue;

				CmPointCloud sourceCloud = pointClouds.At(index);
				CmDbRef viewRef = sourceCloud.ViewRef;

				CmClashTool tool;

				if (mapClashTool.TryGetValue(viewRef, out tool))
				{
					// Multiple layers map to the same clash tool
					mapCloud2Tool[sourceRef] = tool;
				}
				else
				{
					// New layer mapped to a new tool
					tool = new CmClashTool(this, viewRef);
					_ClashTools.Add(tool);

					mapClashTool[viewRef] = tool;
					mapCloud2Tool[sourceRef] = tool;
				}
			}

			if (_ClashTools.Count == 0)
				return;

			//
			// Call SetTolerance, SetSourceGeometry, and SetSourcePoints
			// before making this call.
			//

			using (CmProgressUpdater progress = new CmProgressUpdater(progressCb, true))
			{
				progress.SetTitle("Interference Checking");

				try
				{
					int numTools = _ClashTools.Count;
					for (int i = 0; i < numTools; ++i)
					{
						//
						// We have to do calculation one by one tool,
						// since each has its own source CXB file.
						//

						CmClashTool tool = _ClashTools[i];

						List<CmDbRef> cloudRefs = new List<CmDbRef>();
						for (int j = 0; j < _SourceRefs.Count; ++j)
						{
							CmDbRef sourceRef = _SourceRefs[j];

							CmClashTool mappedTool;
							if (!mapCloud2Tool.TryGetValue(sourceRef, out mappedTool) || mappedTool != tool)
								continue;
							cloudRefs.Add(sourceRef);
						}

						if (cloudRefs.Count == 0)
							continue;

						tool.SetSourceGeometry(_CxgFile);
						tool.SetSourcePoints(cloudRefs);

						// The tool range uses the larger value, so with tolerance 0.005 and
						// density 0.01 the tool checks up to 0.01.
						double maxTolerance = Math.Max(_ClashSettings.MaxTolerance, _ClashSettings.DensityThreshold);

						tool.SetTolerance(_ClashSettings.MinTolerance, maxTolerance);
						tool.SetClusterDistance(_ClashSettings.ClusterDistance);

						// Each tool gets (1 - Progress) of 80/numTools; with 4 tools and Progress
						// 0.5 that is 10 units here and 2.5 for the counter below.
						tool.Calculate(progress, (1 - CmClashPceTools.Progress) * (80/(double)numTools),
							_ClashSettings.VisibleOnly, bDisplay);

						progress.NewCounter(1, CmClashPceTools.Progress * (20/(double)numTools));

						if (bCluster)
						{
							progress.SetMessage("Computing clusters of points...");
							tool.CalculateCluster(_Clusters);
						}

						progress.IncrementCountThrow(1);
					}

					progress.SetDone();
				}
				catch (CmCancelOperationException e)
				{
					// Cancel is reported as done, and tools and clusters finished before the
					// cancel are kept.
					CmLog.WriteLine("Clashing computation was cancelled at {0}%.", (int)(e.FractionDone*100));
					progress.SetDone();
				}
				catch (Exception e)
				{
					// Other failures are only logged; the caller gets no exception or return code.
					CmLog.WriteException("Exception in ClashTools.Calculate.", e);
					progress.SetFail();
				}
			}
		}

		public void Display(bool showClash)
		{
			// HACK: clash points are set to not render so they have to switched on to be seen.
			Owner.Preferences.DispClash = showClash ? 1 : 0;
			// DispPoint 0 hides the original cloud points.
			Owner.Preferences.DispPoint = _ClashSettings.HideOriginalPoints ? 0 : 1;
			Owner.Preferences.PixColor = _ClashSettings.InterferingPointColor;

			for (int i = _ClashTools.Count, sn = 0; sn < i; sn++)
			{
				CmClashTool clashTool = _ClashTools[sn];
				clashTool.Display(showClash);
			}

			Owner.Views.OnPartitionChange();
		}

		/// <summary>
		/// Collects statistics of all clash tools.
		/// </summary>
		/// <param name="showClash"></param>
		/// <param name="numSrcRef">Number of point cloud layers</param>
		/// <param name="numClashRef">Number of point layers collecting clashing points</param>
		/// <param name="numSrcPts">Number of points in point clouds</param>
		/// <param name="numClashPts">Number of eventual clashed points (after the optimizer
		/// has packed away empty blocks)</param>
		public void GetStats(bool showClash, out int numSrcRef, out int numClashRef, out int numSrcPts, out int numClashPts)
		{
			numSrcRef = 0;
			numClashRef = 0;
			numSrcPts = 0;
			numClashPts = 0;

			for (int i = _ClashTools.Count, sn = 0; sn < i; sn++)
			{
				CmClashTool clashTool = _ClashTools[sn];

				int _numSrcRef, _numClashRef, _numSrcPts, _numClashPts;
				clashTool.GetStats(showClash,
					out _numSrcRef, out _numClashRef,
					out _numSrcPts, out _numClashPts);

				numSrcRef += _numSrcRef;
				numClashRef += _numClashRef;
				numSrcPts += _numSrcPts;
				numClashPts += _numClashPts;
			}

			// PCE clash points are added whatever showClash is.
			if (_PceTools != null)
				numClashPts += _PceTools.ClashPointCount; // Include PCE points...
		}

		public void OnClosePointViewMgr(CmDbRef viewRef)
		{
			int num = _ClashTools.Count;
			// Walks backwards so RemoveAt does not skip the entry that shifts into the freed slot;
			// clusters from removed tools stay.
			for (int i = num - 1; i >= 0; --i)
			{
				CmClashTool tool = _ClashTools[i];
				if (tool.ViewRef == viewRef)
				{
					_ClashTools.RemoveAt(i);
					tool.Dispose();
				}
			}
		}

		public int GetNumInterferingPoints()
		{
			int numSrcRef, numClashRef, numSrcPts, numClashPts;
			GetStats(true, out numSrcRef, out numClashRef, out numSrcPts, out numClashPts);

			return numClashPts;
		}

		/// <summary>
		/// Write statistics.
		/// </summary>
		public void ReportStats()
		{
			// In mode 2 the statistics count points beyond the tolerance instead of clashing ones.
			bool showClash = !(_ClashSettings.InterferingPointMode == 2);
			
			int numSrcRef, numClashRef, numSrcPts, numClashPts;
			GetStats(showClash, out numSrcRef, out numClashRef, out numSrcPts, out numClashPts);

			CmLog.WriteLine("Totally {0:n0} cloud point(s) from {1} clouds were tested.",
				numSrcPts, numSrcRef);

			if (showClash)
				CmLog.WriteLine("{0:n0} cloud point(s) interfered (within tolerance range).",
					numClashPts);
			else
				CmLog.WriteLine("{0:n0} cloud point(s) non-interfered (beyond tolerance range).",
					numClashPts);
		}

		/// <summary>
		/// Retrieve clashing points fall within a clipping bound.
		/// </summary>
		/// <param name="clipping">Clipping volume</param>
		/// <param name="points">List of points</param>
		/// <returns>Number of points</returns>
		public int GetInterferingPoints(ICmClipping clipping, out IList<Point3D> points)
		{
			points = new List<Point3D>();
			
			// Mode 0 returns nothing, mode 1 returns clashing points, and any other mode returns
			// non-clashing points.
			if (_ClashSettings.InterferingPointMode == 0)
				return 0;

			bool isClashing = _ClashSettings.InterferingPointMode == 1;

			Owner.PointBlocks.GetClashingPoints(clipping, isClashing, points);

			return points.Count;
		}

		#endregion

		public int OnCheck(ICmProgressUpdaterSink progressCb)
		{
			Cleanup(); // Delete all clash points and layers and views

			// PCE clusters are computed before the geometry check, so they exist even when this
			// returns -1.
			if (_PceTools != null)
			{
				// Setup the PCE tool with these threshold input by the user.
				_PceTools.InterferenceTolerance = Math.Max(InterferingTolerance, DensityThreshold); // minimum distance, density
				_PceTools.DistanceThreshold = ClusterDistance;
				_PceTools.DensityThreshold = DensityThreshold;
				_PceTools.InterferencePointMode = InterferencePointMode;
				_PceTools.Calculate(_Clusters);
			}

			if (String.IsNullOrEmpty(_CxgFile))
			{
				CmLog.WriteLine("Error: No supported geometry found for interference check.");
				return -1;
			}

			if (CmClashPceTools.OnlyWithPce)
			{
				Calculate(progressCb, true, true);
			}

			// Mode 0 skips Display, so the preferences stay as Cleanup left them.
			if (_ClashSettings.InterferingPointMode != 0)
				Display(_ClashSettings.InterferingPointMode != 2);

			// Pack away the uneccessary blocks.
			Owner.PointBlocks.OptimizeForRenderer(CmPointBlocks.RFlags.AppearanceChange);

			ReportStats(); // Report how many points were determined to be clashing out of the entire cloud
			return 0;
		}

		public int OnShowNonInterferedPoints()
		{
			if (_ClashSettings.InterferingPointMode != 0)
				Display(_ClashSettings.InterferingPointMode != 2);

			// Pack away the uneccessary blocks.
			Owner.PointBlocks.OptimizeForRenderer(CmPointBlocks.RFlags.AppearanceChange);

			ReportStats(); // Report how many points were determined to be clashing out of the entire cloud
			return 0;
		}

		/// <summary>
		/// Update the interfering/non-interfering point color from the setting.
		/// </summary>
		/// <returns>negative for error</returns>
		public int OnColorChange()
		{
			Owner.Preferences.PixColor = _ClashSettings.InterferingPointColor;
			
			Owner.PointBlocks.OptimizeForRenderer(CmPointBlocks.RFlags.AppearanceChange);

			return 0;
		}

		public int OnHideOriginalPoints()
		{
			Owner.Preferences.DispPoint = _ClashSettings.HideOriginalPoints ? 0 : 1;

			Owner.PointBlocks.OptimizeForRenderer(CmPointBlocks.RFlags.AppearanceChange);

			return 0;
		}
	} // CmClashTools
}
