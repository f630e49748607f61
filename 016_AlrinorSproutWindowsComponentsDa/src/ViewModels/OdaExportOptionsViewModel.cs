/*
 * Holds the user's choices for an ODA drawing export and turns them into an OdaExportOptions
 * object. On construction it loads the last saved options on a background task, copies them into
 * its fields and builds three EnumViewModel lists, then calls Refresh so that bindings read the
 * new values. CreateOptions later copies the fields into a new options object and saves it under
 * the same "OdaExportSettings" key that LoadOptions reads. As a result, each new instance starts
 * from the choices made the last time options were created.
 */
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
	public sealed class OdaExportOptionsViewModel : DataOptionViewModelBase
	{
		private DimensionKind dimensionKind;
		private DwgVersion dwgVersion;
		private bool explodeAreas;
		private bool explodeLines;
		private bool reverseEastAxis;
		private bool reverseNorthAxis;
		private EnumViewModel _DimensionKindViewModel;
		private EnumViewModel _DwgVersionViewModel;
		private EnumViewModel _LinesAndAreasExportKindViewModel;

		/// <summary>
		/// The work is started on a task and not awaited, so the properties keep their default
		/// values until LoadOptionsAndRefresh finishes.
		/// </summary>
		public OdaExportOptionsViewModel()
		{
			Task.Factory.StartNew(LoadOptionsAndRefresh);
		}

		public DimensionKind DimensionKind
		{
			get
			{
				return dimensionKind;
			}
			set
			{
				if (dimensionKind == value)
					return;
				dimensionKind = value;
				NotifyOfPropertyChange("DimensionKind");
			}
		}

		public EnumViewModel DimensionKindViewModel
		{
			get
			{
				return _DimensionKindViewModel;
			}
			private set
			{
				_DimensionKindViewModel = value;
			}
		}

		public DwgVersion DwgVersion
		{
			get
			{
				return dwgVersion;
			}
			set
			{
				if (dwgVersion == value)
					return;
				dwgVersion = value;
				NotifyOfPropertyChange("DwgVersion");
			}
		}

		public EnumViewModel DwgVersionViewModel
		{
			get
			{
				return _DwgVersionViewModel;
			}
			private set
			{
				_DwgVersionViewModel = value;
			}
		}

		/// <summary>
		/// One choice drives both explode flags: Polyline sets explodeAreas and explodeLines to
		/// true, and any other value sets both to false. The getter and the change check read only
		/// explodeLines.
		/// </summary>
		public Alrinor.Sprout.Geometry.Shapes.ShapeKind LinesAndAreasExportKind
		{
			get
			{
				return explodeLines ? Alrinor.Sprout.Geometry.Shapes.ShapeKind.Polyline : Alrinor.Sprout.Geometry.Shapes.ShapeKind.Line;
			}
			set
			{
				bool flag1 = value == Alrinor.Sprout.Geometry.Shapes.ShapeKind.Polyline;
				if (explodeLines == flag1)
					return;
				explodeAreas = flag1;
				explodeLines = flag1;
				NotifyOfPropertyChange("LinesAndAreasExportKind");
			}
		}

		public EnumViewModel LinesAndAreasExportKindViewModel
		{
			get
			{
				return _LinesAndAreasExportKindViewModel;
			}
			private set
			{
				_LinesAndAreasExportKindViewModel = value;
			}
		}

		public bool ReverseEastAxis
		{
			get
			{
				return reverseEastAxis;
			}
			set
			{
				if (reverseEastAxis == value)
					return;
				reverseEastAxis = value;
				NotifyOfPropertyChange("ReverseEastAxis");
			}
		}

		public bool ReverseNorthAxis
		{
			get
			{
				return reverseNorthAxis;
			}
			set
			{
				if (reverseNorthAxis == value)
					return;
				reverseNorthAxis = value;
				NotifyOfPropertyChange("ReverseNorthAxis");
			}
		}

		/// <summary>
		/// Persisting here means the options actually used become the defaults that LoadOptions
		/// restores next time.
		/// </summary>
		public override IDataOptions CreateOptions()
		{
			OdaExportOptions odaExportOptions1 = new OdaExportOptions()
			{
				ReverseEastAxis = reverseEastAxis,
				ReverseNorthAxis = reverseNorthAxis,
				DimensionKind = dimensionKind,
				ExplodeAreas = explodeAreas,
				ExplodeLines = explodeLines,
				Version = dwgVersion
			};
			this.SaveSetting(odaExportOptions1, "OdaExportSettings");
			return odaExportOptions1;
		}

		/// <summary>
		/// Only ThreeD and TwoD pass this filter, so any other DimensionKind member is left out of
		/// the list.
		/// </summary>
		private static bool DimensionKindDisplayPredicate(object arg)
		{
			if ((DimensionKind)arg != DimensionKind.ThreeD)
				return (DimensionKind)arg == DimensionKind.TwoD;
			return true;
		}

		/// <summary>
		/// Any value other than TwoD gets the 3D label.
		/// </summary>
		private static string DimensionKindNameSelector(object arg)
		{
			if ((DimensionKind)arg != DimensionKind.TwoD)
				return Resources.ExportOptions_Dimension_3D;
			return Resources.ExportOptions_Dimension_2D;
		}

		/// <summary>
		/// Filters on the enum's integer value, keeping members from 14 through 17 inclusive. For
		/// example, a member valued 13 or 18 is hidden.
		/// </summary>
		private static bool DwgVersionDisplayPredicate(object arg)
		{
			int dwgVersion = (int)(DwgVersion)arg;
			return dwgVersion >= 14 && dwgVersion <= 17;
		}

		/// <summary>
		/// Line returns true and Polyline returns true. In the default branch shapeKind cannot be
		/// Polyline, so every other kind returns false and only those two are listed.
		/// </summary>
		private static bool LinesAndAreasExportKindDisplayPredicate(object arg)
		{
			Alrinor.Sprout.Geometry.Shapes.ShapeKind shapeKind = (Alrinor.Sprout.Geometry.Shapes.ShapeKind)arg;
			switch (shapeKind)
			{
				case Alrinor.Sprout.Geometry.Shapes.ShapeKind.Line:
					return true;
				case Alrinor.Sprout.Geometry.Shapes.ShapeKind.Polyline:
					return shapeKind == Alrinor.Sprout.Geometry.Shapes.ShapeKind.Polyline;
				default:
					return shapeKind == Alrinor.Sprout.Geometry.Shapes.ShapeKind.Polyline;
			}
		}

		/// <summary>
		/// Kinds other than Polyline fall back to the lines label.
		/// </summary>
		private static string LinesAndAreasExportKindNameSelector(object arg)
		{
			Alrinor.Sprout.Geometry.Shapes.ShapeKind shapeKind = (Alrinor.Sprout.Geometry.Shapes.ShapeKind)arg;
			switch (shapeKind)
			{
				case Alrinor.Sprout.Geometry.Shapes.ShapeKind.Line:
					return Resources.ExportOptions_Line_Areas_as_Lines;
				case Alrinor.Sprout.Geometry.Shapes.ShapeKind.Polyline:
					return Resources.ExportOptions_Line_Areas_as_Polylines;
				default:
					return Resources.ExportOptions_Line_Areas_as_Lines;
			}
		}

		/// <summary>
		/// A missing saved setting falls back to a fresh OdaExportOptions. The explode flags are
		/// written to the fields directly, so no change notification is raised for them here.
		/// </summary>
		private void LoadOptions()
		{
			OdaExportOptions odaExportOptions = this.LoadSettings<OdaExportOptions>("OdaExportSettings") ?? new OdaExportOptions();
			ReverseEastAxis = odaExportOptions.ReverseEastAxis;
			ReverseNorthAxis = odaExportOptions.ReverseNorthAxis;
			DimensionKind = odaExportOptions.DimensionKind;
			explodeAreas = odaExportOptions.ExplodeAreas;
			explodeLines = odaExportOptions.ExplodeLines;
			DwgVersion = odaExportOptions.GetCompatibleDwgVersion();
			// The list view models are built after the values are assigned so that each starts
			// with the loaded choice. Their setters raise no notification.
			DimensionKindViewModel = new EnumViewModel(typeof(DimensionKind), DimensionKind, new Func<object, bool>(DimensionKindDisplayPredicate), new Func<object, string>(DimensionKindNameSelector));
			DwgVersionViewModel = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Data.DwgVersion), (object)DwgVersion, new Func<object, bool>(DwgVersionDisplayPredicate));
			// The starting selection is derived the same way as the LinesAndAreasExportKind
			// getter: Polyline when explodeLines is true, otherwise Line.
			LinesAndAreasExportKindViewModel = new EnumViewModel(typeof(Alrinor.Sprout.Geometry.Shapes.ShapeKind), (object)(explodeLines ? Alrinor.Sprout.Geometry.Shapes.ShapeKind.Polyline : Alrinor.Sprout.Geometry.Shapes.ShapeKind.Line), new Func<object, bool>(LinesAndAreasExportKindDisplayPredicate), new Func<object, string>(LinesAndAreasExportKindNameSelector));
		}

		private void LoadOptionsAndRefresh()
		{
			LoadOptions();
			// Refresh raises change notification for every property, which covers the view-model
			// properties and the explode fields that LoadOptions set without notifying.
			this.Refresh();
		}
	}
}
